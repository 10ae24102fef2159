/*
 * Exposes one M8054A data output through the channel interfaces used elsewhere in the program. A
 * single M8054AScpiChannel, created for the channel's full identifier, backs the signal-state,
 * amplifier, coupling and interference properties, and each property forwards to it on every read.
 * The coupling and AWG views reach the owning module through Module. The two sinusoidal
 * interference sources come from extension methods that are given this channel.
 */
using TelbeRen.DormeDor.Graphical_User_Interface;

namespace TelbeRen.DormeDor.Instruments
{
    public class M8054AOutChannel : VFAgM8000Channel, IM8000SignalState, IM8000AmplifierOutChannel, IM8000DataOutChannel, IM8000MultitoneSinusoidalInterferenceSource, IM8000CouplingChannel, IM8000RandomInterferenceSource
    {
        private readonly M8054AScpiChannel m_ScpiChannel;

        public ISignalStateScpiChannel SignalStateScpiChannel => m_ScpiChannel;

        public IAmplifierScpiChannel AmplifierChannel => m_ScpiChannel;

        public IMultitoneSinusoidalInterferenceScpiChannel MultitoneSinusoidalInterferenceChannel => m_ScpiChannel;

        /// <summary>
        /// Uses as, so a module that does not implement IM8000ConfigurableMemoryModule yields null
        /// here rather than an exception.
        /// </summary>
        public IM8000ConfigurableMemoryModule CouplingModule => Module as IM8000ConfigurableMemoryModule;

        /// <summary>
        /// A direct cast that throws InvalidCastException when the owning module is not an
        /// M819xAModule; the constructor accepts any M8000Module.
        /// </summary>
        public M819xAModule AwgModule => (M819xAModule)Module;

        public M8054AOutChannel(M8000Module module, string identifier) 
            : base(module, identifier)
        {
            // Built from the identifier argument, which M8054AModule passes as the full
            // module-dot-channel name, not the bare DataOut suffix.
            m_ScpiChannel = new M8054AScpiChannel(System, identifier);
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
        /// Nothing is cached: every read calls the extension method again with this channel, and
        /// the same holds for source 2.
        /// </summary>
        public M8000AwgSinusoidalInterferenceSource SinusoidalInterferenceSource1 => IM8000MultitoneSinusoidalInterferenceSourceExtensionMethods.GenerateSinusoidalInterferenceSource1(this);
        public M8000AwgSinusoidalInterferenceSource SinusoidalInterferenceSource2 => IM8000MultitoneSinusoidalInterferenceSourceExtensionMethods.GenerateSinusoidalInterferenceSource2(this);
    }
}
