/*
 * Describes a two-point instrument drawing built from "AE6962A.vfi", exposing the "In" and "Out"
 * connection points by name and a fixed description.
 */
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams.Channel
{
    public class AE6962A : VFDrawingInstrument, IDescribable
    {

        public AE6962A(string root) : base("AE6962A.vfi", root) { }

        public VFConnectionPoint In
        {
            get { return GetPointFromName("In"); }
        }

        public VFConnectionPoint Out
        {
            get { return GetPointFromName("Out"); }
        }

        public string Description
        {
            get { return "AE6962A"; }
        }
    }
}
