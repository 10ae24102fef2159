// Stand-in of the host framework's logger (TelbeRen.DormeDor.Logging): writes each entry to the
// standard error stream with its severity.
using System;

namespace TelbeRen.DormeDor.Logging
{
    public partial class VFLogger
    {
        public static VFLogger Instance { get; } = new VFLogger();

        public void Critical(object message) { Write("Critical", message); }
        public void Warning(object message) { Write("Warning", message); }
        public void Info(object message) { Write("Info", message); }
        public void Internal(object message) { Write("Internal", message); }

        private static void Write(string severity, object message)
        {
            Console.Error.WriteLine(severity + ": " + message);
        }
    }
}
