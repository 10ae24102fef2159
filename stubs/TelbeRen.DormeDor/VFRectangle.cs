// Stand-in of the host framework's rectangle property (TelbeRen.DormeDor.Base), kept as "x,y,width,height".
using System.Drawing;
using System.Linq;

namespace TelbeRen.DormeDor.Base
{
    public partial class VFRectangle : VFProperty
    {
        public VFRectangle(string name, Rectangle value)
            : base(name)
        {
            Value = value;
        }

        public Rectangle Value { get; set; }

        protected override object StoredValue
        {
            get { return string.Join(",", Value.X, Value.Y, Value.Width, Value.Height); }
            set
            {
                int[] parts = ((string)value).Split(',').Select(int.Parse).ToArray();
                Value = new Rectangle(parts[0], parts[1], parts[2], parts[3]);
            }
        }
    }
}
