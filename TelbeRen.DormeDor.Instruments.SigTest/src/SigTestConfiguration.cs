/*
 * Holds the settings for a SigTest installation (install directory, required versions, timeout and
 * technology-specific templates) and derives the executable name, templates folder and version
 * from them. The executable kind is found by listing the install directory each time it is asked
 * for, so results follow the files on disk rather than a stored flag.
 * SigTestConfigurationValidator takes a configuration and checks three things in order: that the
 * directory holds a known executable, that every template exists under TemplatesFolder, and
 * whether the version matches the required one.
 */
using TelbeRen.DormeDor.Base;
using System.IO;
using System.Linq;

namespace TelbeRen.DormeDor.Instruments
{
    public abstract class SigTestConfiguration
    {
        public VFString Directory { get; set; }
        public VFString RequiredVersion { get; set; }
        public VFString RequiredPhoenixVersion { get; set; }

        public VFString Timeout { get; set; }

        /// <summary>
        /// Contains Directory, then every template, then Timeout. The two required-version settings
        /// are left out, so SetToDefault does not reset them.
        /// </summary>
        public VFString[] Properties
        {
            get
            {
                var list = new System.Collections.Generic.List<VFString>() { Directory };
                list.AddRange(Templates);
                list.Add(Timeout);
                return list.ToArray();
            }
        }

        public abstract VFString[] Templates { get; }

        private const string ExeName = "SigTest.exe";
        private const string ExeNamePhoenix = "SigTestPhoenix.exe";
        protected static string m_ExeNameOther = "";

        /// <summary>
        /// Phoenix wins whenever its executable is present. Otherwise "SigTest.exe" is returned as
        /// a fallback, even when the directory holds neither executable.
        /// </summary>
        public string ExecutableName
        {
            get
            {
                if (IsSigTestPhoenix)
                {
                    return ExeNamePhoenix;
                }

                // m_ExeNameOther is static, so a value set by one configuration applies to all of
                // them; it is used only where GetExecutableName finds it in the directory.
                if (m_ExeNameOther != "" && GetExecutableName(Directory.Value) == m_ExeNameOther)
                {
                    return m_ExeNameOther;
                }

                return ExeName;
            }
        }

        public virtual string Name => string.Empty;
        public string InstallDirectory => Directory.Value;

        public string TemplatesFolder
        {
            // Gives <install>/templates/<TechnologyFolder>; the validator looks up every template
            // file under this folder.
            get { return Path.Combine(InstallDirectory, "templates", TechnologyFolder); }
        }

        /// <summary>
        /// The version is taken from the last part of the directory name. For example, a name such
        /// as "SigTest_4.0" gives "4.0", and a path without "SigTest_" is split on spaces instead.
        /// Any exception, such as a null Directory, gives "Unknown".
        /// </summary>
        public virtual string Version
        {
            get
            {
                try
                {
                    return Directory.Value.Split(GetSplitCharacter()).Last();
                }
                catch
                {
                    return "Unknown";
                }
            }
        }

        public bool IsSigTestPhoenix
        {
            // Re-checks the disk on every read; a missing or null directory gives false.
            get { return DirectoryContains(Directory.Value, ExeNamePhoenix); }
        }

        public static bool ContainsSigTestExecutable(string directory)
        {
            return GetExecutableName(directory) != null;
        }

        /// <summary>
        /// The search order decides the result when several executables are present: Phoenix first,
        /// then SigTest.exe, then the configured other name. Returns null when none is found.
        /// </summary>
        public static string GetExecutableName(string directory)
        {
            if (DirectoryContains(directory, ExeNamePhoenix))
            {
                return ExeNamePhoenix;
            }

            if (DirectoryContains(directory, ExeName))
            {
                return ExeName;
            }

            if (m_ExeNameOther != "" && DirectoryContains(directory, m_ExeNameOther))
            {
                return m_ExeNameOther;
            }

            return null;
        }

        public static bool DirectoryContains(string directory, string fileName)
        {
            // Only top-level files are listed, and names are compared with ordinal ==, so letter
            // case must match exactly.
            return System.IO.Directory.Exists(directory) && System.IO.Directory.GetFiles(directory).Any(file => Path.GetFileName(file) == fileName);
        }

