/*
 * Binds the M8195A.vfi instrument drawing to properties named after its connection points. Each
 * property is expression-bodied, so GetPointFromName runs again with the fixed point name on every
 * access.
 */
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams.Instruments
{
    public class M8195A : VFDrawingInstrument, IDescribable
    {
        public M8195A(string root) : base("M8195A.vfi", root) { }

        /// <summary>
        /// Each data channel has a true output and a complement whose name carries the _Complement
        /// suffix; GeneratorGroup combines the two into one pair.
        /// </summary>
        public VFConnectionPoint DataCh1 => GetPointFromName("DataCh1-Out");
        public VFConnectionPoint InvDataCh1 => GetPointFromName("DataCh1-Out_Complement");

        public VFConnectionPoint DataCh2 => GetPointFromName("DataCh2-Out");
        public VFConnectionPoint InvDataCh2 => GetPointFromName("DataCh2-Out_Complement");

        public VFConnectionPoint DataCh3 => GetPointFromName("DataCh3-Out");
        public VFConnectionPoint InvDataCh3 => GetPointFromName("DataCh3-Out_Complement");

        public VFConnectionPoint DataCh4 => GetPointFromName("DataCh4-Out");
        public VFConnectionPoint InvDataCh4 => GetPointFromName("DataCh4-Out_Complement");

        /// <summary>
        /// Trig maps to the complement of the trigger input, and RefClkInB2 maps to the plain
        /// REFCLK-In name.
        /// </summary>
        public VFConnectionPoint Trig => GetPointFromName("TRIG-In_Complement");

        public VFConnectionPoint Event => GetPointFromName("Event-In");

        public VFConnectionPoint RefClkInB2 => GetPointFromName("REFCLK-In");

        public VFConnectionPoint RefClkOut => GetPointFromName("REFCLK-Out");

        /// <summary>
        /// Fixed text that satisfies IDescribable.
        /// </summary>
        public string Description => "M8195A";
    }
}
