// Stand-in of the host framework's utilities (TelbeRen.DormeDor.Base.VFUtilities): XML
// serialization of an object to and from a string.
using System.IO;
using System.Xml.Serialization;

namespace TelbeRen.DormeDor.Base
{
    public static partial class VFUtilities
    {
        public static string XmlSerializeToString(object value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
                return writer.ToString();
            }
        }

        public static T XmlDeserializeFromString<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
