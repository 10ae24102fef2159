// Stand-in of the host framework's measured value (TelbeRen.DormeDor.Base): a number with its unit
// (0: no unit).
namespace TelbeRen.DormeDor.Base
{
    public partial class VFValue
    {
        public VFValue(double value, int unit, bool readOnly)
        {
            Value = value;
            Unit = unit;
            ReadOnly = readOnly;
        }

        public double Value { get; set; }

        public int Unit { get; set; }

        public bool ReadOnly { get; set; }
    }
}
