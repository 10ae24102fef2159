// Stand-in of the host framework's exception (TelbeRen.DormeDor.Base.Exceptions.VFException).
using System;

namespace TelbeRen.DormeDor.Base.Exceptions
{
    public partial class VFException : Exception
    {
        public VFException(string message) : base(message)
        {
        }
    }
}
