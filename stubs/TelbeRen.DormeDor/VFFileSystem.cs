// Stand-in of the host framework's file helpers (TelbeRen.DormeDor.Base.VFFileSystem): delete and
// copy whole folders, read the non-empty lines of a text file.
using System.IO;
using System.Linq;

namespace TelbeRen.DormeDor.Base
{
    public static partial class VFFileSystem
    {
        /// <summary>
        /// Deletes the folder with all it holds; a folder that does not exist is left as it is.
        /// </summary>
        public static void DeleteDirectory(string path)
        {
            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }
        }

        /// <summary>
        /// Copies the files of source into target (created if needed), and the subfolders too when
        /// includeSubDirectories is set.
        /// </summary>
        public static void CopyDirectory(string source, string target, bool includeSubDirectories, bool overwrite)
        {
            Directory.CreateDirectory(target);
            foreach (var file in Directory.GetFiles(source))
            {
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), overwrite);
            }
            if (includeSubDirectories)
            {
                foreach (var directory in Directory.GetDirectories(source))
                {
                    CopyDirectory(directory, Path.Combine(target, Path.GetFileName(directory)), true, overwrite);
                }
            }
        }

        /// <summary>
        /// Lines that hold only white space count as empty.
        /// </summary>
        public static string[] ReadAllNonEmptyLines(string path)
        {
            return File.ReadAllLines(path).Where(line => line.Trim().Length > 0).ToArray();
        }
    }
}
