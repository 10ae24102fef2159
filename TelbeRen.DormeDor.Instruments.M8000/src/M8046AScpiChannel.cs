/*
 * Exposes one analyzer channel of the modular instrument system as typed SCPI members. Status and
 * event registers are forwarded from the shared system object. Channel queries, commands and
 * parameters are built from the system, this channel's identifier and a SCPI path. Parameter
 * properties build a new wrapper each time they are read, so no setting is cached in this class;
 * the value lives on the instrument. Settings are grouped by subsystem: input conditioning and eye
 * alignment, error fetches, synchronization, pattern data, equalization, clocking, clock recovery
 * loop tuning, and PAM4 line coding with its three decision thresholds.
 */
using System;
using TelbeRen.DormeDor;

namespace TelbeRen.DormeDor.Instruments {
    /// <summary>
    /// Implements many channel capability interfaces, so one instance can be passed to code that
    /// needs only status, comparator, CDR, equalization or PAM4 access. All of them use the system
    /// and identifier given to the constructor.
    /// </summary>
    public class M8046AScpiChannel : M8000ScpiWrapperGroup,
        ISignalStateScpiChannel,
        IInputSignalStateScpiChannel,
        IDataInScpiChannel,
        IComparatorScpiChannel,
        IInputEqualizationIntegerScpiChannel,
        IAnalyzerClockScpiChannel,
        ICdrCustomizableScpiChannel,
        IComparatorSensitivityScpiChannel,
        IComparatorTerminatedScpiChannel,
        IPam4InScpiChannel, IPam4ScpiChannel,
        ISelectableLineCodingScpiChannel {
        /// <summary>
        /// The system object is shared by every channel built on it. The identifier is paired with
        /// each SCPI path below so that the path addresses this channel.
        /// </summary>
        public M8046AScpiChannel(VFAgM8000 system, string identifier) : base(system, identifier) { }

        /// <summary>
        /// Event status enable, the event status register, operation complete and the status byte
        /// return the system's own members. Reading them through any channel touches the same
        /// registers, not per-channel copies.
        /// </summary>
        public IInstrumentParameter<double> EventStatusEnable { get { return System.EventStatusEnable; } }

        public IInstrumentParameter<int> EventStatusRegister { get { return System.EventStatusRegister; } }

        public Action OperationCompleteCommand { get { return System.OperationCompleteCommand; } }

        public Func<bool> OperationComplete { get { return System.OperationComplete; } }

        public IInstrumentParameter<int> StatusByte { get { return System.StatusByte; } }

        /// <summary>
        /// Each status query returns a boolean delegate built from the system, the identifier and a
        /// path under :STAT:INST. Callers invoke that delegate to read the current state, so
        /// reading the property alone does not report the state.
        /// </summary>
        public Func<bool> IsRunning => ScpiQueryWithIdentifier.GetInstance<bool>(System, Identifier, ":STAT:INST:RUN", false);

        public Func<bool> WaitForRunning => ScpiQueryWithIdentifier.GetInstance<bool>(System, Identifier, ":STAT:INST:RUN:WAIT", false);

        public Func<bool> HasClockLoss => ScpiQueryWithIdentifier.GetInstance<bool>(System, Identifier, ":STAT:INST:CLOS", false);

        public Func<bool> HasOverload => ScpiQueryWithIdentifier.GetInstance<bool>(System, Identifier, ":STAT:INST:OVER", false);

        public Func<bool> HasDataLoss => ScpiQueryWithIdentifier.GetInstance<bool>(System, Identifier, ":STAT:INST:DLOS", false);

        public Func<bool> HasSyncLoss => ScpiQueryWithIdentifier.GetInstance<bool>(System, Identifier, ":STAT:INST:SLOS", false);

        public Func<bool> HasSymbolAlignmentLoss => ScpiQueryWithIdentifier.GetInstance<bool>(System, Identifier, ":STAT:INST:SAL", false);

        public Func<bool> HasError => ScpiQueryWithIdentifier.GetInstance<bool>(System, Identifier, ":STAT:INST:ERR", false);

        /// <summary>
        /// CDR lock state has its own :CDR node inside the same status tree as the loss flags
        /// above.
        /// </summary>
        public Func<bool> IsCdrUnlocked => ScpiQueryWithIdentifier.GetInstance<bool>(System, Identifier, ":STAT:INST:CDR:ULOC", false);

        /// <summary>
        /// Enum input settings are given a default value when constructed. The range-checked
        /// doubles, such as delay and common-mode voltage, are created without one.
        /// </summary>
        public IInstrumentParameter<M8000SensitivityE> InputSensitivity => new ScpiParameterWithIdentifier<M8000SensitivityE>(System, Identifier, ":INP:SENS", defaultValue: M8000SensitivityE.NORMal);
        public IInstrumentParameterWithRange<double> InputSamplingEdgeDelay => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:DEL");
        public IInstrumentParameter<M8000PolarityE> InputPolarity => new ScpiParameterWithIdentifier<M8000PolarityE>(System, Identifier, ":INP:POL", defaultValue: M8000PolarityE.NORMal);
        public IInstrumentParameter<M8000CouplingE> InputCoupling => new ScpiParameterWithIdentifier<M8000CouplingE>(System, Identifier, ":INP:COUP", defaultValue: M8000CouplingE.DC);
        public IInstrumentParameter<M8000InputCompareModeE> InputCompareMode => new ScpiParameterWithIdentifier<M8000InputCompareModeE>(System, Identifier, ":INP:CMOD", defaultValue: M8000InputCompareModeE.SENormal);
        public IInstrumentParameterWithRange<double> InputCommonModeVoltage => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:CMV");
        public IInstrumentParameter<M8000TerminationModelE> InputTerminationModel => new ScpiParameterWithIdentifier<M8000TerminationModelE>(System, Identifier, ":INP:TCON", defaultValue: M8000TerminationModelE.BALanced);
        /// <summary>
        /// Full auto alignment, voltage centering and time centering each have their own command
        /// under :INP:ALIG:EYE. AutoAlignAbort sends the abort command on that same node.
        /// </summary>
        public Action AutoAlignFull => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":INP:ALIG:EYE:AUTO");

