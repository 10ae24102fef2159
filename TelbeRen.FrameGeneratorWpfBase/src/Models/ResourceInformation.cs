/*
 * Holds two plain settable strings, an assembly name and a resource file name, in private backing
 * fields, with no validation or change notification.
 */
namespace TelbeRen.FrameGeneratorWpfBase.Models
{
    public class ResourceInformation
    {
        public string AssemblyName
        {
            get => m_AssemblyName;
            set => m_AssemblyName = value;
        }

        public string ResourceFileName
        {
            get => m_ResourceFileName;
            set => m_ResourceFileName = value;
        }

        private string m_AssemblyName;
        private string m_ResourceFileName;
    }
}
