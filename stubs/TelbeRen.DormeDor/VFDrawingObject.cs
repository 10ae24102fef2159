// Stand-in of the host framework's drawing element (TelbeRen.DormeDor.Base.Drawing): the common base
// of instruments and cables in a drawing; it keeps geometry and renders nothing.
namespace TelbeRen.DormeDor.Base.Drawing
{
    public abstract partial class VFDrawingObject
    {
        /// <summary>
        /// Scales the element's whole geometry about the drawing's origin.
        /// </summary>
        public abstract void Scale(float factor);
    }
}
