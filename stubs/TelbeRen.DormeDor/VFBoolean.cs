// Stand-in of the host framework's flag property (TelbeRen.DormeDor.Base).
using System;

namespace TelbeRen.DormeDor.Base
{
    public partial class VFBoolean : VFProperty
    {
        public VFBoolean(string name, bool value)
            : base(name)
        {
            Value = value;
        }

        public bool Value { get; set; }

        protected override object StoredValue
        {
            get { return Value; }
            set { Value = Convert.ToBoolean(value); }
        }
    }
}
