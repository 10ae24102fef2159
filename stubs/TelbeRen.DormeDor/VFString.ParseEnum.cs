// Stand-in of the host framework's string helpers (TelbeRen.DormeDor.Base.VFString): parsing an
// enum member from its name.
using System;

namespace TelbeRen.DormeDor.Base
{
    public static partial class VFString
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
