using System;
using System.Linq;
using System.Reflection;
using TelbeRen.DormeDor.Base;

namespace Examples
{
    /// <summary>
    /// The host's part in loading a plug-in: load its assembly, find its VFComponent and let it
    /// create the component.
    /// </summary>
    static class PluginHost
    {
        public static IVFComponentClass CreateInstance(string assemblyPath)
        {
            Assembly assembly = Assembly.LoadFrom(assemblyPath);
            Type creator = assembly.GetTypes().Single(t => typeof(VFComponent).IsAssignableFrom(t) && !t.IsAbstract);
            var component = (VFComponent)Activator.CreateInstance(creator);
            return component.CreateInstance();
        }
    }
}
