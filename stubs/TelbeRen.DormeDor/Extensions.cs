// Stand-in of the host framework's extension methods (TelbeRen.DormeDor.Base) on strings and numbers.
using System;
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

        /// <summary>
        /// Parses the name of a member of T, ignoring case; an unknown name throws ArgumentException.
        /// </summary>
        public static T ParseEnum<T>(this string value) where T : struct
        {
            return (T)Enum.Parse(typeof(T), value, true);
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
