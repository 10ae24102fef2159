// Stand-in of the host framework's out-of-range exception (TelbeRen.DormeDor.Base).
using System;

namespace TelbeRen.DormeDor.Base
{
    public partial class VFOutOfRangeException : Exception
    {
        public VFOutOfRangeException(string message) : base(message) { }
    }
}
