/*
 * Wraps a Dut element and exposes its Rx point as a differential pair; PlaceElements puts it at
 * the fixed point (772, 630) with width 200 before adding it to the drawing objects.
 */
using APhyConnectionDiagrams.CustomerDevices;
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams.Groups
{
    public class DutGroup : Group
    {
        private readonly Dut m_Dut;
        public SmaDifferentialPair Rx { get; }

        public DutGroup(string root)
        {
            m_Dut = new Dut(root);
            Rx = new SmaDifferentialPair(m_Dut.Rx);
        }

        public override void PlaceElements()
        {
            m_Dut.SetLocation(x: 772, y: 630);
            m_Dut.ScaleToWidth(200);

            m_DrawingObjects.Add(m_Dut);
        }
    }
}
