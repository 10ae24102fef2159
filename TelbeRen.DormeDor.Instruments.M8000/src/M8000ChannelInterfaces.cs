/*
 * Declares what the M8000 channels and modules offer as interfaces, most of them one property that
 * hands out a SCPI wrapper group. Extension methods build behaviour on those properties, so every
 * implementing channel gets it without code of its own. They do nothing beyond forwarding, casting
 * or wrapping: a clock-loss check, a preset chosen by number, and the two sinusoidal interference
 * sources of a multitone channel. M8000AwgSinusoidalInterferenceSource wraps such a source by
 * pairing the channel with a source number.
 */
using System.Collections.Generic;

namespace TelbeRen.DormeDor.Instruments
{
    // What the M8000 channels and modules offer the instrument system driver. Only the members
    // the drivers call are declared.

    public interface IM8000SignalState
    {
        ISignalStateScpiChannel SignalStateScpiChannel { get; }
    }

    public interface IM8000InputEqualizationPresets
    {
        IInputEqualizationPresetsScpiChannel InputEqualizationChannel { get; }
    }

    public interface IM8000MultitoneSinusoidalInterferenceSource
    {
        IMultitoneSinusoidalInterferenceScpiChannel MultitoneSinusoidalInterferenceChannel { get; }
    }

    public interface IM8000ConfigurableMemoryModule
    {
        IInstrumentParameter<M8000MemoryConfigurationE> MemoryConfiguration { get; }
    }

    /// <summary>
    /// These interfaces declare no members, so implementing one gives callers nothing to call; a
    /// channel can only be told apart by a type test such as is or as.
    /// </summary>
    public interface IM8000InputSignalState { }
    public interface IM8000AmplifierOutChannel { }
    public interface IM8000DataOutChannel { }
    public interface IM8000CouplingChannel { }
    public interface IM8000RandomInterferenceSource { }
    public interface IM8000ModulatedClockAndInterferenceSource { }
    public interface IM8000JitterOutChannel { }
    public interface IM8000RSscJitterOutChannel { }
    public interface IM8000SRjOutChannel { }

    /// <summary>
    /// Getters and setters come in pairs per setting. Data rate and frequency also give their Min
    /// and Max, and SSC deviation can be set as one percentage or as separate up and down
    /// percentages.
    /// </summary>
    public interface IM8000ClkGenChannel
    {
        M8000ClockSourceE GetSource();
        void SetSource(M8000ClockSourceE source);
        double GetDataRate();
        double GetDataRateMin();
        double GetDataRateMax();
        void SetDataRate(double dataRate);
        double GetFrequency();
        double GetFrequencyMin();
        double GetFrequencyMax();
        void SetFrequency(double frequency);
        void SetRefClockFrequency(RefClkFrequencyE frequency);
        void SetClkMultRefClockFrequency(double frequency);
        void SetClkMultFrequencyDivider(double divider);
        void SetClkMultFrequencyMultiplier(int multiplier);
        void SetClkMultLoopBandwidth(M8000ClkMultLoopBandwidthE loopBandwidth);
        void DetectClkMultFrequency();
        bool GetSscState();
        void SetSscState(bool enable);
        void SetSscDeviation(double deviationPercent);
        void SetSscUpDownDeviation(double upDeviationPercent, double downDeviationPercent);
        void SetSscFrequency(double frequency);
        M8000SscTypeE GetSscType();
        void SetSscType(M8000SscTypeE sscType);
        M8000SscProfileE GetSscProfile();
        void SetSscProfile(M8000SscProfileE sscProfile);
        string GetSscArbitraryShape();
        void SetSscArbitraryShape(string sscShapeFilePath);
    }

    public interface IM8000Cdr
    {
        void SetInputCdrState(bool enable);
    }

    public interface IM8000CdrCustomizable
    {
        ICdrCustomizableScpiChannel CdrCustomizableScpiChannel { get; }
        bool CanSetInputCdrSecondOrderPeaking { get; }
        void SetInputCdrSecondOrderPeaking(double peaking);
        void SetInputCdrSecondOrderLoopSelection(M8000CdrLoopSelectionE loopSelection);
    }

