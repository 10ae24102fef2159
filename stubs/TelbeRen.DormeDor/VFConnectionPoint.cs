// Stand-in of the host framework's connection point (TelbeRen.DormeDor.Base.Drawing): a named point
// of an instrument drawing whose final place follows the drawing's placement, scale and transform.
using System.Drawing;

namespace TelbeRen.DormeDor.Base.Drawing
{
    public partial class VFConnectionPoint
    {
        private readonly VFDrawingInstrument m_Owner;

        internal VFConnectionPoint(VFDrawingInstrument owner, string name, PointF position)
        {
            m_Owner = owner;
            Name = name;
            Position = position;
        }

        public string Name { get; }

        /// <summary>
        /// Place within the owner's drawing, in the drawing's own units, after its transforms.
        /// </summary>
        public PointF Position { get; internal set; }

        /// <summary>
        /// Place on the whole drawing.
        /// </summary>
        public PointF FinalLocation
        {
            get
            {
                return new PointF(m_Owner.Location.X + Position.X * m_Owner.ScaleFactor,
                                  m_Owner.Location.Y + Position.Y * m_Owner.ScaleFactor);
            }
        }
    }
}
