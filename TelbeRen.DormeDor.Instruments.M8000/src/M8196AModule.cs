/*
 * Represents one M8196A module and builds its channel objects from the given names. After the
 * M819xAModule base constructor has run with those names, an M8196AScpiModule is created for the
 * same system and identifier. MemoryConfiguration exposes that SCPI module's parameter, which the
 * out channels reach through their coupling view. CreateChannels turns DataOut names into out
 * channels and System into a system channel, skips ClkGen, trigger and event names, and throws on
 * anything else.
 */
using TelbeRen.DormeDor.Graphical_User_Interface;
using System;
using System.Collections.Generic;

namespace TelbeRen.DormeDor.Instruments
{
    public class M8196AModule : M819xAModule, IM8000ConfigurableMemoryModule
    {
        public static string OfflineOptions = "M8196A,004,0G6,0S1,0S2,0S3,0S4,U14";
        public static string OfflineIdentifiers = "ModuleID.System,ModuleID.DataOut1,ModuleID.DataOut2,ModuleID.DataOut3,ModuleID.DataOut4,ModuleID.ClkGen";

        /// <summary>
        /// Rebuilt on every read, with each ModuleID text, the Identifier value included, replaced
        /// by this module's Identifier.
        /// </summary>
        protected override string OfflineInformationDetails => @"{""Identifier"":""ModuleID"",""ProductNumber"":""M8196A"",""Connection"":""Offline"",""Options"":[""004"",""16G"",""FSW"",""SEQ""],""FriendlyName"":""M8196A 65 GSa/s Arbitrary Waveform Generator"",""SerialNumber"":""DE5250000004"",""VisaResource"":""TCPIP0::localhost::hislip78::INSTR"",""SoftwareVersion"":""4.0.0.0"",""Subcomponents"":[]}".Replace("ModuleID", Identifier);

        private readonly M8196AScpiModule m_ScpiModule;

        public override IInstrumentParameter<M8000MemoryConfigurationE> MemoryConfiguration
        {
            // The same object M8196AOutChannel obtains by casting its module to
            // IM8000ConfigurableMemoryModule.
            get { return m_ScpiModule.MemoryConfiguration; }
        }

        public M8196AModule(VFAgM8000 system, string identifier, IEnumerable<string> availableOptions, IEnumerable<string> channelIdentifiers)
            : base("M8196A", system, identifier, availableOptions, channelIdentifiers)
        {
            // Reads System and Identifier, which the base constructor has already set by the time
            // this body runs.
            m_ScpiModule = new M8196AScpiModule(System, Identifier);
        }

        internal override IEnumerable<VFAgM8000Channel> CreateChannels(IEnumerable<string> channelIdentifiers)
        {
            var channels = new List<VFAgM8000Channel>();


            foreach (var channelIdentifierWithoutModuleIdentifier in channelIdentifiers)
            {
                // Example: module M5 with the name DataOut4 gives M5.DataOut4, which the channel
                // stores.
                var channelIdentifier = Identifier + "." + channelIdentifierWithoutModuleIdentifier;
                // Every numbered DataOut name passes this prefix test. System below must match
                // exactly, so System4 ends in the throw.
                if (channelIdentifierWithoutModuleIdentifier.StartsWith("DataOut"))
                {
                    channels.Add(new M8196AOutChannel(this, channelIdentifier));
                }
                else if (channelIdentifierWithoutModuleIdentifier.StartsWith("ClkGen"))
                {
                    // ClkGen is among the offline identifiers but produces no channel object.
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
                    // An empty or unknown name stops the loop with an exception, and the channels
                    // made so far are not returned.
                    throw new Exception($"Unknown channel type '{channelIdentifier}'");
                }
            }
            return channels;
        }
    }
}