    public interface IM8000InputEqualization
    {
        /// <summary>
        /// Presets are named by string here, unlike the numbered presets of
        /// IM8000InputEqualizationPresets; the setter takes a data rate, and the preset list has
        /// one overload with a data rate and one without.
        /// </summary>
        void SetInputEqualization(string preset, double dataRate);
        int GetNumberOfInputEqualizationPresets();
        List<string> GetAvailableInputEqualizationPresets(double dataRate);
        List<string> GetAvailableInputEqualizationPresets();
    }

    public interface IM8000Comparator
    {
        IComparatorScpiChannel ComparatorChannel { get; }
    }

    public interface IM8000ComparatorSensitivity
    {
        IComparatorSensitivityScpiChannel ComparatorSensitivityChannel { get; }
    }

    public interface IM8000ComparatorSquelchThreshold
    {
        IComparatorSquelchThresholdScpiChannel ComparatorSquelchThresholdChannel { get; }
    }

    public interface IM8000ComparatorTerminated
    {
        IComparatorTerminatedScpiChannel ComparatorTerminatedChannel { get; }
    }

    public static class IM8000SignalStateExtensionMethods
    {
        /// <summary>
        /// Keeps no state: every call asks the channel's signal-state wrapper again through
        /// HasClockLoss.
        /// </summary>
        public static bool IsClockLoss(this IM8000SignalState channel)
        {
            return channel.SignalStateScpiChannel.HasClockLoss();
        }
    }

    public static class IM8000InputEqualizationPresetsExtensionMethods
    {
        /// <summary>
        /// Sets the preset by its number (0 is OFF); a preset the instrument lacks makes it throw.
        /// </summary>
        public static void SetInputEqualizationPreset(this IM8000InputEqualizationPresets channel, int preset)
        {
            // Enum members count from 0 in declaration order, so preset 3 casts to EQN3. The cast
            // itself checks no range, so 11 reaches Set as an unnamed value.
            channel.InputEqualizationChannel.InputEqualization.Set((M8000InputEqualizationE)preset);
        }
    }

    public static class IM8000MultitoneSinusoidalInterferenceSourceExtensionMethods
    {
        /// <summary>
        /// Each call builds a new wrapper around the same multitone channel with source number 1.
        /// The wrapper keeps no setting values of its own, so two wrappers for the same source ask
        /// the channel for the same parameters.
        /// </summary>
        public static M8000AwgSinusoidalInterferenceSource GenerateSinusoidalInterferenceSource1(this IM8000MultitoneSinusoidalInterferenceSource channel)
        {
            return new M8000AwgSinusoidalInterferenceSource(channel.MultitoneSinusoidalInterferenceChannel, 1);
        }

        /// <summary>
        /// Same as source 1, with source number 2; no other source numbers are offered here.
        /// </summary>
        public static M8000AwgSinusoidalInterferenceSource GenerateSinusoidalInterferenceSource2(this IM8000MultitoneSinusoidalInterferenceSource channel)
        {
            return new M8000AwgSinusoidalInterferenceSource(channel.MultitoneSinusoidalInterferenceChannel, 2);
        }
    }

    /// <summary>
    /// One source of an AWG channel's multitone sinusoidal interference.
    /// </summary>
    public class M8000AwgSinusoidalInterferenceSource
    {
        /// <summary>
        /// Both fields are fixed at construction; the source number goes unchanged into every
        /// ...For call below.
        /// </summary>
        private readonly IMultitoneSinusoidalInterferenceScpiChannel m_Channel;
        private readonly int m_Source;

        public M8000AwgSinusoidalInterferenceSource(IMultitoneSinusoidalInterferenceScpiChannel channel, int source)
        {
            m_Channel = channel;
            m_Source = source;
        }

        /// <summary>
        /// Each read asks the channel again for the parameter of this source; only Amplitude comes
        /// with a range.
        /// </summary>
        public IInstrumentParameter<bool> State => m_Channel.SinusoidalInterferenceStateFor(m_Source);
        public IInstrumentParameterWithRange<double> Amplitude => m_Channel.SinusoidalInterferenceAmplitudeFor(m_Source);
        public IInstrumentParameter<double> Frequency => m_Channel.SinusoidalInterferenceFrequencyFor(m_Source);
    }
}
