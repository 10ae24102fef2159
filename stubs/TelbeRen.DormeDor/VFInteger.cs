// Stand-in of the host framework's integer number property (TelbeRen.DormeDor.Base).
using System;

namespace TelbeRen.DormeDor.Base
{
    public partial class VFInteger : VFProperty
    {
        public VFInteger(string name, int value)
            : base(name)
        {
            Value = value;
        }

        public int Value { get; set; }

        protected override object StoredValue
        {
            get { return Value; }
            set { Value = Convert.ToInt32(value); }
        }
    }
}
