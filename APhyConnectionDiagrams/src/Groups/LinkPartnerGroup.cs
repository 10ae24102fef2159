/*
 * Wraps a LinkPartner element and exposes its Tx point as a differential pair. It sits at x 26 on
 * the same y of 630 and width of 200 that DutGroup uses at x 772.
 */
using APhyConnectionDiagrams.CustomerDevices;
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams.Groups
{
    public class LinkPartnerGroup : Group
    {
        private readonly LinkPartner m_LinkPartner;

        public SmaDifferentialPair Tx { get; }

        public LinkPartnerGroup(string root)
        {
            m_LinkPartner = new LinkPartner(root);

            Tx = new SmaDifferentialPair(m_LinkPartner.Tx);
        }

        public override void PlaceElements()
        {
            m_LinkPartner.SetLocation(x: 26, y: 630);
            m_LinkPartner.ScaleToWidth(200);

            m_DrawingObjects.Add(m_LinkPartner);
        }
    }
}
