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

        /// <summary>
        /// Puts a path in double quotes, unless it is quoted already.
        /// </summary>
        public static string AddQuotesToPath(this string path)
        {
            if (path.Length > 1 && path.StartsWith("\"") && path.EndsWith("\""))
            {
                return path;
            }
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
