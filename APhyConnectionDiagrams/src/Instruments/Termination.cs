/*
 * Binds Termination.vfi to a single named input point and describes itself as Termination.
 */
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams.Instruments
{
    public class Termination : VFDrawingInstrument, IDescribable
    {
        public Termination(string root) : base("Termination.vfi", root) { }

        public VFConnectionPoint In => GetPointFromName("In");

        public string Description => "Termination";
    }
}
