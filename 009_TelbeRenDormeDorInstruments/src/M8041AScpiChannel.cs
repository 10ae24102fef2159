using System;

namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// Channel wrapper of the M8041A: its analyzer inputs and clock outputs. The analyzer settings
    /// use the headers of the M8046A analyzer wrapper.
    /// </summary>
    internal class M8041AScpiChannel : M8000ScpiWrapperGroup, IDataInScpiChannel, IInputEqualizationPresetsScpiChannel,
        IComparatorScpiChannel, IComparatorSensitivityScpiChannel, IComparatorSquelchThresholdScpiChannel, IComparatorTerminatedScpiChannel,
        ICdrCustomizableScpiChannel, IAmplifierScpiChannel, IJitterScpiChannel, IRSscScpiChannel, ISRjScpiChannel
    {
        public M8041AScpiChannel(VFAgM8000 system, string identifier) : base(system, identifier) { }

        public IInstrumentParameter<double> EventStatusEnable => System.EventStatusEnable;
        public IInstrumentParameter<int> EventStatusRegister => System.EventStatusRegister;
        public Action OperationCompleteCommand => System.OperationCompleteCommand;
        public IInstrumentParameter<int> StatusByte => System.StatusByte;

        public Func<bool> HasClockLoss => ScpiQueryWithIdentifier.GetInstance<bool>(System, Identifier, ":STAT:INST:CLOS", false);

        public IInstrumentParameter<Counters> BitCounter => new ScpiParameterWithIdentifier<Counters>(System, Identifier, ":FETCH:BCO");
        public IInstrumentParameter<ErrorRatios> InstantaneousBitErrorRate => new ScpiParameterWithIdentifier<ErrorRatios>(System, Identifier, ":FETCH:IBER");
        public Action SynchronizeOnce => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":DATA:SYNC:ONCE");
        public IInstrumentParameter<M8000SyncTypeE> SyncType => new ScpiParameterWithIdentifier<M8000SyncTypeE>(System, Identifier, ":DATA:SYNC:TYPE", M8000SyncTypeE.AUTO);
        public IInstrumentParameterWithRange<double> SyncLossThreshold => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":DATA:SYNC:THR");
        public IInstrumentParameter<M8000SyncModeE> SyncMode => new ScpiParameterWithIdentifier<M8000SyncModeE>(System, Identifier, ":DATA:SYNC:MODE", M8000SyncModeE.NORMal);

        public Action AutoAlignFull => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":INP:ALIG:EYE:AUTO");
        public Action AutoAlignVoltage => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":INP:ALIG:EYE:ACEN");
        public Action AutoAlignTime => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":INP:ALIG:EYE:TCEN");
        public Action AutoAlignAbort => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":INP:ALIG:EYE:ABOR");
        public IInstrumentParameterWithRange<double> AlignmentBerThreshold => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:ALIG:EYE:THR");

        public IInstrumentParameterWithRange<int> DataPackedBitsPerByte => new ScpiParameterWithRange<int>(System, ":DATA:PATT:PACK");
        public IInstrumentParameter<string, int, int, byte[]> DataPattern => new ScpiParameter<string, int, int, byte[]>(System, ":DATA:PATT:IDAT");

        public IInstrumentParameter<M8000InputEqualizationE> InputEqualization => new ScpiParameterWithIdentifier<M8000InputEqualizationE>(System, Identifier, ":INP:EQU:PRES:LEV", M8000InputEqualizationE.OFF);
        public IInstrumentParameter<bool> CdrState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":INP:CDR:STAT", false);
        public IInstrumentParameterWithRange<double> CdrSecondOrderPeaking => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:CDR:SEC:PEAK");

        public IInstrumentParameter<M8000ClkOutputDividerE> ClockOutputDivider => new ScpiParameterWithIdentifier<M8000ClkOutputDividerE>(System, Identifier, ":OUTP:DIV", M8000ClkOutputDividerE.DIV1);
    }
}
