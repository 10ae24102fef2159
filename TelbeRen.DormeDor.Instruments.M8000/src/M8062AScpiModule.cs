/*
 * Exposes one module's multiplexer configuration as two views of the same :CONF:MINT setting.
 */
using TelbeRen.DormeDor;

namespace TelbeRen.DormeDor.Instruments {
    internal class M8062AScpiModule : M8000ScpiWrapperGroup {
        public M8062AScpiModule(VFAgM8000 system, string identifier) : base(system, identifier) { }

        /// <summary>
        /// Both members use the identifier with a .MuxMode suffix and the same path. MuxMode reads
        /// the setting as an enum, while MuxState returns the raw string, whose default has three
        /// comma-separated fields.
        /// </summary>
        public IInstrumentParameter<M8000MuxModeE> MuxMode => new ScpiParameterWithIdentifier<M8000MuxModeE>(System, Identifier+".MuxMode", ":CONF:MINT", defaultValue: M8000MuxModeE.NONe);
        public IInstrumentParameter<string> MuxState => new ScpiParameterWithIdentifier<string>(System, Identifier + ".MuxMode", ":CONF:MINT", defaultValue: "NON,\"\",\"\"");
}
}
