// Stand-in of the host framework's settings serializer (TelbeRen.DormeDor.Base). The stand-in keeps
// saved settings in the registry, so the settings file is the registry's store.
using Microsoft.Win32;

namespace TelbeRen.DormeDor.Base
{
    public partial class VFXml2Serializer
    {
        public static VFXml2Serializer Instance { get; } = new VFXml2Serializer();

        /// <summary>
        /// Writes the saved settings to disk.
        /// </summary>
        public void SaveSettingsFile()
        {
            Registry.CurrentUser.Flush();
        }
    }
}
