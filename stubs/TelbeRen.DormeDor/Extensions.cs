// Stand-in of the host framework's extension methods (TelbeRen.DormeDor.Base) on strings and numbers.
using System.Globalization;

namespace TelbeRen.DormeDor.Base
{
    public static partial class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static string AddQuotesToPath(this string path)
        {
            return "\"" + path + "\"";
        }
    }

    public static partial class DoubleExtensions
    {
        public static string ToStringInvariant(this double value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
