// Stand-in of the host framework's connection provider interface (TelbeRen.DormeDor.Sequence): the
// host hands a connection string to a provider and shows the setup it gets back.
using TelbeRen.DormeDor.Base;

namespace TelbeRen.DormeDor.Sequence
{
    public partial interface IVFConnectionProvider
    {
        VFConnectionSetup CreateConnectionSetup(string connection);
    }
}
