using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// One module of the M8000 system, holding the channels it creates from the identifiers the
    /// instrument (or the module class's offline data) lists for it.
    /// </summary>
    public abstract class M8000Module
    {
        private readonly List<VFAgM8000Channel> m_Channels;

        protected M8000Module(string productNumber, VFAgM8000 system, string identifier, IEnumerable<string> availableOptions, IEnumerable<string> channelIdentifiers)
        {
            ProductNumber = productNumber;
            System = system;
            Identifier = identifier;
            AvailableOptions = availableOptions.ToList();
            m_Channels = CreateChannels(channelIdentifiers).ToList();
        }

        public string ProductNumber { get; }

        public VFAgM8000 System { get; }

        public string Identifier { get; }

        public IReadOnlyList<string> AvailableOptions { get; }

        public IReadOnlyList<VFAgM8000Channel> Channels
        {
            get { return m_Channels; }
        }

        /// <summary>
        /// Whether a sequence bound to this module restarts on a plain restart command.
        /// </summary>
        public virtual bool BoundSequenceCanBeRestarted
        {
            get { return true; }
        }

        /// <summary>
        /// The record that the instrument answers about the module (identifier, product number,
        /// options, friendly name, serial number, ...), taken from OfflineInformationDetails offline.
        /// </summary>
        public JObject InformationDetails
        {
            get { return JObject.Parse(System.Connected ? System.Read(ScpiValue.Command(VFAgM8000.ModuleDetailsQuery, Identifier)) : OfflineInformationDetails); }
        }

        protected abstract string OfflineInformationDetails { get; }

        /// <param name="channelIdentifiers">channel names without the module identifier</param>
        internal abstract IEnumerable<VFAgM8000Channel> CreateChannels(IEnumerable<string> channelIdentifiers);

        internal virtual IEnumerable<VFAgM8000Channel> GetActiveChannels(List<VFAgM8000Channel> allChannels)
        {
            return allChannels.Where(c => c.Module == this);
        }

        /// <summary>
        /// A feature counts as installed with its factory option (0xx) or its upgrade (Uxx).
        /// </summary>
        public virtual bool IsOptionInstalled(M8000OptionE option)
        {
            switch (option)
            {
                case M8000OptionE.AnalyzerEqualization:
                    return HasFeature("A3");
                case M8000OptionE.ClockRecovery:
                    return HasFeature("A4");
                case M8000OptionE.MultiTapDeEmphasis:
                    return HasFeature("G4");
                case M8000OptionE.AdjustableIsi:
                    return HasFeature("G5");
                default:
                    return false;
            }
        }

        private bool HasFeature(string feature)
        {
            return AvailableOptions.Contains("0" + feature) || AvailableOptions.Contains("U" + feature);
        }
    }

    /// <summary>
    /// An arbitrary waveform generator module, whose memory is configurable.
    /// </summary>
    public abstract class M819xAModule : M8000Module
    {
        protected M819xAModule(string productNumber, VFAgM8000 system, string identifier, IEnumerable<string> availableOptions, IEnumerable<string> channelIdentifiers)
            : base(productNumber, system, identifier, availableOptions, channelIdentifiers)
        {
        }

        public abstract IInstrumentParameter<M8000MemoryConfigurationE> MemoryConfiguration { get; }
    }
}
