// Stand-in of the host framework's plug-in entry (TelbeRen.DormeDor.Base): the registry key under
// which a plug-in keeps its values, and its logger.
using System;
using TelbeRen.DormeDor.Logging;

namespace TelbeRen.DormeDor.Base
{
    public abstract partial class VFComponent
    {
        /// <summary>
        /// Key below HKEY_CURRENT_USER of the plug-in assembly; its component classes share it.
        /// </summary>
        public string RegistryParentKey
        {
            get { return RegistryKeyOf(GetType()); }
        }

        public VFLogger Log
        {
            get { return VFLogger.Instance; }
        }

        internal static string RegistryKeyOf(Type type)
        {
            return @"Software\TelbeRen\DormeDor\" + type.Assembly.GetName().Name;
        }
    }
}
