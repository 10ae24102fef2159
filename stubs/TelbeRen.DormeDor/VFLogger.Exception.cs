// Stand-in of the host framework's logger (TelbeRen.DormeDor.Logging): an entry with the exception
// that caused it.
using System;

namespace TelbeRen.DormeDor.Logging
{
    public partial class VFLogger
    {
        public void Internal(object message, Exception exception)
        {
            Write("Internal", message + " " + exception);
        }
    }
}
