// Stand-in of the host framework's typed parameter (TelbeRen.DormeDor.Base.VFParameter<T>): a value
// that a component shows to the host.
namespace TelbeRen.DormeDor.Base
{
    public partial class VFParameter<T>
    {
        public T Value { get; set; }
    }
}
