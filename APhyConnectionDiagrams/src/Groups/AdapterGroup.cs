/*
 * Wraps one AE6962A drawing element as a group and exposes its In and Out points as differential
 * pairs. The caller chooses the horizontal position and the orientation when constructing it, and
 * PlaceElements applies both before adding the element to the group's drawing objects.
 */
using APhyConnectionDiagrams.Channel;
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams.Groups
{
    public class AdapterGroup : Group
    {
        private readonly AE6962A m_AE6962A;
        private readonly float m_X;
        private readonly bool m_Flip;
        public SmaDifferentialPair In { get; }
        public SmaDifferentialPair Out { get; }

        public AdapterGroup(string root, float x, bool flip = false)
        {
            m_AE6962A = new AE6962A(root);
            m_X = x;
            m_Flip = flip;

            In = new SmaDifferentialPair(m_AE6962A.In);
            Out = new SmaDifferentialPair(m_AE6962A.Out);
        }

        public override void PlaceElements()
        {
            m_AE6962A.SetLocation(x: m_X, y: 493);
            m_AE6962A.ScaleToWidth(80);
            // The mapping is inverted: flip true leaves the element untransformed, while the
            // default false rotates it 180 degrees and mirrors it both ways.
            m_AE6962A.Transform(m_Flip
                ? new VFTransformActions(VFRotateAction.None, VFMirrorAction.None)
                : new VFTransformActions(VFRotateAction.Rotate180, VFMirrorAction.Both));

            m_DrawingObjects.Add(m_AE6962A);
        }
    }
}
