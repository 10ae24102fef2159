using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams
{
    /// <summary>
    /// The two legs of a differential SMA connection; a single-ended connection has no Negative.
    /// </summary>
    public class SmaDifferentialPair
    {
        public SmaDifferentialPair(VFConnectionPoint positive) : this(positive, null) { }

        public SmaDifferentialPair(VFConnectionPoint positive, VFConnectionPoint negative)
        {
            Positive = positive;
            Negative = negative;
        }

        public VFConnectionPoint Positive { get; }
        public VFConnectionPoint Negative { get; }
    }
}
