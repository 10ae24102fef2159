// Stand-in of the host framework's connection setup (TelbeRen.DormeDor.Base): the drawing elements
// of a setup and its hookup steps as RTF, which the host shows to the user.
using System.Collections.Generic;
using TelbeRen.DormeDor.Base.Drawing;

namespace TelbeRen.DormeDor.Base
{
    public partial class VFConnectionSetup
    {
        public List<VFDrawingObject> DrawingObjects { get; } = new List<VFDrawingObject>();

        public string Description { get; set; }

        public void SetObjects(IEnumerable<VFDrawingObject> drawingObjects)
        {
            DrawingObjects.Clear();
            DrawingObjects.AddRange(drawingObjects);
        }
    }
}
