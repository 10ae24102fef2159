// Stand-in of the host framework's cable (TelbeRen.DormeDor.Base.Drawing): runs from one connection
// point through the added points to another and keeps its line style; renders nothing.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace TelbeRen.DormeDor.Base.Drawing
{
    public partial class VFConnection : VFDrawingObject
    {
        private readonly List<PointF> m_AddedPoints = new List<PointF>();

        public VFConnection(VFConnectionPoint from, VFConnectionPoint to)
        {
            From = from;
            To = to;
        }

        public VFConnectionPoint From { get; }
        public VFConnectionPoint To { get; }

        public Color LineColor { get; set; } = Color.Black;
        public bool Smooth { get; set; }
        public float LineWidth { get; set; } = 1;
        public DashStyle DashStyle { get; set; } = DashStyle.Solid;

        /// <summary>
        /// The cable's course: its start, the added points in order, its end.
        /// </summary>
        public IEnumerable<PointF> Points
        {
            get { return new[] { From.FinalLocation }.Concat(m_AddedPoints).Concat(new[] { To.FinalLocation }); }
        }

        /// <summary>
        /// Adds a point the cable runs through. The flags are the host renderer's drawing hints; as
        /// nothing is drawn here, they are not kept.
        /// </summary>
        public void AddPointAt(float x, float y, int flags)
        {
            m_AddedPoints.Add(new PointF(x, y));
        }

        public override void Scale(float factor)
        {
            for (int i = 0; i < m_AddedPoints.Count; i++)
            {
                m_AddedPoints[i] = new PointF(m_AddedPoints[i].X * factor, m_AddedPoints[i].Y * factor);
            }
        }
    }
}
