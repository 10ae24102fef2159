// Stand-in of the host framework's string setting (TelbeRen.DormeDor.Base.VFString): a named value
// with the default it was made with, to which SetToDefault returns it.
namespace TelbeRen.DormeDor.Base
{
    public partial class VFString
    {
        private readonly string m_DefaultValue;

        public VFString(string name, string defaultValue)
        {
            Name = name;
            m_DefaultValue = defaultValue;
            Value = defaultValue;
        }

        public string Name { get; }

        public string Value { get; set; }

        public void SetToDefault()
        {
            Value = m_DefaultValue;
        }
    }
}