        /// <summary>
        /// Result files are comma-separated for Phoenix and tab-separated otherwise; callers choose
        /// with the same IsSigTestPhoenix flag.
        /// </summary>
        public static char GetOutputFileSplitCharacter(bool isSigTestPhoenix)
        {
            if (isSigTestPhoenix)
            {
                return ',';
            }

            return '\t';
        }

        private char GetSplitCharacter()
        {
            // Throws when Directory or its value is null; Version catches that and reports
            // "Unknown".
            return Directory.Value.Contains("SigTest_") ? '_' : ' ';
        }

        public void SetToDefault()
        {
            foreach (var p in Properties) p.SetToDefault();
        }

        protected abstract string TechnologyFolder { get; }

        /// <summary>
        /// Phoenix takes the template name alone; otherwise the name is prefixed with
        /// TechnologyFolder via Path.Combine.
        /// </summary>
        protected string AddTechnologyFolder(string template)
        {
            if (IsSigTestPhoenix)
            {
                return template;
            }

            return Path.Combine(TechnologyFolder, template);
        }
    }

    public class SigTestConfigurationValidator
    {
        private SigTestConfiguration m_Config;

        public SigTestConfigurationValidator(SigTestConfiguration config)
        {
            m_Config = config;
        }

        /// <summary>
        /// Directory and template failures return false with a full error message. A version
        /// mismatch does not fail validation: the method still returns true but leaves
        /// IsVersionValid's warning in message, so callers must check message even on success.
        /// </summary>
        public virtual bool Validate(out string message)
        {
            message = "";

            if (!IsDirectoryValid())
            {
                message = BuildMessage(
                  "<" + m_Config.InstallDirectory + "> is not a valid SigTest installation directory."
                );
                return false;
            }

            if (!AreTemplatesValid(out message))
            {
                return false;
            }

            IsVersionValid(out message);

            return true;
        }

        /// <summary>
        /// The required version is chosen by executable kind. If the matching setting is null,
        /// nothing is compared and the result is true. The comparison is exact string equality with
        /// Version, so "4.0" and "4.0.0" count as different.
        /// </summary>
        public bool IsVersionValid(out string message)
        {
            message = "";
            string requiredVersion;
            if (m_Config.IsSigTestPhoenix && m_Config.RequiredPhoenixVersion != null)
            {
                requiredVersion = m_Config.RequiredPhoenixVersion.Value;
            }
            else if (!m_Config.IsSigTestPhoenix && m_Config.RequiredVersion != null)
            {
                requiredVersion = m_Config.RequiredVersion.Value;
            }
            else
            {
                return true;
            }

            if (m_Config.Version != requiredVersion)
            {
                message = GetErrorHeader() +
                    "Currently SigTest version " + m_Config.Version + " is used. Required SigTest version is " + requiredVersion +
                    " . It is highly recommended to use this version!";
                return false;
            }

            return true;
        }

        public bool IsDirectoryValid()
        {
            return SigTestConfiguration.ContainsSigTestExecutable(m_Config.InstallDirectory);
        }

        /// <summary>
        /// Stops at the first missing file and names it in message; an empty Templates array
        /// passes.
        /// </summary>
        private bool AreTemplatesValid(out string message)
        {
            foreach (var t in m_Config.Templates)
            {
                string path = Path.Combine(m_Config.TemplatesFolder, t.Value);
                if (!File.Exists(path))
                {
                    message = BuildMessage(
                      "Could not find " + t.Name + " <" + path + ">."
                    );
                    return false;
                }
            }

            message = "";
            return true;
        }

        public string BuildMessage(string details)
        {
            return GetErrorHeader() +
              "Invalid SigTest configuration!" +
              System.Environment.NewLine +
              details;
        }

        private string GetErrorHeader()
        {
            // The configuration name is added with a leading space only when non-empty: a name "A"
            // gives "Error with SigTest configuration A:", and no name gives "Error with SigTest
            // configuration:".
            string name = m_Config.Name.IsNullOrEmpty() ? "" : " " + m_Config.Name;
            return "Error with SigTest configuration" + name + ":" + System.Environment.NewLine;
        }
    }
}
