// Stand-in of the host framework's plug-in entry (TelbeRen.DormeDor.Base): the host finds the
// VFComponent of a plug-in assembly and calls CreateInstance() for each new component.
namespace TelbeRen.DormeDor.Base
{
    /// <summary>
    /// What a plug-in's CreateInstance() hands to the host.
    /// </summary>
    public partial interface IVFComponentClass
    {
    }

    public abstract partial class VFComponent
    {
        public abstract IVFComponentClass CreateInstance();
    }
}
