// Stand-in of the host framework's text property (TelbeRen.DormeDor.Base.VFString): a named value
// with the default it was made with, to which SetToDefault returns it.
using System;

namespace TelbeRen.DormeDor.Base
{
    public partial class VFString : VFProperty
    {
        private readonly string m_DefaultValue;

        public VFString(string name, string defaultValue)
            : base(name)
        {
            m_DefaultValue = defaultValue;
            Value = defaultValue;
        }

        public string Value { get; set; }

        public void SetToDefault()
        {
            Value = m_DefaultValue;
        }

        protected override object StoredValue
        {
            get { return Value; }
            set { Value = Convert.ToString(value); }
        }
    }
}
