/*
 * Wraps the "AE6943A.vfi" drawing as an SMA-to-connector fixture. It exposes the "eNet" point, and
 * the two SMA points either one at a time or together as a pair.
 */
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Drawing;


namespace APhyConnectionDiagrams.Channel
{
    internal class MiniFixture : VFDrawingInstrument
    {
        public MiniFixture(string root) : base("AE6943A.vfi", root)
        {

        }

        public string Description
        {
            get { return "SMA to Automotive Ethernet connector"; }
        }

        public VFConnectionPoint MagnaeNet
        {
            get { return GetPointFromName("eNet"); }
        }
        public VFConnectionPoint ConnectorSMAP
        {
            get { return GetPointFromName("SMA P"); }
        }
        public VFConnectionPoint ConnectorSMAN
        {
            get { return GetPointFromName("SMA N"); }
        }
        /// <summary>
        /// Each read builds a new pair from fresh lookups of "SMA P" and then "SMA N", so two reads
        /// never return the same object.
        /// </summary>
        public SmaDifferentialPair ConnectorsSMA
        {
            get { return new SmaDifferentialPair(GetPointFromName("SMA P"),
                                                       GetPointFromName("SMA N")); }
        }
    }
}
