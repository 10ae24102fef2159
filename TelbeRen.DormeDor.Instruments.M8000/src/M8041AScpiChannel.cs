namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// Channel wrapper of the M8041A: its analyzer inputs and clock outputs. The analyzer settings
    /// are those of the M8046A analyzer wrapper; the equalization level is set as a preset.
    /// </summary>
    internal class M8041AScpiChannel : M8046AScpiChannel, IInputEqualizationPresetsScpiChannel, IComparatorSquelchThresholdScpiChannel,
        IAmplifierScpiChannel, IJitterScpiChannel, IRSscScpiChannel, ISRjScpiChannel
    {
        public M8041AScpiChannel(VFAgM8000 system, string identifier) : base(system, identifier) { }

        public new IInstrumentParameter<M8000InputEqualizationE> InputEqualization => new ScpiParameterWithIdentifier<M8000InputEqualizationE>(System, Identifier, ":INP:EQU:PRES:LEV", M8000InputEqualizationE.OFF);
        public IInstrumentParameter<bool> CdrState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":INP:CDR:STAT", false);

        public IInstrumentParameter<M8000ClkOutputDividerE> ClockOutputDivider => new ScpiParameterWithIdentifier<M8000ClkOutputDividerE>(System, Identifier, ":OUTP:DIV", M8000ClkOutputDividerE.DIV1);
    }
}
