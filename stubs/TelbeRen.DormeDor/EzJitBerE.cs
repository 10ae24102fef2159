// Stand-in of the host framework's bit error rate targets of jitter analysis
// (TelbeRen.DormeDor.Base.EzJitBerE): Berp12 stands for 1e-12.
namespace TelbeRen.DormeDor.Base
{
    public enum EzJitBerE
    {
        Berp6,
        Berp7,
        Berp8,
        Berp9,
        Berp10,
        Berp11,
        Berp12,
        Berp13,
        Berp14,
    }
}
