/*
 * Represents one M8195A module and turns its channel names into channel objects. The M819xAModule
 * base constructor receives the names, and then an M8195AScpiModule is created for the same system
 * and identifier. MemoryConfiguration returns that SCPI module's parameter for the
 * configurable-memory view that out channels use. CreateChannels makes an M8195AOutChannel for
 * each DataOut name and a system channel for System, ignores clock, trigger and event names, and
 * throws on anything else.
 */
using TelbeRen.DormeDor.Graphical_User_Interface;
using System;
using System.Collections.Generic;

namespace TelbeRen.DormeDor.Instruments
{
    public class M8195AModule : M819xAModule, IM8000ConfigurableMemoryModule
    {
        public static string OfflineOptions = "M8195A,R12,R14,004,16G,SEQ,FSW,1A7,Z54";
        public static string OfflineIdentifiers = "ModuleID.System,ModuleID.DataOut1,ModuleID.DataOut2,ModuleID.DataOut3,ModuleID.DataOut4,ModuleID.ClkGen";

        /// <summary>
        /// Each read rebuilds the JSON and swaps every ModuleID text, including the Identifier
        /// field, for this module's Identifier.
        /// </summary>
        protected override string OfflineInformationDetails => @"{""Identifier"":""ModuleID"",""ProductNumber"":""M8195A"",""Connection"":""Offline"",""Options"":[""004"",""16G"",""FSW"",""SEQ""],""FriendlyName"":""M8195A 65 GSa/s Arbitrary Waveform Generator"",""SerialNumber"":""DE5250000004"",""VisaResource"":""TCPIP0::localhost::hislip78::INSTR"",""SoftwareVersion"":""4.0.0.0"",""Subcomponents"":[]}".Replace("ModuleID", Identifier);

        private readonly M8195AScpiModule m_ScpiModule;

        public override IInstrumentParameter<M8000MemoryConfigurationE> MemoryConfiguration
        {
            // M8195AOutChannel.CouplingModule reaches this parameter by casting the module to
            // IM8000ConfigurableMemoryModule.
            get { return m_ScpiModule.MemoryConfiguration; }
        }

        public M8195AModule(VFAgM8000 system, string identifier, IEnumerable<string> availableOptions, IEnumerable<string> channelIdentifiers)
            : base("M8195A", system, identifier, availableOptions, channelIdentifiers)
        {
            // Runs after the base constructor has set System and Identifier, which this call
            // reads.
            m_ScpiModule = new M8195AScpiModule(System, Identifier);
        }

        internal override IEnumerable<VFAgM8000Channel> CreateChannels(IEnumerable<string> channelIdentifiers)
        {

            var channels = new List<VFAgM8000Channel>();


            foreach (var channelIdentifierWithoutModuleIdentifier in channelIdentifiers)
            {
                // Example: module M4 and name DataOut1 give M4.DataOut1, which becomes the
                // channel's identifier.
                var channelIdentifier = Identifier + "." + channelIdentifierWithoutModuleIdentifier;
                // A prefix test, so every numbered DataOut name matches. System below needs an
                // exact match, so System3 reaches the throw.
                if (channelIdentifierWithoutModuleIdentifier.StartsWith("DataOut"))
                {
                    channels.Add(new M8195AOutChannel(this, channelIdentifier));
                }
                else if (channelIdentifierWithoutModuleIdentifier.StartsWith("ClkGen"))
                {
                    // ClkGen is listed in the offline identifiers, yet no channel object is
                    // created for it.
                    continue;
                }
                else if (channelIdentifierWithoutModuleIdentifier.StartsWith("TrigIn"))
                {
                    continue;
                }
                else if (channelIdentifierWithoutModuleIdentifier.StartsWith("EventIn"))
                {
                    continue;
                }
                else if (channelIdentifierWithoutModuleIdentifier.StartsWith("EventConfig"))
                {
                    continue;
                }
                else if (channelIdentifierWithoutModuleIdentifier.Equals("System"))
                {
                    channels.Add(new M819xASystemChannel(this, channelIdentifier));
                }
                else
                {
                    // An empty or unknown name throws and discards any channels built so far.
                    throw new Exception($"Unknown channel type '{channelIdentifier}'");
                }
            }
            return channels;
        }
    }
}
