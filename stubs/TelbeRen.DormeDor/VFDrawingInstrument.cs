// Stand-in of the host framework's instrument drawing (TelbeRen.DormeDor.Base.Drawing): reads the
// instrument's .vfi file and computes where it and its connection points are placed; renders nothing.
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;

namespace TelbeRen.DormeDor.Base.Drawing
{
    /// <summary>
    /// An instrument drawing loaded from a .vfi file in the root folder. Each line of the file reads
    /// "name = x, y": the name Size gives the drawing's width and height, every other name a
    /// connection point in the drawing's own units. Empty lines and lines starting with # are skipped.
    /// </summary>
    public partial class VFDrawingInstrument : VFDrawingObject
    {
        private readonly List<VFConnectionPoint> m_ConnectionPoints = new List<VFConnectionPoint>();

        public VFDrawingInstrument(string fileName, string rootFolder)
        {
            foreach (string line in File.ReadAllLines(Path.Combine(rootFolder, fileName)))
            {
                int split = line.LastIndexOf('=');
                if (split < 0 || line.TrimStart().StartsWith("#"))
                {
                    continue;
                }
                string name = line.Substring(0, split).Trim();
                float[] xy = line.Substring(split + 1).Split(',')
                    .Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                if (name == "Size")
                {
                    DrawingSize = new SizeF(xy[0], xy[1]);
                }
                else
                {
                    m_ConnectionPoints.Add(new VFConnectionPoint(this, name, new PointF(xy[0], xy[1])));
                }
            }
        }

        /// <summary>
        /// Width and height in the drawing's own units, as the file gives them.
        /// </summary>
        public SizeF DrawingSize { get; }

        /// <summary>
        /// Top left corner on the whole drawing.
        /// </summary>
        public PointF Location { get; private set; }

        /// <summary>
        /// Units of the whole drawing per unit of the drawing's own.
        /// </summary>
        public float ScaleFactor { get; private set; } = 1;

        /// <summary>
        /// The connection points in the order of the file.
        /// </summary>
        public IEnumerable<VFConnectionPoint> AllConnectionPoints
        {
            get { return m_ConnectionPoints; }
        }

        /// <summary>
        /// The point of that name, which follows every later placement; null if the file has none.
        /// </summary>
        public VFConnectionPoint GetPointFromName(string name)
        {
            return m_ConnectionPoints.FirstOrDefault(p => p.Name == name);
        }

        public void SetLocation(float x, float y)
        {
            Location = new PointF(x, y);
        }

        /// <summary>
        /// Scales the drawing about its top left corner to the given width.
        /// </summary>
        public void ScaleToWidth(float width)
        {
            ScaleFactor = width / DrawingSize.Width;
        }

        /// <summary>
        /// Rotates, then mirrors the drawing within its own bounds; the connection points move with it.
        /// </summary>
        public void Transform(VFTransformActions actions)
        {
            // A half turn and a mirroring across both axes each take a point to the opposite side of
            // both axes.
            if (actions.Rotate == VFRotateAction.Rotate180)
            {
                TurnPointsOver();
            }
            if (actions.Mirror == VFMirrorAction.Both)
            {
                TurnPointsOver();
            }
        }

        private void TurnPointsOver()
        {
            foreach (VFConnectionPoint point in m_ConnectionPoints)
            {
                point.Position = new PointF(DrawingSize.Width - point.Position.X, DrawingSize.Height - point.Position.Y);
            }
        }

        public override void Scale(float factor)
        {
            Location = new PointF(Location.X * factor, Location.Y * factor);
            ScaleFactor *= factor;
        }
    }
}
