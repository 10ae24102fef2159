// Stand-in of the host framework's named colour (TelbeRen.DormeDor.Base); NoColor() has an empty colour.
using System;
using System.Drawing;

namespace TelbeRen.DormeDor.Base
{
    public partial class VFColor : VFObject
    {
        public VFColor(string name)
            : base(name)
        {
        }

        public VFColor(string name, Color color)
            : base(name)
        {
            Color = color;
        }

        public Color Color { get; set; }

        public static VFColor NoColor()
        {
            return new VFColor("No Color");
        }

        protected internal override void WriteValues(Action<object> write)
        {
            base.WriteValues(write);
            write(Color.IsEmpty ? null : (object)Color.ToArgb());
        }

        protected internal override void ReadValues(Func<object> read)
        {
            base.ReadValues(read);
            object argb = read();
            Color = argb == null ? Color.Empty : Color.FromArgb((int)argb);
        }
    }
}
