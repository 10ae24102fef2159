/*
 * Wraps a MiniFixture element at a caller-chosen x and a fixed y of 350, and exposes its MagnaeNet
 * point and its two SMA connector points as differential pairs.
 */
using APhyConnectionDiagrams.Channel;
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams.Groups
{
    public class MiniFixtureGroup : Group
    {
        private readonly MiniFixture m_MiniFixture;
        private readonly bool m_Flip;
        private readonly float m_X;

        /// <summary>
        /// eNet wraps the MagnaeNet point, while SMA_P and SMA_N each wrap a single connector as a
        /// pair of its own rather than forming one pair together.
        /// </summary>
        public SmaDifferentialPair eNet { get; }
        public SmaDifferentialPair SMA_P { get; }
        public SmaDifferentialPair SMA_N { get; }

        public MiniFixtureGroup(string root, float x, bool flip = false)
        {
            m_MiniFixture = new MiniFixture(root);
            m_Flip = flip;
            m_X = x;

            eNet = new SmaDifferentialPair(m_MiniFixture.MagnaeNet);
            SMA_P = new SmaDifferentialPair(m_MiniFixture.ConnectorSMAP);
            SMA_N = new SmaDifferentialPair(m_MiniFixture.ConnectorSMAN);
        }

        public override void PlaceElements()
        {
            m_MiniFixture.SetLocation(x: m_X, y: 350);
            m_MiniFixture.ScaleToWidth(200);
            // Flip rotates the element 180 degrees without mirroring, and the default mirrors it
            // both ways without rotating. This is a different mapping from AdapterGroup's, where
            // flip true means no transform at all.
            if (m_Flip)
                m_MiniFixture.Transform(new VFTransformActions(VFRotateAction.Rotate180, VFMirrorAction.None));
            else
                m_MiniFixture.Transform(new VFTransformActions(VFRotateAction.None, VFMirrorAction.Both));
            m_DrawingObjects.Add(m_MiniFixture);
        }
    }
}
