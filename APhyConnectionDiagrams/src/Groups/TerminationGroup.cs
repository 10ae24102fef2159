/*
 * Wraps a Termination element and exposes its In point as a differential pair. PlaceElements puts
 * it at x 772 with width 200, the same values DutGroup uses, but at y 672 instead of 630.
 */
using System.CodeDom;
using APhyConnectionDiagrams.Instruments;
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams.Groups
{
    public class TerminationGroup : Group
    {
        private readonly Termination m_Termination;
        public SmaDifferentialPair In { get; }

        public TerminationGroup(string root)
        {
            m_Termination = new Termination(root);
            In = new SmaDifferentialPair(m_Termination.In);
        }

        public override void PlaceElements()
        {
            m_Termination.SetLocation(x: 772, y: 672);
            m_Termination.ScaleToWidth(200);

            m_DrawingObjects.Add(m_Termination);
        }
    }
}
