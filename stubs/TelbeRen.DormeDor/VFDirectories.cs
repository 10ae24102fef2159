// Stand-in of the host framework's directories (TelbeRen.DormeDor.Base), below the program's folder.
using System;
using System.IO;

namespace TelbeRen.DormeDor.Base
{
    public static partial class VFDirectories
    {
        /// <summary>
        /// Folder of the Excel result templates.
        /// </summary>
        public static string ResultsExcel
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Results", "Excel"); }
        }
    }
}
