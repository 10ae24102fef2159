// Stand-in of the host framework's measured value (TelbeRen.DormeDor.Base): a number with its unit
// (0: no unit). Nothing reads whether it is read-only, so that is not kept.
namespace TelbeRen.DormeDor.Base
{
    public partial class VFValue
    {
        public VFValue(double value, int unit, bool readOnly)
        {
            Value = value;
            Unit = unit;
        }

        public double Value { get; set; }

        public int Unit { get; set; }
    }
}
