/*
 * Wraps the "Jig.vfi" drawing and looks up its "Data", "Noise" and "Out" connection points by name
 * each time a property is read.
 */
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams.Channel
{
    public class Jig : VFDrawingInstrument, IDescribable
    {
        public Jig(string root) : base("Jig.vfi", root) { }

        public VFConnectionPoint Data
        {
            get { return GetPointFromName("Data"); }
        }
        public VFConnectionPoint Noise
        {
            get { return GetPointFromName("Noise"); }
        }

        public VFConnectionPoint Out
        {
            get { return GetPointFromName("Out"); }
        }
        /// <summary>
        /// The description is fixed text that differs from the class name.
        /// </summary>
        public string Description
        {
            get { return "Wilder Fixture (AE2090A)"; }
        }
    }
}
