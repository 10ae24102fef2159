// Stand-in of the host framework's AWG channel mode (TelbeRen.DormeDor.Instruments), which a setup
// config carries.
namespace TelbeRen.DormeDor.Instruments
{
    public enum AwgChannelModeE
    {
        MIPI,
        Independend
    }
}
