/*
 * Exposes one channel of an M8000-family system as typed parameter, query and command objects.
 * Each object is built from three things: the shared System connection, the channel Identifier
 * held by the base group, and a SCPI command path. This class sends nothing itself; reading a
 * property only produces a wrapper, and that wrapper does the actual reads and writes. The
 * properties are expression-bodied, so each read of a parameter property builds a new wrapper
 * object, and a caller may keep one and reuse it. The only state is System and Identifier, fixed
 * at construction, so the class imposes no call order.
 */
using System;

namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// .NET wrapper of the ScpiChannel, with all parameters as ScpiParameterWithIdentifiers 
    /// Normally found with a group call - i.e. SCPI.Group.Channel, and loaded with a group.channel identifier
    /// </summary>
    public class M8045AScpiChannel : M8000ScpiWrapperGroup, ISignalStateScpiChannel, IJitterScpiChannel, IRSscScpiChannel, IAmplifierScpiChannel, IInterferenceSourceScpiChannel,
        IIsiScpiChannel, IDeEmphasisScpiChannel, IDeEmphasisPresetsScpiChannel, IDeEmphasisCorrectionChannel, IDeEmphasisLtssmScpiChannel, IF2JitterScpiChannel, ISRjScpiChannel, IDelayScpiChannel, 
        IErrorInsertionScpiChannel, IPam3OutScpiChannel, IPam3ScpiChannel, ISelectableLineCodingScpiChannel, IPam4OutScpiChannel, IPam4ScpiChannel
    {
        /// <summary>
        /// Only forwards system and identifier to M8000ScpiWrapperGroup. Every member below passes
        /// System and Identifier from that base to its wrapper, so the identifier chosen here
        /// scopes every command this instance builds.
        /// </summary>
        public M8045AScpiChannel(VFAgM8000 system, string identifier) : base(system, identifier) { }

        #region System and status

        /// <summary>
        /// Returns a Func&lt;bool&gt; from ScpiQueryWithIdentifier.GetInstance, so the query runs
        /// only when the caller invokes the delegate. Writing IsRunning() reads the state at that
        /// moment, while a stored delegate reads it again on each later invocation.
        /// </summary>
        public Func<bool> IsRunning => ScpiQueryWithIdentifier.GetInstance<bool>(System, Identifier, ":STAT:INST:RUN", false);
        /// <summary>
        /// Uses the ":STAT:INST:RUN" path with ":WAIT" appended. How long an invocation blocks is
        /// decided by the query wrapper and the instrument, not by this class.
        /// </summary>
        public Func<bool> WaitForRunning => ScpiQueryWithIdentifier.GetInstance<bool>(System, Identifier, ":STAT:INST:RUN:WAIT", false);
        /// <summary>
        /// Follows the same delegate pattern as IsRunning, with false passed as the last argument
        /// like every query in this region.
        /// </summary>
        public Func<bool> HasClockLoss => ScpiQueryWithIdentifier.GetInstance<bool>(System, Identifier, ":STAT:INST:CLOS", false);
        public Func<bool> HasOverload => ScpiQueryWithIdentifier.GetInstance<bool>(System, Identifier, ":STAT:INST:OVER", false);

        #endregion

        #region ISignalStateScpiChannel, IVoltageScpiChannel

        /// <summary>
        /// Boolean settings pass false as the last constructor argument. Enum settings on the next
        /// lines pass one enum member in that position instead, such as DC for coupling or BALanced
        /// for the termination model.
        /// </summary>
        public IInstrumentParameter<bool> OutputState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":OUTP:STAT", false);
        public IInstrumentParameter<M8000CouplingE> OutputCoupling => new ScpiParameterWithIdentifier<M8000CouplingE>(System, Identifier, ":OUTP:COUP", M8000CouplingE.DC);
        public IInstrumentParameter<M8000TerminationModelE> TerminationModel => new ScpiParameterWithIdentifier<M8000TerminationModelE>(System, Identifier, ":OUTP:TCON", M8000TerminationModelE.BALanced);
        /// <summary>
        /// Passes 0, 0, 0 as its three numeric arguments, the pattern most ranged parameters in
        /// this class follow. Only Amplitude, RandomJitterAmplitude and the ISI frequencies and
        /// losses pass nonzero values.
        /// </summary>
        public IInstrumentParameterWithRange<double> TerminationVoltage => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:TVOL", 0, 0, 0);
        public IInstrumentParameter<M8000PolarityE> OutputPolarity => new ScpiParameterWithIdentifier<M8000PolarityE>(System, Identifier, ":OUTP:POL", M8000PolarityE.NORMal); //:OUTP:POL? > NORM ["NORMal"|"INVerted"]
        /// <summary>
        /// Passes 0, 0.05 and 0.9, and the trailing example reply of 500.0E-3 V lies between the
        /// last two. The example uses SOUR1, but the path here carries no channel number.
        /// </summary>
        public IInstrumentParameterWithRange<double> Amplitude => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:VOLT:AMPL", 0, 0.05, 0.9);    //:SOUR1:VOLT:AMPL? > 500.0E-3 V [minimum V maximum]
        public IInstrumentParameterWithRange<double> Offset => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:VOLT:OFFS", 0, 0, 0);         //:SOUR1:VOLT:OFFS? > 0.0E+0 V [minimum V maximum]
        /// <summary>
        /// High and Low are separate parameters from Amplitude and Offset. The example replies
        /// agree with each other: 250e-3 minus -250e-3 gives the 500e-3 amplitude, and the midpoint
        /// of the two is the 0 V offset.
        /// </summary>
        public IInstrumentParameterWithRange<double> High => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:VOLT:HIGH", 0, 0, 0);      //:SOUR1:VOLT:HIGH? > 250.0E-3 V [minimum V maximum]
        public IInstrumentParameterWithRange<double> Low => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:VOLT:LOW", 0, 0, 0);         //:SOUR1:VOLT:LOW? > -250.0E-3 V [minimum V maximum

        #endregion

        #region F2Jitter

        //F2Jitter
        public IInstrumentParameter<bool> F2JitterState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":OUTP:DATA:F2J:STAT", false);
        /// <summary>
        /// The amplitude uses the bare ":OUTP:DATA:F2J" node, while the state adds ":STAT". They
        /// are separate objects, so enabling F2 jitter and setting its amplitude are two writes.
        /// </summary>
        public IInstrumentParameterWithRange<double> F2JitterAmplitude => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DATA:F2J", 0, 0, 0);

        #endregion

        #region Jitter

        //Low Frequency
        public IInstrumentParameter<M8000JitterUnitE> LowFrequencyJitterUnit => new ScpiParameterWithIdentifier<M8000JitterUnitE>(System, Identifier, ":SOUR:JITT:LFR:UNIT", M8000JitterUnitE.UINTerval);
        /// <summary>
        /// The low-frequency first periodic jitter uses "PER" with no index, whereas the
        /// high-frequency one uses "PER1". Copy these path strings exactly when adding members.
        /// </summary>
        public IInstrumentParameter<bool> LowFrequencyPeriodicJitter1State => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:JITT:LFR:PER:STAT", false);
        public IInstrumentParameterWithRange<double> LowFrequencyPeriodicJitter1Amplitude => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:JITT:LFR:PER:AMPL", 0, 0, 0); 
        public IInstrumentParameterWithRange<double> LowFrequencyPeriodicJitter1Frequency => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:JITT:LFR:PER:FREQ", 0, 0, 0);
        /// <summary>
        /// The second low-frequency periodic jitter does carry an index, "PER2", matching the
        /// high-frequency naming.
        /// </summary>
        public IInstrumentParameter<bool> LowFrequencyPeriodicJitter2State => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:JITT:LFR:PER2:STAT", false);
        public IInstrumentParameterWithRange<double> LowFrequencyPeriodicJitter2Amplitude => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:JITT:LFR:PER2:AMPL", 0, 0, 0);
        public IInstrumentParameterWithRange<double> LowFrequencyPeriodicJitter2Frequency => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:JITT:LFR:PER2:FREQ", 0, 0, 0);

        //High Frequency
        public IInstrumentParameter<M8000JitterUnitE> HighFrequencyJitterUnit => new ScpiParameterWithIdentifier<M8000JitterUnitE>(System, Identifier, ":SOUR:JITT:HFR:UNIT", M8000JitterUnitE.UINTerval);
        //Periodic Jitter 1
        public IInstrumentParameter<bool> HighFrequencyPeriodicJitter1State => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:JITT:HFR:PER1:STAT", false);
        /// <summary>
        /// Amplitude and frequency of each periodic jitter are independent objects under the same
        /// PER1 node, each with 0, 0, 0.
        /// </summary>
        public IInstrumentParameterWithRange<double> HighFrequencyPeriodicJitter1Amplitude => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:JITT:HFR:PER1:AMPL", 0, 0, 0);
        public IInstrumentParameterWithRange<double> HighFrequencyPeriodicJitter1Frequency => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:JITT:HFR:PER1:FREQ", 0, 0, 0);
        //Periodic Jitter 2
        public IInstrumentParameter<bool> HighFrequencyPeriodicJitter2State => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:JITT:HFR:PER2:STAT", false);
        /// <summary>
        /// Mirrors the PER1 group above under PER2.
        /// </summary>
        public IInstrumentParameterWithRange<double> HighFrequencyPeriodicJitter2Amplitude => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:JITT:HFR:PER2:AMPL", 0, 0, 0);
        public IInstrumentParameterWithRange<double> HighFrequencyPeriodicJitter2Frequency => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:JITT:HFR:PER2:FREQ", 0, 0, 0);
        //Bounded Uncorrelated Jitter
        public IInstrumentParameter<bool> BoundedUncorrelatedJitterState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:JITT:HFR:BUNC:STAT", false);
        /// <summary>
        /// Bounded uncorrelated jitter has amplitude and frequency like the periodic groups. It
        /// also has three enum settings that follow.
        /// </summary>
        public IInstrumentParameterWithRange<double> BoundedUncorrelatedJitterAmplitude => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:JITT:HFR:BUNC:AMPL", 0, 0, 0);
        public IInstrumentParameterWithRange<double> BoundedUncorrelatedJitterFrequency => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:JITT:HFR:BUNC:FREQ", 0, 0, 0);
        /// <summary>
        /// Passes PRBS7 as its enum argument; the data rate and filter below pass RATE625 and LP50
        /// in the same position.
        /// </summary>
        public IInstrumentParameter<M8000BUJPrbsTypeE> BoundedUncorrelatedJitterPolynom => new ScpiParameterWithIdentifier<M8000BUJPrbsTypeE>(System, Identifier, ":SOUR:JITT:HFR:BUNC:PRBS", M8000BUJPrbsTypeE.PRBS7);
        public IInstrumentParameter<M8000BUJPRBSDataRateTypeE> BoundedUncorrelatedJitterPrbsDataRate => new ScpiParameterWithIdentifier<M8000BUJPRBSDataRateTypeE>(System, Identifier, ":SOUR:JITT:HFR:BUNC:DRAT", M8000BUJPRBSDataRateTypeE.RATE625);
        public IInstrumentParameter<M8000BUJFilterTypeE> BoundedUncorrelatedJitterFilter => new ScpiParameterWithIdentifier<M8000BUJFilterTypeE>(System, Identifier, ":SOUR:JITT:HFR:BUNC:FILT", M8000BUJFilterTypeE.LP50);
        //Random Jitter 
        public IInstrumentParameter<bool> RandomJitterState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:JITT:HFR:RAND:STAT", false);
        /// <summary>
        /// Only the last of the three numbers, 0.0787, is nonzero here; the other two are 0.
        /// </summary>
        public IInstrumentParameterWithRange<double> RandomJitterAmplitude => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:JITT:HFR:RAND:AMPL", 0, 0, 0.0787);
        /// <summary>
        /// The only ranged parameter typed on an enum, with OFF passed in all three positions. The
        /// high-pass filter on the next line is a plain, non-ranged parameter.
        /// </summary>
        public IInstrumentParameterWithRange<M8000RjLowPassFilterTypeE> RandomJitterLowPassFilter => new ScpiParameterWithRangeAndIdentifier<M8000RjLowPassFilterTypeE>(System, Identifier, ":SOUR:JITT:HFR:RAND:FILT:LPAS", M8000RjLowPassFilterTypeE.OFF, M8000RjLowPassFilterTypeE.OFF, M8000RjLowPassFilterTypeE.OFF);
        public IInstrumentParameter<M8000RjHighPassFilterTypeE> RandomJitterHighPassFilter => new ScpiParameterWithIdentifier<M8000RjHighPassFilterTypeE>(System, Identifier, ":SOUR:JITT:HFR:RAND:FILT:HPAS", M8000RjHighPassFilterTypeE.OFF);
        //Spectral Random Jitter 
        public IInstrumentParameter<bool> SRjState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:JITT:HFR:SPEC", false);
        /// <summary>
        /// The spectral RJ state path is ":SOUR:JITT:HFR:SPEC" with no ":STAT" suffix, unlike the
        /// other state settings. The two amplitudes hang off the same node as AMPL1 and AMPL2.
        /// </summary>
        public IInstrumentParameterWithRange<double> SRjAmplitude1 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:JITT:HFR:SPEC:AMPL1", 0, 0, 0);
        public IInstrumentParameterWithRange<double> SRjAmplitude2 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:JITT:HFR:SPEC:AMPL2", 0, 0, 0);
        /// <summary>
        /// Addresses the low-pass filter state under the spectral RJ node, separate from the random
        /// jitter filters above.
        /// </summary>
        public IInstrumentParameter<bool> SRjLowPassFilterState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:JITT:HFR:SPEC:FILT:LPAS:STAT", false);
        //External Jitter
        public IInstrumentParameter<bool> ExternalJitterState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:JITT:HFR:EXT:STAT", false);

        #endregion 

        #region RSSC

        //Random Sinusoidal Spread Spectrum 
        public IInstrumentParameter<bool> RSscState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:JITT:LFR:RSSC:STAT", false);
        /// <summary>
        /// Declared as IInstrumentParameter&lt;double&gt; although it builds a
        /// ScpiParameterWithRangeAndIdentifier. Callers see only the base interface and need a cast
        /// to reach range members.
        /// </summary>
        public IInstrumentParameter<double> RSscAmplitude => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:JITT:LFR:RSSC:AMPL", 0, 0, 0);
        /// <summary>
        /// Declared with the same non-ranged interface type as RSscAmplitude above.
        /// </summary>
        public IInstrumentParameter<double> RSscFrequency => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:JITT:LFR:RSSC:FREQ", 0, 0, 0);
        
        #endregion

        #region Error

        /// <summary>
        /// Switches error insertion on or off; the ratio on the next line is a separate write.
        /// </summary>
        public IInstrumentParameter<bool> ErrorInsertionState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":OUTP:EINS:STAT", false);
        /// <summary>
        /// Passes RM1 as its enum argument.
        /// </summary>
        public IInstrumentParameter<M8000ErrorAddRatio> ErrorInsertionRatio => new ScpiParameterWithIdentifier<M8000ErrorAddRatio>(System, Identifier, ":OUTP:EINS:RAT", M8000ErrorAddRatio.RM1);
        /// <summary>
        /// Returns an Action; the ONCE command goes through ScpiCommandWithIdentifier only when the
        /// caller invokes it.
        /// </summary>
        public Action InsertSingleBitError => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":OUTP:EINS:ONCE");
        /// <summary>
        /// Uses the same ":OUTP:EINS:ONCE" path through a different wrapper type,
        /// ScpiCommandWithIdentifierWithoutErrorQuery. Choose between the two by how that type
        /// handles the exchange, since the command text is identical.
        /// </summary>
        public Action InsertSingleBitErrorWithoutErrorQuery => ScpiCommandWithIdentifierWithoutErrorQuery.GetInstance(System, Identifier, ":OUTP:EINS:ONCE");

        #endregion

        #region Delay

        /// <summary>
        /// Passes DIV1 as its enum argument.
        /// </summary>
        public IInstrumentParameter<M8000ClkOutputDividerE> ClockOutputDivider => new ScpiParameterWithIdentifier<M8000ClkOutputDividerE>(System, Identifier, ":OUTP:DIV", M8000ClkOutputDividerE.DIV1);
        /// <summary>
        /// Lives under ":SOUR:PULS", a different root from the output divider above, and passes 0,
        /// 0, 0.
        /// </summary>
        public IInstrumentParameterWithRange<double> Delay => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:PULS:DEL", 0, 0, 0);

        #endregion

        #region Intersymbol Interference 

        /// <summary>
        /// Switches ISI on or off separately from its mode, frequencies and losses below.
        /// </summary>
        public IInstrumentParameter<bool> IsiState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:INT:ISYM:STAT", false);
        /// <summary>
        /// Passes PONE as its enum argument.
        /// </summary>
        public IInstrumentParameter<M8000IsiModeE> IsiMode => new ScpiParameterWithIdentifier<M8000IsiModeE>(System, Identifier, ":SOUR:INT:ISYM:MODE", M8000IsiModeE.PONE);
        /// <summary>
        /// Passes 1e9 and 16e9 as its last two values; IsiFrequency2 on the next line passes the
        /// same values.
        /// </summary>
        public IInstrumentParameterWithRange<double> IsiFrequency1 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:INT:ISYM:FREQ1", 0, 1e9, 16e9);
        public IInstrumentParameterWithRange<double> IsiFrequency2 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:INT:ISYM:FREQ2", 0, 1e9, 16e9);
        /// <summary>
        /// Passes -25 and 0 as its last two values, so every value in that span is zero or
        /// negative. ILOS2 on the next line matches.
        /// </summary>
        public IInstrumentParameterWithRange<double> IsiInsertionLoss1 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:INT:ISYM:ILOS1", 0, -25, 0);
        public IInstrumentParameterWithRange<double> IsiInsertionLoss2 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:INT:ISYM:ILOS2", 0, -25, 0);
        /// <summary>
        /// Passes CUSTom as its enum argument.
        /// </summary>
        public IInstrumentParameter<M8000InstrumentIsiPresetE> IsiPreset => new ScpiParameterWithIdentifier<M8000InstrumentIsiPresetE>(System, Identifier, ":SOUR:INT:ISYM:PRES", M8000InstrumentIsiPresetE.CUSTom);

        #endregion 

        #region De Emphasis 

        /// <summary>
        /// Passes DEF as its enum argument.
        /// </summary>
        public IInstrumentParameter<M8000DeEmphasisCorrectionE> DeEmphasisCorrection => new ScpiParameterWithIdentifier<M8000DeEmphasisCorrectionE>(System, Identifier, ":OUTP:DEEM:CORR", M8000DeEmphasisCorrectionE.DEF);

        #endregion

        #region De Emphasis Presets

        /// <summary>
        /// A separate bool from the preset selection on the next line, so enabling presets and
        /// choosing one are two writes.
        /// </summary>
        public IInstrumentParameter<bool> DeEmphasisPresetEnable => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":OUTP:DEEM:PRES:ENAB", false);
        /// <summary>
        /// Addresses ":OUTP:DEEM:SEL:PRES", the same path as DeEmphasisPresetRegisterValueOnly
        /// below. This member is the ranged int view of that path, and the other is the plain int
        /// view.
        /// </summary>
        public IInstrumentParameterWithRange<int> DeEmphasisPreset => new ScpiParameterWithRangeAndIdentifier<int>(System, Identifier, ":OUTP:DEEM:SEL:PRES", 0, 0, 0);

        #endregion

        #region De Emphasis Trees

        /// <summary>
        /// Passes DB as its enum argument.
        /// </summary>
        public IInstrumentParameter<M8000DeEmphasisUnitE> DeEmphasisUnit => new ScpiParameterWithIdentifier<M8000DeEmphasisUnitE>(System, Identifier, ":OUTP:DEEM:UNIT", M8000DeEmphasisUnitE.DB);
        /// <summary>
        /// Two pre-cursor taps, PREC1 and PREC2, come first; five post-cursor taps follow, each its
        /// own object with 0, 0, 0.
        /// </summary>
        public IInstrumentParameterWithRange<double> DeEmphasisPreCursor1 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DEEM:PREC1", 0, 0, 0);
        public IInstrumentParameterWithRange<double> DeEmphasisPreCursor2 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DEEM:PREC2", 0, 0, 0);
        /// <summary>
        /// Post-cursors are numbered from 1 to 5 in the path.
        /// </summary>
        public IInstrumentParameterWithRange<double> DeEmphasisPostCursor1 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DEEM:POST1", 0, 0, 0);
        public IInstrumentParameterWithRange<double> DeEmphasisPostCursor2 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DEEM:POST2", 0, 0, 0);
        public IInstrumentParameterWithRange<double> DeEmphasisPostCursor3 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DEEM:POST3", 0, 0, 0);
        public IInstrumentParameterWithRange<double> DeEmphasisPostCursor4 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DEEM:POST4", 0, 0, 0);
        public IInstrumentParameterWithRange<double> DeEmphasisPostCursor5 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DEEM:POST5", 0, 0, 0);
        /// <summary>
        /// A bool that sits under ":OUTP:DEEM:CURS", the node that also holds the magnitudes below.
        /// </summary>
        public IInstrumentParameter<bool> DeEmphasisAutomaticMainCursor => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":OUTP:DEEM:CURS:MAIN:AUTO", false);
        /// <summary>
        /// Cursor magnitudes are indexed from 0, giving eight entries, MAGN0 through MAGN7, all
        /// with 0, 0, 0.
        /// </summary>
        public IInstrumentParameterWithRange<double> DeEmphasisCursorMagnitude0 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DEEM:CURS:MAGN0", 0, 0, 0);
        public IInstrumentParameterWithRange<double> DeEmphasisCursorMagnitude1 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DEEM:CURS:MAGN1", 0, 0, 0);
        public IInstrumentParameterWithRange<double> DeEmphasisCursorMagnitude2 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DEEM:CURS:MAGN2", 0, 0, 0);
        public IInstrumentParameterWithRange<double> DeEmphasisCursorMagnitude3 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DEEM:CURS:MAGN3", 0, 0, 0);
        /// <summary>
        /// Continues the MAGN sequence; each index maps to its own path suffix.
        /// </summary>
        public IInstrumentParameterWithRange<double> DeEmphasisCursorMagnitude4 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DEEM:CURS:MAGN4", 0, 0, 0);
        public IInstrumentParameterWithRange<double> DeEmphasisCursorMagnitude5 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DEEM:CURS:MAGN5", 0, 0, 0);
        public IInstrumentParameterWithRange<double> DeEmphasisCursorMagnitude6 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DEEM:CURS:MAGN6", 0, 0, 0);
        /// <summary>
        /// Last of the eight magnitudes.
        /// </summary>
        public IInstrumentParameterWithRange<double> DeEmphasisCursorMagnitude7 => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":OUTP:DEEM:CURS:MAGN7", 0, 0, 0);

        #endregion

        #region De Emphasis Registers

        /// <summary>
        /// A two-type-argument parameter, int and double[], with no value passed after the path.
        /// How the int and the array map onto the exchange is decided by
        /// ScpiParameterWithIdentifier&lt;int, double[]&gt;. Its path is ":OUTP:DEEM:PRES", not the
        /// SEL:PRES path on the next line.
        /// </summary>
        public IInstrumentParameter<int, double[]> DeEmphasisPresetRegister => new ScpiParameterWithIdentifier<int, double[]>(System, Identifier, ":OUTP:DEEM:PRES");
        /// <summary>
        /// Plain int view of ":OUTP:DEEM:SEL:PRES", with 0 passed; see DeEmphasisPreset above for
        /// the ranged view of the same path.
        /// </summary>
        public IInstrumentParameter<int> DeEmphasisPresetRegisterValueOnly => new ScpiParameterWithIdentifier<int>(System, Identifier, ":OUTP:DEEM:SEL:PRES", 0);

        #endregion

        #region De Emphasis LTSSM Registers

        /// <summary>
        /// A method rather than a property, so each call builds a parameter for the given standard.
        /// The enum is interpolated with its ToString, so a member named X yields
        /// ":OUTP:DEEM:X:PRES:FILE", and renaming an enum member changes the command text.
        /// </summary>
        public IInstrumentParameter<string> LtssmPresetsFileFor(M8040LtssmStandard ltssmStandard) => 
            new ScpiParameterWithIdentifier<string>(System, Identifier, $":OUTP:DEEM:{ltssmStandard}:PRES:FILE");
        /// <summary>
        /// Uses the same interpolation as LtssmPresetsFileFor, giving ":OUTP:DEEM:X:PREC" as a
        /// ranged int with 0, 0, 0.
        /// </summary>
        public IInstrumentParameterWithRange<int> LtssmPreCursorFor(M8040LtssmStandard ltssmStandard) =>
            new ScpiParameterWithRangeAndIdentifier<int>(System, Identifier, $":OUTP:DEEM:{ltssmStandard}:PREC", 0, 0, 0);
        /// <summary>
        /// Same as LtssmPreCursorFor, but ends in ":POST".
        /// </summary>
        public IInstrumentParameterWithRange<int> LtssmPostCursorFor(M8040LtssmStandard ltssmStandard) =>
            new ScpiParameterWithRangeAndIdentifier<int>(System, Identifier, $":OUTP:DEEM:{ltssmStandard}:POST", 0, 0, 0);

        #endregion 

        #region Interference Sources

        //Common Mode Interference
        public IInstrumentParameter<bool> CommonModeInterferenceState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:INT:CMOD:STAT", false);
        /// <summary>
        /// Common-mode amplitude, set apart from its state and frequency source.
        /// </summary>
        public IInstrumentParameterWithRange<double> CommonModeInterferenceAmplitude => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:INT:CMOD:AMPL", 0, 0, 0);
        /// <summary>
        /// Passes LFRequency as its enum argument. Its short form matches the ":SOUR:INT:LFR" path
        /// used by InterferenceLowFrequency below.
        /// </summary>
        public IInstrumentParameter<M8000InterferenceFrequenceSourceE> CommonModeInterferenceSource => new ScpiParameterWithIdentifier<M8000InterferenceFrequenceSourceE>(System, Identifier, ":SOUR:INT:CMOD:SOUR", M8000InterferenceFrequenceSourceE.LFRequency);
        //Differential Mode Interference
        public IInstrumentParameter<bool> DifferentialModeInterferenceState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:INT:DMOD:STAT", false);
        /// <summary>
        /// Mirrors the common-mode amplitude under the DMOD node.
        /// </summary>
        public IInstrumentParameterWithRange<double> DifferentialModeInterferenceAmplitude => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:INT:DMOD:AMPL", 0, 0, 0);
        /// <summary>
        /// Passes LFRequency as its enum argument, like the common-mode source.
        /// </summary>
        public IInstrumentParameter<M8000InterferenceFrequenceSourceE> DifferentialModeInterferenceSource => new ScpiParameterWithIdentifier<M8000InterferenceFrequenceSourceE>(System, Identifier, ":SOUR:INT:DMOD:SOUR", M8000InterferenceFrequenceSourceE.LFRequency);
        //Frequency Sources
        public IInstrumentParameterWithRange<double> InterferenceHighFrequency => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:INT:HFR", 0, 0, 0);
        /// <summary>
        /// Neither this path nor ":SOUR:INT:HFR" on the previous line contains CMOD or DMOD. Both
        /// frequencies sit directly under ":SOUR:INT", beside the two mode nodes.
        /// </summary>
        public IInstrumentParameterWithRange<double> InterferenceLowFrequency => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:INT:LFR", 0, 0, 0);
        
        #endregion

        #region Line Coding 

        /// <summary>
        /// Passes NRZ as its enum argument. The PAM3 and PAM4 settings below live under
        /// ":DATA:LIN:PAM3" and ":DATA:LIN:PAM4" of this same ":DATA:LIN" node.
        /// </summary>
        public IInstrumentParameter<M8000LineCodingE> LineCoding => new ScpiParameterWithIdentifier<M8000LineCodingE>(System, Identifier, ":DATA:LIN:VAL", M8000LineCodingE.NRZ);

        #endregion

        #region PAM 3

        /// <summary>
        /// Passes OFF as its enum argument. PAM4 has its own precoder at a separate path, so
        /// setting one does not set the other.
        /// </summary>
        public IInstrumentParameter<M8000PrecoderStateE> Pam3PreCoder => new ScpiParameterWithIdentifier<M8000PrecoderStateE>(System, Identifier, ":DATA:LIN:PAM3:PREC:VAL", M8000PrecoderStateE.OFF);
        /// <summary>
        /// PAM3 exposes only symbol level 1, as a ranged int with 0, 0, 0.
        /// </summary>
        public IInstrumentParameterWithRange<int> Pam3Symbol1Level => new ScpiParameterWithRangeAndIdentifier<int>(System, Identifier, ":DATA:LIN:PAM3:SYMB:LEV1", 0, 0, 0);

        #endregion 

        #region PAM 4

        /// <summary>
        /// Passes NONE as its enum argument; CustomSymbolMapping on the next line is a separate
        /// path under ":MAPP".
        /// </summary>
        public IInstrumentParameter<M8000SymbolMappingE> SymbolMapping => new ScpiParameterWithIdentifier<M8000SymbolMappingE>(System, Identifier, ":DATA:LIN:PAM4:MAPP", M8000SymbolMappingE.NONE);
        /// <summary>
        /// Passes "00, 01, 10, 11", four two-bit codes separated by a comma and a space, as text.
        /// The string is not parsed or checked here.
        /// </summary>
        public IInstrumentParameter<string> CustomSymbolMapping => new ScpiParameterWithIdentifier<string>(System, Identifier, ":DATA:LIN:PAM4:MAPP:CUST", "00, 01, 10, 11");
        public IInstrumentParameter<M8000PrecoderStateE> Pam4PreCoder => new ScpiParameterWithIdentifier<M8000PrecoderStateE>(System, Identifier, ":DATA:LIN:PAM4:PREC:VAL", M8000PrecoderStateE.OFF);
        /// <summary>
        /// Level 2 is declared before level 1; declaration order has no effect on the paths or on
        /// when any command runs.
        /// </summary>
        public IInstrumentParameterWithRange<int> Pam4Symbol2Level => new ScpiParameterWithRangeAndIdentifier<int>(System, Identifier, ":DATA:LIN:PAM4:SYMB:LEV2", 0, 0, 0);
        /// <summary>
        /// Passes 0, 0, 0 as its three numeric arguments, like level 2 above.
        /// </summary>
        public IInstrumentParameterWithRange<int> Pam4Symbol1Level => new ScpiParameterWithRangeAndIdentifier<int>(System, Identifier, ":DATA:LIN:PAM4:SYMB:LEV1", 0, 0, 0);

        #endregion
    }
}
