/*
 * Lets the user pick a SigTest template (.dat) with a file dialog. A choice is accepted only if a
 * file of that name lies directly in the given templates folder. Do repeats: each pass opens a new
 * dialog, keeps just the file name and checks it. A name not found there shows an error naming the
 * folder and reopens the dialog, and an empty choice, as from cancelling, returns false. The
 * static Do puts the accepted name, without its folder, into the text box.
 */
using System.Windows.Forms;
using System.IO;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.UserInteraction;

namespace TelbeRen.DormeDor.Instruments
{
    public class TemplateQuery
    {
        public static void Do(VFString template, TextBox textBox, string templatesFolder)
        {
            TemplateQuery query = new TemplateQuery(template.Name, templatesFolder);
            if (query.Do())
            {
                textBox.Text = query.TemplateName;
            }
        }

        public TemplateQuery(string title, string initialDirectory)
        {
            m_Title = title;
            m_InitialDirectory = initialDirectory;
            m_TemplateName = "";
        }


        public string TemplateName => m_TemplateName;

        public bool Do()
        {
            while (!DoOnce())
            {
                // DoOnce stores the name before it returns false, so a non-empty name here is one
                // the check rejected.
                if (m_TemplateName == "")
                {
                    return false; // User has made no selection -> do nothing
                }
                TelbeRen.DormeDor.Base.Services.UserInteraction.ShowMessage("Please select a template from the following directory:\n" + m_InitialDirectory, "Invalid template", OptionsE.Ok, IconE.Error);
            } 
            return true;
        }


        private bool DoOnce()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = m_Title;
            dialog.InitialDirectory = m_InitialDirectory;
            dialog.Filter = "SigTest template (*.dat)|*.dat";
            dialog.FileName = "";
            dialog.ShowDialog();
            // Only the file name is kept, so a file of the same name picked in another folder
            // still passes the check.
            m_TemplateName = Path.GetFileName(dialog.FileName);
            dialog.Dispose();
            return CheckSelectedTemplate();
        }


        private bool CheckSelectedTemplate()
        {
            if (string.IsNullOrEmpty(m_TemplateName))
            {
                return false;
            }

            // Only the top level of the folder is searched and the comparison is exact and
            // case-sensitive; Directory.GetFiles throws if the folder doesn't exist.
            foreach (var fileName in Directory.GetFiles(m_InitialDirectory))
            {
                if (Path.GetFileName(fileName) == m_TemplateName)
                {
                    return true;
                }
            }
            return false;
        }

        private string m_Title;
        private string m_InitialDirectory;
        private string m_TemplateName;
    }
}
