/*
 * Models an M8062A module whose channels only count while the system reports it multiplexed with a
 * data module. CreateChannels maps each channel name to a channel object, or skips or rejects it.
 * GetActiveChannels returns this module's channels only while the mux is enabled, and links each
 * M8062AClkGenChannel to the ClkGen channel of the paired data module. EnableMux, GetMuxStatus and
 * the helpers built on them change and read the mux mode through the M8062AScpiModule, or through
 * a kept in-memory status while the system is disconnected. IsOptionInstalled answers feature
 * queries from the option codes.
 */
using TelbeRen.DormeDor.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelbeRen.DormeDor.Instruments
{
    public class M8062AModule : M8000Module
    {
        public static string OfflineOptions = "M8062A,G32,C32,0A3,0A4,0G4,0G5,0G6,UED,UA3,UA4,UG4,UG5,UG6,0S1,0S2,0S3,0S4,U14";
        public static string OfflineIdentifiers = "ModuleID.ClkGen,ModuleID.DataIn,ModuleID.DataOut,ModuleID.ClnClkOut,ModuleID.MuxMode,ModuleID.ElectIdleIn,ModuleID.DataIn1,ModuleID.DataIn2,ModuleID.ClkOut";

        /// <summary>
        /// Each read rebuilds the JSON and replaces every ModuleID text with this module's
        /// Identifier.
        /// </summary>
        protected override string OfflineInformationDetails => @"{""Identifier"":""ModuleID"",""ProductNumber"":""M8062A"",""Connection"":""Offline"",""Options"":[""G32"",""C32"",""0A3"",""0A4"",""0G4"",""0G5"",""UED"",""UA3"",""UA4"",""UG4"",""UG5"",""0G6"",""0S1"",""0S2"",""0S3"",""0S4"",""U14""],""FriendlyName"":""M8062A 32Gb/s BERT Front End"",""SerialNumber"":""DE5250000006"",""VisaResource"":""OFFLINE::214::INSTR"",""SoftwareVersion"":""7.5.700.8"",""Subcomponents"":[]}".Replace("ModuleID", Identifier);

        /// <summary>
        /// Supplies the MuxMode parameter written by EnableMux and the MuxState parameter parsed by
        /// GetMuxStatus.
        /// </summary>
        private readonly M8062AScpiModule m_ScpiModule;

        /// <summary>
        /// Status returned while System.Connected is false. It starts as NONe with data location
        /// M1, and EnableMux updates its Mode each time it changes the mode.
        /// </summary>
        private M8000MuxStatus m_OfflineMuxState = new M8000MuxStatus
        {
            Mode = M8000MuxModeE.NONe,
            DataLocation = "M1",
            VisaResource = ""
        };

        public M8062AModule(VFAgM8000 system, string identifier, IEnumerable<string> availableOptions, IEnumerable<string> channelIdentifiers)
            : base("M8062A", system, identifier, availableOptions, channelIdentifiers)
        {
            m_ScpiModule = new M8062AScpiModule(System, Identifier);
        }

        internal override IEnumerable<VFAgM8000Channel> CreateChannels(IEnumerable<string> channelIdentifiers)
        {
            var channels = new List<VFAgM8000Channel>();

            foreach (var channelIdentifierWithoutModuleIdentifier in channelIdentifiers)
            {
                var channelIdentifier = Identifier + "." + channelIdentifierWithoutModuleIdentifier;
                // Order matters: the exact DataIn test runs before the DataIn prefix test, so
                // DataIn yields a channel while DataIn1 and DataIn2 are skipped. Example: the
                // names ClkGen, DataIn, DataIn1 and MuxMode give two channels, an
                // M8062AClkGenChannel and an M8062ADataInChannel.
                if (channelIdentifierWithoutModuleIdentifier.Equals("DataOut"))
                {
                    channels.Add(new M8062ADataOutChannel(this, channelIdentifier));
                }
                else if (channelIdentifierWithoutModuleIdentifier.Equals("DataIn"))
                {
                    channels.Add(new M8062ADataInChannel(this, channelIdentifier));
                }
                else if (channelIdentifierWithoutModuleIdentifier.StartsWith("DataIn"))
                {
                    // Channels only valid in combination with other modules. Not handle them if created on their own. 
                    continue;
                }
                else if (channelIdentifierWithoutModuleIdentifier.Equals("ClkGen"))
                {
                    channels.Add(new M8062AClkGenChannel(this, channelIdentifier));
                }
                else if (channelIdentifierWithoutModuleIdentifier.Equals("ClnClkOut"))
                {
                    channels.Add(new VFAgM8000ClnClkOutChannelMux(this, channelIdentifier));
                }
                else if (channelIdentifierWithoutModuleIdentifier.Equals("ElectIdleIn"))
                {
                    continue;
                }
                else if (channelIdentifierWithoutModuleIdentifier.Equals("Simulation"))
                {
                    channels.Add(new VFAgM8000SimulationChannel(this, channelIdentifier));
                }
                else if (channelIdentifierWithoutModuleIdentifier.Equals("MuxMode") ||
                         channelIdentifierWithoutModuleIdentifier.Equals("ClkOut"))
                {
                    // Channels only valid in combination with other modules. Not handle them if created on their own.
                    continue;
                }
                else if (channelIdentifierWithoutModuleIdentifier.Equals("System") ||
                         channelIdentifierWithoutModuleIdentifier.Equals("RefClkOut") ||
                         channelIdentifierWithoutModuleIdentifier.Equals("TrigOut") ||
                         channelIdentifierWithoutModuleIdentifier.StartsWith("SysOut") ||    // M9330A
                         channelIdentifierWithoutModuleIdentifier.StartsWith("CtrlOut") ||   // M9330A
                         channelIdentifierWithoutModuleIdentifier.StartsWith("SysIn") ||     // M9330A
                         channelIdentifierWithoutModuleIdentifier.StartsWith("CtrlIn"))      // M9330A
                {
                    // Names that belong to other module types fail here with a message naming
                    // M8062A, which keeps them apart from the unknown-name error below.
                    throw new Exception($"Channel type '{channelIdentifier}' is not supported by module type 'M8062A'");
                }
                else
                {
                    // Anything not matched above, an empty name included, aborts channel creation.
                    throw new Exception($"Unknown channel type '{channelIdentifier}'");
                }
            }

            return channels;
        }

        internal override IEnumerable<VFAgM8000Channel> GetActiveChannels(List<VFAgM8000Channel> allChannels)
        {
            var activeChannels = new List<VFAgM8000Channel>();

            // Only add channels is mux is enabled
            if (!System.IsMuxModuleEnabled(Identifier))
            {
                // While the mux is off, none of this module's channels are active, even though
                // they are present in allChannels.
                return activeChannels;
            }

            // Loop over all channels to find channels in this module
            foreach (VFAgM8000Channel channel in allChannels)
            {
                // Matches on the full identifier, which CreateChannels formed as Identifier, a dot
                // and the channel name.
                if (channel.Identifier.StartsWith(Identifier))
                {
                    // For clock rate to sim PG
                    if (channel is M8062AClkGenChannel clkGenChannel)
                    {
                        // Writes the link into the channel object itself, so it is refreshed on
                        // every call; it becomes null if no matching ClkGen channel exists.
                        clkGenChannel.DataModuleClkGenChannel = GetDataModuleClkGenChannel(allChannels);
                    }
                    activeChannels.Add(channel);
                }
            }

            return activeChannels;
        }

        private M8041AClkGenChannel GetDataModuleClkGenChannel(List<VFAgM8000Channel> allChannels)
        {
            // Example: if the system names M1 as the data module for this mux, the search looks
            // for M1.ClkGen.
            var dmIdentifier = System.GetDataModuleForEnabledMuxIdentifier(Identifier) + ".ClkGen";
            M8041AClkGenChannel clkGenChannel = null;
            foreach (VFAgM8000Channel channel in allChannels)
            {
                // The scan does not stop at a match, so when several channels share the identifier
                // the last one wins, and no match leaves null.
                if (channel.Identifier == dmIdentifier)
                {
                    // A channel with that identifier that is not an M8041AClkGenChannel makes this
                    // cast throw InvalidCastException.
                    clkGenChannel = (M8041AClkGenChannel)channel;
                }
            }

            return clkGenChannel;
        }

        public void EnableMux(bool enable)
        {
            // true maps to BOTH and false to NONe, so no other mode can be set through this
            // method.
            var muxMode = enable ? M8000MuxModeE.BOTH : M8000MuxModeE.NONe;
            // When connected this queries the instrument. A current mode other than BOTH or NONe
            // counts as different, so the change goes ahead.
            if (GetMuxStatus().Mode == muxMode)
            {
                return; // Already in proper state - return
            }

            // Updated first, whether connected or not, so the status reported while disconnected
            // follows the requested mode.
            m_OfflineMuxState.Mode = muxMode;

            // Groups are deleted before the new mode is written, and only when the mode actually
            // changes.
            System.DeleteAllGroups();
            m_ScpiModule.MuxMode.Set(muxMode);
        }

        public M8000MuxStatus GetMuxStatus()
        {
            if (!System.Connected)
            {
                // Returns the stored object itself, so a caller that edits its fields also changes
                // the disconnected status.
                return m_OfflineMuxState;
            }

            var muxStatus = new M8000MuxStatus
            {
                Mode = M8000MuxModeE.NONe,
                DataLocation = "",
                VisaResource = ""
            };

            // Splitting on commas and double quotes, with empty entries dropped, turns the reply
            // BOTH,"M1","" into BOTH and M1. An empty reply leaves no parts, and parts[0] then
            // throws.
            var parts = m_ScpiModule.MuxState.Get().Split(new char[] { ',', '"' }, StringSplitOptions.RemoveEmptyEntries);
            muxStatus.Mode = parts[0].ParseScpiStringToEnum<M8000MuxModeE>();
            // Fields missing from the reply keep the empty strings set above.
            if (parts.Length > 1)
            {
                muxStatus.DataLocation = parts[1];
            }
            if (parts.Length > 2)
            {
                muxStatus.VisaResource = parts[2];
            }

            return muxStatus;
        }

        public bool IsMuxEnabled()
        {
            // Any mode other than NONe counts as enabled, not only BOTH.
            return GetMuxStatus().Mode != M8000MuxModeE.NONe;
        }

        public string GetCorrespondingM8041AModuleIdentifier()
        {
            // When connected, this check and the return below query the mux state twice.
            if (!IsMuxEnabled())
            {
                // An empty string means no paired data module.
                return "";
            }
            return GetMuxStatus().DataLocation;
        }

        public override bool IsOptionInstalled(M8000OptionE option)
        {
            // DEM or CAL among the options makes every option report installed, including those
            // outside the switch.
            if (AvailableOptions.Contains("DEM") || AvailableOptions.Contains("CAL"))
            {
                return true;
            }

            switch (option)
            {
                case M8000OptionE.Generator32G:
                    return AvailableOptions.Contains("G32");
                // The 8G and 16G generator and analyzer rates all depend on C32 alone. Example:
                // with only G32 and C32, Generator32G and Analyzer16G are true while Analyzer32G
                // is false.
                case M8000OptionE.Generator8G:
                case M8000OptionE.Generator16G:
                case M8000OptionE.Analyzer8G:
                case M8000OptionE.Analyzer16G:
                    return AvailableOptions.Contains("C32");
                case M8000OptionE.Analyzer32G:
                    return AvailableOptions.Contains("UED");
                case M8000OptionE.AnalyzerEqualization:
                    // Each feature accepts either its 0-prefixed or its U-prefixed code, here 0A3
                    // or UA3.
                    return AvailableOptions.Contains("0A3") || AvailableOptions.Contains("UA3");
                case M8000OptionE.ClockRecovery:
                    return AvailableOptions.Contains("0A4") || AvailableOptions.Contains("UA4");
                case M8000OptionE.MultiTapDeEmphasis:
                    return AvailableOptions.Contains("0G4") || AvailableOptions.Contains("UG4");
                case M8000OptionE.AdjustableIsi:
                    return AvailableOptions.Contains("0G5") || AvailableOptions.Contains("UG5");
                default:
                    // Every other M8000OptionE value reports false unless DEM or CAL is present.
                    return false;
            }
        }
    }
}
