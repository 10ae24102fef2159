// Stand-in of the host framework's list of drawing elements (TelbeRen.DormeDor.Base.Drawing).
using System.Collections.Generic;

namespace TelbeRen.DormeDor.Base.Drawing
{
    public partial class VFDrawingObjectList
    {
        public List<VFDrawingObject> DrawingObjects { get; } = new List<VFDrawingObject>();

        public void Add(VFDrawingObject drawingObject)
        {
            DrawingObjects.Add(drawingObject);
        }

        /// <summary>
        /// Adds a cable between the two points and returns it.
        /// </summary>
        public VFConnection AddConnection(VFConnectionPoint from, VFConnectionPoint to)
        {
            var connection = new VFConnection(from, to);
            Add(connection);
            return connection;
        }

        public void AddObjects(IEnumerable<VFDrawingObject> drawingObjects)
        {
            DrawingObjects.AddRange(drawingObjects);
        }

        /// <summary>
        /// Scales every element about the drawing's origin.
        /// </summary>
        public void Scale(float factor)
        {
            foreach (VFDrawingObject drawingObject in DrawingObjects)
            {
                drawingObject.Scale(factor);
            }
        }
    }
}
