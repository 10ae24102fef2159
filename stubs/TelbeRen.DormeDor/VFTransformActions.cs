// Stand-in of the host framework's drawing transforms (TelbeRen.DormeDor.Base.Drawing): a rotation
// and a mirroring applied to an instrument drawing within its bounds.
namespace TelbeRen.DormeDor.Base.Drawing
{
    public enum VFRotateAction
    {
        None,
        Rotate180
    }

    public enum VFMirrorAction
    {
        None,
        /// <summary>
        /// Mirrors across both axes.
        /// </summary>
        Both
    }

    public partial class VFTransformActions
    {
        public VFTransformActions(VFRotateAction rotate, VFMirrorAction mirror)
        {
            Rotate = rotate;
            Mirror = mirror;
        }

        public VFRotateAction Rotate { get; }
        public VFMirrorAction Mirror { get; }
    }
}
