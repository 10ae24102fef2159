// Stand-in of the host framework's text property (TelbeRen.DormeDor.Base).
using System;

namespace TelbeRen.DormeDor.Base
{
    public partial class VFString : VFProperty
    {
        public VFString(string name, string value)
            : base(name)
        {
            Value = value;
        }

        public string Value { get; set; }

        protected override object StoredValue
        {
            get { return Value; }
            set { Value = Convert.ToString(value); }
        }
    }
}
