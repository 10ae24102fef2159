// Stand-in of the host framework's component base (TelbeRen.DormeDor.Base): the named object that a
// plug-in's CreateInstance() hands to the host, with its plug-in's registry key.
namespace TelbeRen.DormeDor.Base
{
    public partial class VFComponentClass : VFObject, IVFComponentClass
    {
        public VFComponentClass(string name)
            : base(name)
        {
        }

        public string RegistryParentKey
        {
            get { return VFComponent.RegistryKeyOf(GetType()); }
        }

        /// <summary>
        /// Called by the creator once the component exists.
        /// </summary>
        public virtual bool OnCreate()
        {
            Log.Internal(Name + " created");
            return true;
        }
    }
}
