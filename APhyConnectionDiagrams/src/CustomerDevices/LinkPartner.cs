/*
 * Wraps the "Link_partner.vfi" drawing, exposing the point named "Tx+" as Tx and a fixed
 * description that matches the file's name.
 */
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams.CustomerDevices
{
    public class LinkPartner : VFDrawingInstrument, IDescribable
    {
        public LinkPartner(string root) : base("Link_partner.vfi", root) { }

        public VFConnectionPoint Tx
        {
            get { return GetPointFromName("Tx+"); }
        }

        public string Description
        {
            get { return "Link_partner"; }
        }
    }
}
