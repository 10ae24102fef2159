using System;

namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// Capture of an analyzer input: what starts it, its depth and holdoff, its run status (1 while
    /// busy), and saving the captured data to a pattern file.
    /// </summary>
    internal class M8000CaptureScpiChannel : M8000ScpiWrapperGroup
    {
        public M8000CaptureScpiChannel(VFAgM8000 system, string identifier) : base(system, identifier) { }

        public IInstrumentParameter<CaptureModeE> AcquisitionSource => new ScpiParameterWithIdentifier<CaptureModeE>(System, Identifier, ":ACQ:SOUR", CaptureModeE.ERRor);
        public IInstrumentParameter<int> AcquisitionDepth => new ScpiParameterWithIdentifier<int>(System, Identifier, ":ACQ:DEPT");
        public IInstrumentParameter<int> AcquisitionHoldoff => new ScpiParameterWithIdentifier<int>(System, Identifier, ":ACQ:HOLD");
        public Action Start => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":ACQ:STAR");
        public Action Stop => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":ACQ:STOP");
        public IInstrumentParameter<int> RunStatus => new ScpiParameterWithIdentifier<int>(System, Identifier, ":ACQ:RST");

        /// <summary>
        /// Saves the data captured on a channel to a pattern file; the flag allows overwriting it.
        /// </summary>
        public Action<string, string, bool> Save => (channelIdentifier, file, overwrite) =>
            System.Write(ScpiValue.Command(":ACQ:SAVE", channelIdentifier, ScpiValue.ToScpi(file), ScpiValue.ToScpi(overwrite)));

        /// <summary>
        /// Answered as the channel identifier and the count, e.g. "M1.DataIn1",12.
        /// </summary>
        public IInstrumentParameter<string[]> CapturedErrorRate => new ScpiParameterWithIdentifier<string[]>(System, Identifier, ":ACQ:CAPT:ERR");
        public IInstrumentParameter<string[]> CapturedDepth => new ScpiParameterWithIdentifier<string[]>(System, Identifier, ":ACQ:CAPT:DEPT");
    }
}
