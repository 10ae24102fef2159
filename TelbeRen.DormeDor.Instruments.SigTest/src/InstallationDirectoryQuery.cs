/*
 * Asks the user for an installation folder with a folder browser. A folder is accepted only if its
 * own name matches a version regex and it holds the SigTest executable. The instance Do loops:
 * each pass clears and shows the dialog, stores the chosen path and checks it. An invalid choice
 * shows an error and reopens the dialog, while an empty path, as from cancelling, ends the loop
 * with false. The static Do copies an accepted path into the given text box and leaves it
 * unchanged otherwise.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.UserInteraction;

namespace TelbeRen.DormeDor.Instruments
{
    public class InstallationDirectoryQuery
    {
        public static void Do(TextBox textBox, string dialogDescription, string versionPattern)
        {
            InstallationDirectoryQuery query = new InstallationDirectoryQuery(dialogDescription, versionPattern);
            if (query.Do())
            {
                textBox.Text = query.Directory;
            }
        }


        public InstallationDirectoryQuery(string dialogDescription, string versionPattern)
        {
            m_Dialog = new FolderBrowserDialog();
            m_Dialog.Description = dialogDescription;
            m_Dialog.ShowNewFolderButton = false;
            m_Dialog.RootFolder = Environment.SpecialFolder.MyComputer;
            // versionPattern must be a valid regular expression; the Regex constructor throws on
            // an invalid one.
            m_VersionRegex = new Regex( versionPattern );
            m_SelectedDirectory = "";
        }


        public string Directory => m_SelectedDirectory;


        public bool Do()
        {
            // DoOnce stores the path before it returns false, so an empty m_SelectedDirectory here
            // means the dialog gave no path at all, while a non-empty one means a path that failed
            // a check.
            while (!DoOnce())
            {
                if (m_SelectedDirectory == "")
                {
                    return false; // User has made no selection -> do nothing
                }
                TelbeRen.DormeDor.Base.Services.UserInteraction.ShowMessage("Please select a valid installation!", "Error", OptionsE.Ok, IconE.Error);
            } 
            return true;
        }


        private bool DoOnce()
        {
            // Clearing the path first keeps a dialog closed without a choice from handing back the
            // previous selection.
            m_Dialog.SelectedPath = "";
            m_Dialog.ShowDialog();
            m_SelectedDirectory = m_Dialog.SelectedPath;
            return CheckSelectedDirectory();
        }


        private bool CheckSelectedDirectory()
        {
            if (String.IsNullOrEmpty(m_SelectedDirectory))
            {
                return false;
            }
            return CheckVersion() && CheckExecutable();
        }


        private bool CheckVersion()
        {
            // Only the last path segment is matched, e.g. for C:\Tools\SigTest_4.0 the regex sees
            // "SigTest_4.0"; the version check runs before the executable check and short-circuits
            // it.
            string directoryName = new DirectoryInfo(m_SelectedDirectory).Name;
            return m_VersionRegex.IsMatch(directoryName);
        }


        private bool CheckExecutable()
        {
            return SigTestConfiguration.ContainsSigTestExecutable(m_SelectedDirectory);
        }

        private FolderBrowserDialog m_Dialog;
        private Regex m_VersionRegex;
        private string m_SelectedDirectory;
    }
}
