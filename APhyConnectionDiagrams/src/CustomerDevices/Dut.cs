/*
 * Wraps the "DUT.vfi" drawing. Its one exposed connection point, Rx, is the point named "Rx+".
 */
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams.CustomerDevices
{
    public class Dut : VFDrawingInstrument, IDescribable
    {

        public Dut(string root) : base("DUT.vfi",  root) { }
        /// <summary>
        /// The property name leaves out the plus sign that the drawing's point name carries.
        /// </summary>
        public VFConnectionPoint Rx
        {
            get { return GetPointFromName("Rx+"); }
        }

        public string Description
        {
            get { return "Dut"; }
        }
    }
}
