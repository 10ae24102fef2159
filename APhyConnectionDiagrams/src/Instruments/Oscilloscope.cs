/*
 * Binds the UXR0134A.vfi instrument drawing to properties for its trigger, auxiliary, calibration
 * and four channel connection points, and looks each one up by name on every access. The class has
 * no access modifier, so it is internal to this assembly.
 */
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams.Instruments
{
    class Oscilloscope : VFDrawingInstrument, IDescribable
    {
        public Oscilloscope(string root) : base("UXR0134A.vfi", root) { }

        public VFConnectionPoint TrigOut => GetPointFromName("Trig Out");
        public VFConnectionPoint AuxOut => GetPointFromName("Aux Out");
        public VFConnectionPoint CalOut => GetPointFromName("Cal Out");
        public VFConnectionPoint Channel1 => GetPointFromName("Channel 1");
        public VFConnectionPoint Channel2 => GetPointFromName("Channel 2");
        public VFConnectionPoint Channel3 => GetPointFromName("Channel 3");
        public VFConnectionPoint Channel4 => GetPointFromName("Channel 4");
        public VFConnectionPoint AuxTrig => GetPointFromName("Aux Trig");

        /// <summary>
        /// The description is the generic word rather than the model name, unlike the one M8195A
        /// returns.
        /// </summary>
        public string Description => "Oscilloscope";
    }
}
