/*
 * Wraps one redriver channel as typed SCPI settings: two equalization boost levels, a boost
 * bandwidth, DC gain, output on/off and output driver gain. Each setting is built on access from
 * the system object, the channel identifier and a path. All paths except OutputState carry an
 * :M8047 prefix.
 */
using TelbeRen.DormeDor;

namespace TelbeRen.DormeDor.Instruments {
    internal class M8047AScpiChannel : M8000ScpiWrapperGroup {
        public M8047AScpiChannel(VFAgM8000 system, string identifier) : base(system, identifier) { }

        public IInstrumentParameterWithRange<int> EqualizationBoost1 => new ScpiParameterWithRangeAndIdentifier<int>(System, Identifier, ":M8047:INP:EQU:BOOS1");
        public IInstrumentParameterWithRange<int> EqualizationBoost2 => new ScpiParameterWithRangeAndIdentifier<int>(System, Identifier, ":M8047:INP:EQU:BOOS2");
        /// <summary>
        /// The bandwidth path is nested under BOOS1 rather than under a separate boost node.
        /// </summary>
        public IInstrumentParameterWithRange<int> EqualizationBoostBandwidth => new ScpiParameterWithRangeAndIdentifier<int>(System, Identifier, ":M8047:INP:EQU:BOOS1:BAND");
        public IInstrumentParameter<RedriverInputEqualizationDcGainE> EqualizationDcGain => new ScpiParameterWithIdentifier<RedriverInputEqualizationDcGainE>(System, Identifier, ":M8047:INP:EQU:DCG", defaultValue: RedriverInputEqualizationDcGainE.HIGH);
        public IInstrumentParameter<bool> OutputState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":OUTP:STAT");
        public IInstrumentParameterWithRange<int> OutputDriverGain => new ScpiParameterWithRangeAndIdentifier<int>(System, Identifier, ":M8047:OUTP:VOD");

    }
}
