// Stand-in of the host framework's capture interface (TelbeRen.DormeDor.Base.IVFCapture): the host
// hands capture jobs to channels that implement it; no member of it is called by the parts.
namespace TelbeRen.DormeDor.Base
{
    public partial interface IVFCapture
    {
    }
}
