// Stand-in of the host framework's string helpers (TelbeRen.DormeDor.Base): parsing an
// enum member from its name.
using System;

namespace TelbeRen.DormeDor.Base
{
    public static partial class StringExtensions
    {
        /// <summary>
        /// Parses the name of a member of T, ignoring case; an unknown name throws ArgumentException.
        /// </summary>
        public static T ParseEnum<T>(this string value) where T : struct
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }
    }
}
