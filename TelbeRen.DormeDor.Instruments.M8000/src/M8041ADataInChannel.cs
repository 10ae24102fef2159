/*
 * Adapts the generic data input channel to one analyzer model, serving the equalization,
 * comparator and CDR interfaces from a single SCPI channel object created in the constructor. The
 * number of equalization presets is probed on the instrument once and cached. The list of
 * available presets is derived from that number.
 */
using System.Linq;
using System.Collections.Generic;

using TelbeRen.DormeDor.Base;

namespace TelbeRen.DormeDor.Instruments
{
    internal class M8041ADataInChannel : M8000DataInChannel, IM8000CdrCustomizable, IM8000Cdr, IM8000InputEqualizationPresets, IM8000InputEqualization, IM8000Comparator, IM8000ComparatorSensitivity, IM8000ComparatorSquelchThreshold, IM8000ComparatorTerminated   
    {
        private readonly M8041AScpiChannel m_ScpiChannel;
        /// <summary>
        /// Supplies the base class's counter, alignment and capture commands from this same object.
        /// </summary>
        protected override IDataInScpiChannel ScpiChannel
        {
            get { return m_ScpiChannel; }
        }

        public IInputEqualizationPresetsScpiChannel InputEqualizationChannel
        {
            get { return m_ScpiChannel; }
        }

        public IComparatorScpiChannel ComparatorChannel
        {
            get { return m_ScpiChannel; }
        }

        public IComparatorSensitivityScpiChannel ComparatorSensitivityChannel
        {
            get { return m_ScpiChannel; }
        }

        public IComparatorSquelchThresholdScpiChannel ComparatorSquelchThresholdChannel
        {
            get { return m_ScpiChannel; }
        }

        public IComparatorTerminatedScpiChannel ComparatorTerminatedChannel
        {
            get { return m_ScpiChannel; }
        }

        public ICdrCustomizableScpiChannel CdrCustomizableScpiChannel
        {
            get { return m_ScpiChannel; }
        }

        public M8041ADataInChannel(M8000Module module, string identifier)
            : base(module, identifier)
        {
            m_ScpiChannel = new M8041AScpiChannel(System, identifier);
        }

        /// <summary>
        /// The data rate is ignored; the preset name is parsed into RegularInputEqualizationE and
        /// sent as its integer value.
        /// </summary>
        public void SetInputEqualization(string preset, double dataRate)
        {
            this.SetInputEqualizationPreset((int)preset.ParseEnum<RegularInputEqualizationE>());
        }

        /// <summary>
        /// Probes by setting EQN4 and then EQN10, keeping the highest preset the instrument
        /// accepts; a rejected preset throws and is skipped. The original preset is restored
        /// afterwards and the result is cached, so later calls send nothing. Without the
        /// equalization option the result is 0. When disconnected, it returns the EQN10 value
        /// without caching.
        /// </summary>
        public int GetNumberOfInputEqualizationPresets()
        {
            if (!Connected) { return (int)M8000InputEqualizationE.EQN10; }
            if (m_NumberOfInputEqualizationPresets > -1) { return m_NumberOfInputEqualizationPresets; }
            int numberOfPresets = 0;
            if (IsOptionInstalled(M8000OptionE.AnalyzerEqualization))
            {
                M8000InputEqualizationE currentPreset = this.GetInputEqualizationPreset();
                try
                {
                    this.SetInputEqualizationPreset((int)M8000InputEqualizationE.EQN4);
                    numberOfPresets = (int)M8000InputEqualizationE.EQN4;
                }
                catch { }
                try
                {
                    this.SetInputEqualizationPreset((int)M8000InputEqualizationE.EQN10);
                    numberOfPresets = (int)M8000InputEqualizationE.EQN10;
                }
                catch { }
                this.SetInputEqualizationPreset((int)currentPreset);
            }
            return m_NumberOfInputEqualizationPresets = numberOfPresets;
        }

        public List<string> GetAvailableInputEqualizationPresets(double dataRate)
        {
            return GetAvailableInputEqualizationPresets();
        }

        public List<string> GetAvailableInputEqualizationPresets()
        {

            return GetAvailableRegularInputEqualizationPresets().Select(x => x.ToString()).ToList();

        }

        private List<RegularInputEqualizationE> GetAvailableRegularInputEqualizationPresets()
        {
            List<RegularInputEqualizationE> presets = new List<RegularInputEqualizationE>();
            int count = GetNumberOfInputEqualizationPresets();
            // The loop includes count itself, so a count of 4 lists values 0 through 4, five
            // presets, and a count of 0 still lists value 0.
            for (int i = 0; i <= count; i++)
            {
                presets.Add((RegularInputEqualizationE)i);
            }
            return presets;
        }

        /// <summary>
        /// Returns OFF without querying when disconnected or when the equalization option is
        /// missing.
        /// </summary>
        private M8000InputEqualizationE GetInputEqualizationPreset()
        {
            if (!Connected)
                return M8000InputEqualizationE.OFF;
            if (!IsOptionInstalled(M8000OptionE.AnalyzerEqualization))
                return M8000InputEqualizationE.OFF;
            return m_ScpiChannel.InputEqualization.Get();
        }

        public void SetInputCdrState(bool enable)
        {
            m_ScpiChannel.CdrState.Set(enable);
        }
        public bool CanSetInputCdrSecondOrderPeaking { get { return true; } }

        public void SetInputCdrSecondOrderPeaking(double peaking)
        {
            m_ScpiChannel.CdrSecondOrderPeaking.Set(peaking);
        }

        /// <summary>
        /// Not supported on this channel; it always throws.
        /// </summary>
        public void SetInputCdrSecondOrderLoopSelection(M8000CdrLoopSelectionE loopSelection)
        {
            throw new System.NotSupportedException();
        }
    }
}