        public Action AutoAlignVoltage => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":INP:ALIG:EYE:ACEN");

        public Action AutoAlignTime => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":INP:ALIG:EYE:TCEN");

        public Action AutoAlignAbort => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":INP:ALIG:EYE:ABOR");

        /// <summary>
        /// Sits under the same eye alignment node as the commands above and is range-checked like
        /// the other numeric settings.
        /// </summary>
        public IInstrumentParameterWithRange<double> AlignmentBerThreshold => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:ALIG:EYE:THR");

        /// <summary>
        /// Fetch paths return structured results, ErrorRatios and Counters, rather than single
        /// scalar values.
        /// </summary>
        public IInstrumentParameter<ErrorRatios> InstantaneousBitErrorRate => new ScpiParameterWithIdentifier<ErrorRatios>(System, Identifier, ":FETCH:IBER");

        public IInstrumentParameter<Counters> BitCounter => new ScpiParameterWithIdentifier<Counters>(System, Identifier, ":FETCH:BCO");
        /// <summary>
        /// SynchronizeOnce is a one-shot command. Type, threshold and mode are persistent settings
        /// on the same :DATA:SYNC node.
        /// </summary>
        public Action SynchronizeOnce => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":DATA:SYNC:ONCE");
        public IInstrumentParameter<M8000SyncTypeE> SyncType => new ScpiParameterWithIdentifier<M8000SyncTypeE>(System, Identifier, ":DATA:SYNC:TYPE", defaultValue: M8000SyncTypeE.AUTO);
        public IInstrumentParameterWithRange<double> SyncLossThreshold => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":DATA:SYNC:THR");
        public IInstrumentParameter<M8000SyncModeE> SyncMode => new ScpiParameterWithIdentifier<M8000SyncModeE>(System, Identifier, ":DATA:SYNC:MODE", defaultValue: M8000SyncModeE.NORMal);


        /// <summary>
        /// Unlike the other members, both pattern settings are built without this channel's
        /// identifier. They therefore address the path at system level rather than per channel.
        /// </summary>
        public IInstrumentParameterWithRange<int> DataPackedBitsPerByte => new ScpiParameterWithRange<int>(System, ":DATA:PATT:PACK");

        /// <summary>
        /// This parameter carries four typed values: a string, two integers and a byte array, as
        /// given by its generic arguments.
        /// </summary>
        public IInstrumentParameter<string, int, int, byte[]> DataPattern => new ScpiParameter<string, int, int, byte[]>(System, ":DATA:PATT:IDAT");

        public IInstrumentParameterWithRange<double> InputEqualization => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:EQU:PRES:LEV");

        /// <summary>
        /// These long-form mnemonics reach the same SCPI tree as the short forms used elsewhere,
        /// since SCPI accepts either spelling.
        /// </summary>
        public Action InputAutoEqualization => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":INPut:EQUalization:CURSor:DETect");

        public IInstrumentParameter<M8000AnalyzerEqualizationModeE> InputEqualizationMode => new ScpiParameterWithIdentifier<M8000AnalyzerEqualizationModeE>(System, Identifier, ":INPut:EQUalization:CURSor:MODE", defaultValue: M8000AnalyzerEqualizationModeE.PRESet);
        /// <summary>
        /// Clock source defaults to CDR. The clock tracking, frequency and multiplier settings
        /// below are separate parameters on the :CLOC node.
        /// </summary>
        public IInstrumentParameter<M8000ClockTypeE> ClockSource => new ScpiParameterWithIdentifier<M8000ClockTypeE>(System, Identifier, ":CLOC:SOUR", defaultValue: M8000ClockTypeE.CDR);

        public IInstrumentParameter<bool> FollowSystemClock => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":CLOC:TRAC:STAT");
        public IInstrumentParameterWithRange<double> SymbolRate => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SENS:SRAT");

        public IInstrumentParameterWithRange<double> ClockInFrequency => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":CLOC:FREQ");

        public IInstrumentParameterWithRange<double> ClockInMultiplier => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":CLOC:FREQ:MULT");

        public IInstrumentParameterWithRange<double> InputRange => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:VOLT:WIND");
        /// <summary>
        /// Loop order is set here. The first-order and second-order settings below are kept under
        /// separate :FIRS and :SEC nodes of :INP:CDR.
        /// </summary>
        public IInstrumentParameter<M8000CdrLoopOrderE> CdrLoopOrder => new ScpiParameterWithIdentifier<M8000CdrLoopOrderE>(System, Identifier, ":INP:CDR:LORD", defaultValue: M8000CdrLoopOrderE.FIRSt);

        public IInstrumentParameter<M8000CdrControlE> CdrControl => new ScpiParameterWithIdentifier<M8000CdrControlE>(System, Identifier, ":INP:CDR:CTRL", defaultValue: M8000CdrControlE.MANual);
        public IInstrumentParameterWithRange<double> CdrFirstOrderTransitionTimeDensity => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:CDR:FIRS:TDEN");

        public IInstrumentParameterWithRange<double> CdrFirstOrderLoopBandwidth => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:CDR:FIRS:LBAN");
        public IInstrumentParameterWithRange<double> CdrSecondOrderTransitionDensity => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:CDR:SEC:TDEN");
        public IInstrumentParameterWithRange<double> CdrSecondOrderLoopBandwidth => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:CDR:SEC:LBAN");
        public IInstrumentParameter<M8000CdrParameterDomainE> CdrSecondOrderParameterDomain => new ScpiParameterWithIdentifier<M8000CdrParameterDomainE>(System, Identifier, ":INP:CDR:SEC:PDOM", defaultValue: M8000CdrParameterDomainE.TIME);
        public IInstrumentParameterWithRange<double> CdrSecondOrderPeaking => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:CDR:SEC:PEAK");
        /// <summary>
        /// Unlike its neighbours, this loop selection path sits under the :JTF node rather than
        /// directly under :INP:CDR:SEC.
        /// </summary>
        public IInstrumentParameter<M8000CdrLoopSelectionE> CdrSecondOrderLoopSelection => new ScpiParameterWithIdentifier<M8000CdrLoopSelectionE>(System, Identifier, ":INP:CDR:JTF:SEC:LSEL", defaultValue: M8000CdrLoopSelectionE.Loop1);
        public IInstrumentParameterWithRange<double> CdrSecondOrderNaturalFrequency => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:CDR:SEC:NFR");
        public IInstrumentParameterWithRange<double> CdrSecondOrderDampingFactor => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:CDR:SEC:DFAC");

        /// <summary>
        /// Line coding defaults to NRZ. Symbol mapping, custom mapping and the three thresholds
        /// below are the PAM4-specific settings.
        /// </summary>
        public IInstrumentParameter<M8000LineCodingE> LineCoding => new ScpiParameterWithIdentifier<M8000LineCodingE>(System, Identifier, ":DATA:LIN:VAL", defaultValue: M8000LineCodingE.NRZ);

        public IInstrumentParameter<M8000SymbolMappingE> SymbolMapping => new ScpiParameterWithIdentifier<M8000SymbolMappingE>(System, Identifier, ":DATA:LIN:PAM4:MAPP", defaultValue: M8000SymbolMappingE.NONE);

        /// <summary>
        /// The default lists the four two-bit codes in ascending order, separated by commas.
        /// </summary>
        public IInstrumentParameter<string> CustomSymbolMapping => new ScpiParameterWithIdentifier<string>(System, Identifier, ":DATA:LIN:PAM4:MAPP:CUST", defaultValue: "00, 01, 10, 11");

        /// <summary>
        /// Upper, middle and lower map to THR3, THR2 and THR1, so the highest index is the upper
        /// threshold.
        /// </summary>
        public IInstrumentParameterWithRange<double> UpperThreshold => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:VOLT:PAM4:SYM:THR3");

        public IInstrumentParameterWithRange<double> MiddleThreshold => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:VOLT:PAM4:SYM:THR2");

        public IInstrumentParameterWithRange<double> LowerThreshold => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":INP:VOLT:PAM4:SYM:THR1");
    }
}
