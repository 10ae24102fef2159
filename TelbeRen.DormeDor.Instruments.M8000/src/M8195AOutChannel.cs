/*
 * Exposes one M8195A data output through the channel interfaces used elsewhere in the program,
 * including the modulated clock and interference source. One M8195AScpiChannel, built for the full
 * channel identifier, backs every signal, amplifier, coupling, interference, clock, SSC and debug
 * property, each of which forwards to it on every read. The owning module is reached through
 * Module for the coupling and AWG views. The two sinusoidal interference sources come from
 * extension methods that take this channel.
 */
using TelbeRen.DormeDor.Graphical_User_Interface;

namespace TelbeRen.DormeDor.Instruments
{
    public class M8195AOutChannel : VFAgM8000Channel, IM8000SignalState, IM8000AmplifierOutChannel, IM8000DataOutChannel, IM8000MultitoneSinusoidalInterferenceSource, IM8000CouplingChannel, IM8000RandomInterferenceSource, IM8000ModulatedClockAndInterferenceSource
    {
        private readonly M8195AScpiChannel m_ScpiChannel;

        public ISignalStateScpiChannel SignalStateScpiChannel => m_ScpiChannel;

        public IAmplifierScpiChannel AmplifierChannel => m_ScpiChannel;

        public IMultitoneSinusoidalInterferenceScpiChannel MultitoneSinusoidalInterferenceChannel => m_ScpiChannel;

        /// <summary>
        /// A direct cast, so a module that does not implement IM8000ConfigurableMemoryModule makes
        /// this getter throw InvalidCastException.
        /// </summary>
        public IM8000ConfigurableMemoryModule CouplingModule => (IM8000ConfigurableMemoryModule)Module;

        /// <summary>
        /// Throws InvalidCastException when the owning module is not an M819xAModule; the
        /// constructor accepts any M8000Module.
        /// </summary>
        public M819xAModule AwgModule => (M819xAModule)Module;

        public M8195AOutChannel(M8000Module module, string identifier) 
            : base(module, identifier)
        {
            // Built from the identifier argument, which M8195AModule passes as the full
            // module-dot-channel name.
            m_ScpiChannel = new M8195AScpiChannel(System, identifier);
        }


        public IInstrumentParameter<M8000MultiChannelCouplingE> ChannelCoupling => m_ScpiChannel.ChannelCoupling;


        // Interferences
        public IInstrumentParameter<bool> RandomInterferenceOutputState => m_ScpiChannel.RandomInterferenceOutputState;
        public IInstrumentParameter<InterferenceMode> RandomInterferenceMode => m_ScpiChannel.RandomInterferenceMode;
        public IInstrumentParameterWithRange<double> RandomInterferenceAmplitude => m_ScpiChannel.RandomInterferenceAmplitude;
        public IInstrumentParameterWithRange<double> RandomInterferenceHighestFrequency => m_ScpiChannel.RandomInterferenceHighestFrequency;
        public IInstrumentParameterWithRange<double> RandomInterferenceLowestFrequency => m_ScpiChannel.RandomInterferenceLowestFrequency;
        public IInstrumentParameterWithRange<double> RandomInterferenceCrestFactor => m_ScpiChannel.RandomInterferenceCrestFactor;
        public IInstrumentParameter<M8000CrestFactorUnitE> RandomInterferenceCrestFactorUnit => m_ScpiChannel.RandomInterferenceCrestFactorUnit;
        public IInstrumentParameter<double> SinusoidalInterferenceFrequency => m_ScpiChannel.SinusoidalInterferenceFrequency;
        public IInstrumentParameterWithRange<double> MultitoneSinusoidalInterferenceAmplitudeCorrectionFactor => m_ScpiChannel.MultitoneSinusoidalInterferenceAmplitudeCorrectionFactor;
        /// <summary>
        /// Not cached: every read calls the extension method again with this channel, and the same
        /// is true for source 2.
        /// </summary>
        public M8000AwgSinusoidalInterferenceSource SinusoidalInterferenceSource1 => IM8000MultitoneSinusoidalInterferenceSourceExtensionMethods.GenerateSinusoidalInterferenceSource1(this);
        public M8000AwgSinusoidalInterferenceSource SinusoidalInterferenceSource2 => IM8000MultitoneSinusoidalInterferenceSourceExtensionMethods.GenerateSinusoidalInterferenceSource2(this);


        // Output
        public IInstrumentParameter<bool> ClockOutputState => m_ScpiChannel.ClockOutputState;
        public IInstrumentParameter<M8000ClockShapeE> ClockShape => m_ScpiChannel.ClockShape;
        public IInstrumentParameter<bool> SegmentLoop => m_ScpiChannel.SegmentLoop;
        public IInstrumentParameter<M8000TestPointE> TestPoint => m_ScpiChannel.TestPoint;

        // Steering / Clock
        public IInstrumentParameter<double> InitialSscDeviation => m_ScpiChannel.InitialSscDeviation;
        public IInstrumentParameter<double> SscDeviation => m_ScpiChannel.SscDeviation;
        public IInstrumentParameter<double> MinSscDeviation => m_ScpiChannel.MinSscDeviation;
        public IInstrumentParameter<double> Overshoot => m_ScpiChannel.Overshoot;
        public IInstrumentParameter<double> Delta200ns => m_ScpiChannel.Delta200ns;
        public IInstrumentParameter<double> Delta1000ns => m_ScpiChannel.Delta1000ns;
        public IInstrumentParameter<double> ModulatedClockCarrierFrequency => m_ScpiChannel.ModulatedClockCarrierFrequency;
        public IInstrumentParameter<double> ModulatedClockSscFrequency => m_ScpiChannel.ModulatedClockSscFrequency;
        
        // Custom SSC
        public IInstrumentParameter<int> ModulatedClockCustomSscSegmentCount => m_ScpiChannel.ModulatedClockCustomSscSegmentCount;
        public IInstrumentParameter<string> ModulatedClockCustomShapeFile1 => m_ScpiChannel.ModulatedClockCustomShapeFile1;
        public IInstrumentParameter<string> ModulatedClockCustomShapeFile2 => m_ScpiChannel.ModulatedClockCustomShapeFile2;
        public IInstrumentParameter<bool> ModulatedClockCustomPlayOnceFile1 => m_ScpiChannel.ModulatedClockCustomPlayOnceFile1;
        public IInstrumentParameter<bool> ModulatedClockCustomPlayOnceFile2 => m_ScpiChannel.ModulatedClockCustomPlayOnceFile2;


        // Debug
        public System.Action ForceEvent => m_ScpiChannel.ForceEvent;
    }
}
