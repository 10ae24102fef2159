/*
 * Represents one M8194A module and builds its channel objects from the names it is given. After
 * the M819xAModule base constructor has run with those names, an M8194AScpiModule is created for
 * the same system and identifier. MemoryConfiguration returns that SCPI module's parameter, and
 * the out channels reach it through their coupling view. CreateChannels creates out channels for
 * DataOut names and a system channel for System, skips ClkGen, trigger and event names, and throws
 * on anything else.
 */
using TelbeRen.DormeDor.Graphical_User_Interface;
using System;
using System.Collections.Generic;

namespace TelbeRen.DormeDor.Instruments
{
    public class M8194AModule : M819xAModule, IM8000ConfigurableMemoryModule
    {
        public static string OfflineOptions = "M8194A,004,0G6";
        public static string OfflineIdentifiers = "ModuleID.System,ModuleID.DataOut1,ModuleID.DataOut2,ModuleID.DataOut3,ModuleID.DataOut4,ModuleID.ClkGen";

        /// <summary>
        /// Replaces every ModuleID text, including the Identifier value, with this module's
        /// Identifier, and does so again on each read.
        /// </summary>
        protected override string OfflineInformationDetails => @"{""Identifier"":""ModuleID"",""ProductNumber"":""M8194A"",""Connection"":""Offline"",""Options"":[""004"",""16G"",""FSW"",""SEQ""],""FriendlyName"":""M8194A 65 GSa/s Arbitrary Waveform Generator"",""SerialNumber"":""DE5250000004"",""VisaResource"":""TCPIP0::localhost::hislip78::INSTR"",""SoftwareVersion"":""4.0.0.0"",""Subcomponents"":[]}".Replace("ModuleID", Identifier);

        private readonly M8194AScpiModule m_ScpiModule;

        public override IInstrumentParameter<M8000MemoryConfigurationE> MemoryConfiguration
        {
            // The same parameter object that M8194AOutChannel reaches through its CouplingModule
            // cast to IM8000ConfigurableMemoryModule.
            get { return m_ScpiModule.MemoryConfiguration; }
        }

        public M8194AModule(VFAgM8000 system, string identifier, IEnumerable<string> availableOptions, IEnumerable<string> channelIdentifiers)
            : base("M8194A", system, identifier, availableOptions, channelIdentifiers)
        {
            // Depends on System and Identifier, which the base constructor has set by the time
            // this body runs.
            m_ScpiModule = new M8194AScpiModule(System, Identifier);
        }

        internal override IEnumerable<VFAgM8000Channel> CreateChannels(IEnumerable<string> channelIdentifiers)
        {
            var channels = new List<VFAgM8000Channel>();


            foreach (var channelIdentifierWithoutModuleIdentifier in channelIdentifiers)
            {
                // Example: module M3 and name DataOut2 give M3.DataOut2, which is passed to the
                // channel constructor.
                var channelIdentifier = Identifier + "." + channelIdentifierWithoutModuleIdentifier;
                // DataOut1 to DataOut4 all pass this prefix test. Only System below is matched
                // exactly, so a name such as System1 reaches the throw.
                if (channelIdentifierWithoutModuleIdentifier.StartsWith("DataOut"))
                {
                    channels.Add(new M8194AOutChannel(this, channelIdentifier));
                }
                else if (channelIdentifierWithoutModuleIdentifier.StartsWith("ClkGen"))
                {
                    // ClkGen appears among the offline identifiers, but it gets no channel object
                    // here.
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
                    // One unrecognised or empty name aborts the loop, and the channels already
                    // built are not returned.
                    throw new Exception($"Unknown channel type '{channelIdentifier}'");
                }
            }
            return channels;
        }
    }
}
