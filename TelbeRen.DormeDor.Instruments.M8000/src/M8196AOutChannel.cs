/*
 * Exposes one M8196A data output through the channel interfaces used elsewhere in the program. A
 * single M8196AScpiChannel, built for the full channel identifier, backs the signal-state,
 * amplifier, coupling and interference properties, and each property forwards to it on every read.
 * Module supplies the owning module for the coupling and AWG views. The two sinusoidal
 * interference sources are generated by extension methods that receive this channel.
 */
using TelbeRen.DormeDor.Graphical_User_Interface;

namespace TelbeRen.DormeDor.Instruments
{
    public class M8196AOutChannel : VFAgM8000Channel, IM8000SignalState, IM8000AmplifierOutChannel, IM8000DataOutChannel, IM8000MultitoneSinusoidalInterferenceSource, IM8000CouplingChannel, IM8000RandomInterferenceSource
    {
        private readonly M8196AScpiChannel m_ScpiChannel;

        public ISignalStateScpiChannel SignalStateScpiChannel => m_ScpiChannel;

        public IAmplifierScpiChannel AmplifierChannel => m_ScpiChannel;

        public IMultitoneSinusoidalInterferenceScpiChannel MultitoneSinusoidalInterferenceChannel => m_ScpiChannel;

        /// <summary>
        /// A direct cast that throws InvalidCastException if the owning module does not implement
        /// IM8000ConfigurableMemoryModule.
        /// </summary>
        public IM8000ConfigurableMemoryModule CouplingModule => (IM8000ConfigurableMemoryModule)Module;

        /// <summary>
        /// Throws InvalidCastException when the module is not an M819xAModule, since the
        /// constructor takes any M8000Module.
        /// </summary>
        public M819xAModule AwgModule => (M819xAModule)Module;

        public M8196AOutChannel(M8000Module module, string identifier) 
            : base(module, identifier)
        {
            // Uses the identifier argument, which M8196AModule passes as the full
            // module-dot-channel name.
            m_ScpiChannel = new M8196AScpiChannel(System, identifier);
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
        /// Evaluated afresh on every read by calling the extension method with this channel, and
        /// source 2 works the same way.
        /// </summary>
        public M8000AwgSinusoidalInterferenceSource SinusoidalInterferenceSource1 => IM8000MultitoneSinusoidalInterferenceSourceExtensionMethods.GenerateSinusoidalInterferenceSource1(this);
        public M8000AwgSinusoidalInterferenceSource SinusoidalInterferenceSource2 => IM8000MultitoneSinusoidalInterferenceSourceExtensionMethods.GenerateSinusoidalInterferenceSource2(this);
    }
}
