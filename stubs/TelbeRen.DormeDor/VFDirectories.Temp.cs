// Stand-in of the host framework's folder list (TelbeRen.DormeDor.Base.VFDirectories): the temporary
// folder of the framework's programs, below the machine's temporary folder.
using System.IO;

namespace TelbeRen.DormeDor.Base
{
    public static partial class VFDirectories
    {
        public static string Temp => Path.Combine(Path.GetTempPath(), "TelbeRen.DormeDor");
    }
}
