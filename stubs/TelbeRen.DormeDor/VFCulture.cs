// Stand-in of the host framework's culture helper (TelbeRen.DormeDor.Base).
using System.Globalization;
using System.Threading;

namespace TelbeRen.DormeDor.Base
{
    public static partial class VFCulture
    {
        public static void SetCultureEnglishOnCurrentThread()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
        }
    }
}
