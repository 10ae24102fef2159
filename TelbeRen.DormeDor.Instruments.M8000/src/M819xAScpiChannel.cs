/*
 * Exposes the SCPI settings of the arbitrary waveform generator channels and modules as parameter
 * objects. Each property or method builds a new parameter on every access, bound to System and
 * Identifier, so nothing is cached. Get reads through VFAgM8000.Read. Set goes through Write,
 * which checks the error queue or queues the command inside a transaction. Offline, Get returns
 * the default given here, or the type's default where none is given. Four channel classes share
 * the abstract base, and M8195A adds clock, SSC and event members; the module classes share the
 * memory configuration.
 */
using System;

namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// Output channel wrapper shared by the arbitrary waveform generators: channel coupling and
    /// the random and sinusoidal interference they generate.
    /// </summary>
    internal abstract class M819xAScpiChannel : M8000ScpiWrapperGroup, ISignalStateScpiChannel, IAmplifierScpiChannel, IMultitoneSinusoidalInterferenceScpiChannel
    {
        protected M819xAScpiChannel(VFAgM8000 system, string identifier) : base(system, identifier) { }

        /// <summary>
        /// Each call of the returned function sends ":STAT:INST:CLOS? '&lt;identifier&gt;'". An
        /// answer of 1 or ON gives true; offline the result is false.
        /// </summary>
        public Func<bool> HasClockLoss => ScpiQueryWithIdentifier.GetInstance<bool>(System, Identifier, ":STAT:INST:CLOS", false);

        /// <summary>
        /// The OFF default applies only offline. When connected, the answer is matched to a member
        /// by its name or its short form.
        /// </summary>
        public IInstrumentParameter<M8000MultiChannelCouplingE> ChannelCoupling => new ScpiParameterWithIdentifier<M8000MultiChannelCouplingE>(System, Identifier, ":INST:COUP", M8000MultiChannelCouplingE.OFF);

        public IInstrumentParameter<bool> RandomInterferenceOutputState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:INT:RAND:STAT", false);
        /// <summary>
        /// A short-form answer such as DMOD still matches DMODe, because the short form keeps only
        /// the upper-case letters.
        /// </summary>
        public IInstrumentParameter<InterferenceMode> RandomInterferenceMode => new ScpiParameterWithIdentifier<InterferenceMode>(System, Identifier, ":SOUR:INT:RAND:MODE", InterferenceMode.DMODe);
        /// <summary>
        /// No default or limits are passed, so offline Get, GetMin and GetMax all give 0. When
        /// connected, GetMax sends ":SOUR:INT:RAND:AMPL? '&lt;identifier&gt;',MAX". The three
        /// ranged settings below behave the same way.
        /// </summary>
        public IInstrumentParameterWithRange<double> RandomInterferenceAmplitude => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:INT:RAND:AMPL");
        public IInstrumentParameterWithRange<double> RandomInterferenceHighestFrequency => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:INT:RAND:FREQ:HIGH");
        public IInstrumentParameterWithRange<double> RandomInterferenceLowestFrequency => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:INT:RAND:FREQ:LOW");
        public IInstrumentParameterWithRange<double> RandomInterferenceCrestFactor => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:INT:RAND:CFAC");
        public IInstrumentParameter<M8000CrestFactorUnitE> RandomInterferenceCrestFactorUnit => new ScpiParameterWithIdentifier<M8000CrestFactorUnitE>(System, Identifier, ":SOUR:INT:RAND:CFAC:UNIT", M8000CrestFactorUnitE.DB);

        /// <summary>
        /// Unlike the ...For methods, this header carries no source number.
        /// </summary>
        public IInstrumentParameter<double> SinusoidalInterferenceFrequency => new ScpiParameterWithIdentifier<double>(System, Identifier, ":SOUR:INT:SIN:FREQ");
        /// <summary>
        /// Offline, Get gives 1, while GetMin and GetMax give 0 because no limits are passed.
        /// </summary>
        public IInstrumentParameterWithRange<double> MultitoneSinusoidalInterferenceAmplitudeCorrectionFactor => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:INT:SIN:ACF", 1);

        /// <summary>
        /// The source number goes into the header unchecked. For source 2, Set(true) sends
        /// ":SOUR:INT:SIN2:STAT '&lt;identifier&gt;',1". A number the instrument refuses surfaces
        /// as InvalidOperationException from the error check.
        /// </summary>
        public IInstrumentParameter<bool> SinusoidalInterferenceStateFor(int source) => new ScpiParameterWithIdentifier<bool>(System, Identifier, $":SOUR:INT:SIN{source}:STAT", false);
        /// <summary>
        /// The limits are queried per source, e.g. ":SOUR:INT:SIN3:AMPL? '&lt;identifier&gt;',MIN".
        /// </summary>
        public IInstrumentParameterWithRange<double> SinusoidalInterferenceAmplitudeFor(int source) => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, $":SOUR:INT:SIN{source}:AMPL");
        public IInstrumentParameter<double> SinusoidalInterferenceFrequencyFor(int source) => new ScpiParameterWithIdentifier<double>(System, Identifier, $":SOUR:INT:SIN{source}:FREQ");
    }

    /// <summary>
    /// Adds no members; this channel has only the shared set.
    /// </summary>
    internal class M8054AScpiChannel : M819xAScpiChannel
    {
        public M8054AScpiChannel(VFAgM8000 system, string identifier) : base(system, identifier) { }
    }

    internal class M8194AScpiChannel : M819xAScpiChannel
    {
        public M8194AScpiChannel(VFAgM8000 system, string identifier) : base(system, identifier) { }
    }

    internal class M8196AScpiChannel : M819xAScpiChannel
    {
        public M8196AScpiChannel(VFAgM8000 system, string identifier) : base(system, identifier) { }
    }

    /// <summary>
    /// Adds the modulated clock with its SSC and custom SSC shapes, and forcing an event.
    /// </summary>
    internal class M8195AScpiChannel : M819xAScpiChannel
    {
        public M8195AScpiChannel(VFAgM8000 system, string identifier) : base(system, identifier) { }

        public IInstrumentParameter<bool> ClockOutputState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":OUTP:CLOC:STAT", false);
        /// <summary>
        /// No default is passed, so offline Get gives the enum's zero value; TestPoint below
        /// behaves the same.
        /// </summary>
        public IInstrumentParameter<M8000ClockShapeE> ClockShape => new ScpiParameterWithIdentifier<M8000ClockShapeE>(System, Identifier, ":SOUR:CLOC:SHAP");
        public IInstrumentParameter<bool> SegmentLoop => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:SEGM:LOOP", false);
        public IInstrumentParameter<M8000TestPointE> TestPoint => new ScpiParameterWithIdentifier<M8000TestPointE>(System, Identifier, ":SOUR:TPO");

        /// <summary>
        /// These SSC and modulated clock values are sent with round-trip formatting in invariant
        /// culture, and offline they read 0.
        /// </summary>
        public IInstrumentParameter<double> InitialSscDeviation => new ScpiParameterWithIdentifier<double>(System, Identifier, ":SOUR:SSC:DEV:INIT");
        public IInstrumentParameter<double> SscDeviation => new ScpiParameterWithIdentifier<double>(System, Identifier, ":SOUR:SSC:DEV");
        public IInstrumentParameter<double> MinSscDeviation => new ScpiParameterWithIdentifier<double>(System, Identifier, ":SOUR:SSC:DEV:MIN");
        public IInstrumentParameter<double> Overshoot => new ScpiParameterWithIdentifier<double>(System, Identifier, ":SOUR:SSC:OVER");
        public IInstrumentParameter<double> Delta200ns => new ScpiParameterWithIdentifier<double>(System, Identifier, ":SOUR:SSC:DELT200");
        public IInstrumentParameter<double> Delta1000ns => new ScpiParameterWithIdentifier<double>(System, Identifier, ":SOUR:SSC:DELT1000");
        public IInstrumentParameter<double> ModulatedClockCarrierFrequency => new ScpiParameterWithIdentifier<double>(System, Identifier, ":SOUR:MCL:FREQ");
        public IInstrumentParameter<double> ModulatedClockSscFrequency => new ScpiParameterWithIdentifier<double>(System, Identifier, ":SOUR:MCL:SSC:FREQ");

        public IInstrumentParameter<int> ModulatedClockCustomSscSegmentCount => new ScpiParameterWithIdentifier<int>(System, Identifier, ":SOUR:MCL:CUST:SEGM:COUN");
        /// <summary>
        /// Set quotes the file name and doubles any quote inside it, so Set("a.csv") sends
        /// ":SOUR:MCL:CUST:FILE1 '&lt;identifier&gt;',"a.csv"". A quoted answer is unwrapped, and
        /// offline Get gives an empty name.
        /// </summary>
        public IInstrumentParameter<string> ModulatedClockCustomShapeFile1 => new ScpiParameterWithIdentifier<string>(System, Identifier, ":SOUR:MCL:CUST:FILE1", "");
        public IInstrumentParameter<string> ModulatedClockCustomShapeFile2 => new ScpiParameterWithIdentifier<string>(System, Identifier, ":SOUR:MCL:CUST:FILE2", "");
        /// <summary>
        /// True and false are sent as 1 and 0, the same way for both files.
        /// </summary>
        public IInstrumentParameter<bool> ModulatedClockCustomPlayOnceFile1 => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:MCL:CUST:ONCE1", false);
        public IInstrumentParameter<bool> ModulatedClockCustomPlayOnceFile2 => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:MCL:CUST:ONCE2", false);

        /// <summary>
        /// Each call of the returned action writes ":TRIG:EVEN:FORC '&lt;identifier&gt;'" and reads
        /// the error queue. Offline it sends nothing, and inside a transaction it waits for
        /// ExecuteTransaction.
        /// </summary>
        public Action ForceEvent => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":TRIG:EVEN:FORC");
    }

    /// <summary>
    /// Module wrapper of the arbitrary waveform generators: the memory configuration.
    /// </summary>
    internal abstract class M819xAScpiModule : M8000ScpiWrapperGroup
    {
        protected M819xAScpiModule(VFAgM8000 system, string identifier) : base(system, identifier) { }

        /// <summary>
        /// An answer of INT matches INTernal by its short form; the INTernal default is returned
        /// only offline.
        /// </summary>
        public IInstrumentParameter<M8000MemoryConfigurationE> MemoryConfiguration => new ScpiParameterWithIdentifier<M8000MemoryConfigurationE>(System, Identifier, ":INST:MEM:CONF", M8000MemoryConfigurationE.INTernal);
    }

    /// <summary>
    /// The four module classes below add nothing to the shared memory configuration.
    /// </summary>
    internal class M8054AScpiModule : M819xAScpiModule
    {
        public M8054AScpiModule(VFAgM8000 system, string identifier) : base(system, identifier) { }
    }

    internal class M8194AScpiModule : M819xAScpiModule
    {
        public M8194AScpiModule(VFAgM8000 system, string identifier) : base(system, identifier) { }
    }

    internal class M8195AScpiModule : M819xAScpiModule
    {
        public M8195AScpiModule(VFAgM8000 system, string identifier) : base(system, identifier) { }
    }

    internal class M8196AScpiModule : M819xAScpiModule
    {
        public M8196AScpiModule(VFAgM8000 system, string identifier) : base(system, identifier) { }
    }
}
