/*
 * Holds one oscilloscope drawing and turns each of its connection points into a terminal. When
 * laid out, it places and scales the scope.
 */
using APhyConnectionDiagrams.Instruments;
using APhyConnectionDiagrams.Setup;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Drawing;
using System.Collections.Generic;

namespace APhyConnectionDiagrams.Groups
{
    public class ScopeGroup : Group
    {
        private readonly Oscilloscope m_Scope;

        public List<SmaDifferentialPair> Terminals { get; } = new List<SmaDifferentialPair>();

        public ScopeGroup(string root) : base() {
            m_Scope = new Oscilloscope(root);
            foreach (VFConnectionPoint scopePoint in m_Scope.AllConnectionPoints)
            {
                // The second slot of each pair is null. SetupGroup reads Terminals[0].Positive, so
                // the scope must expose at least one point whenever ShowScope is set.
                Terminals.Add(new SmaDifferentialPair(scopePoint, null));
            }
        }

        public override void PlaceElements()
        {
            m_Scope.SetLocation(600, 125);
            m_Scope.ScaleToWidth(SetupConstants.DefaultInstrumentWidth);
            m_DrawingObjects.Add(m_Scope);
        }
    }
}
