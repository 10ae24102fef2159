// Stand-in of the host framework's user-interface namespace (TelbeRen.DormeDor.Graphical_User_Interface):
// the M8000 module files import it but call nothing in it, so it holds only this marker type.
namespace TelbeRen.DormeDor.Graphical_User_Interface
{
    internal static partial class NamespaceMarker
    {
    }
}
