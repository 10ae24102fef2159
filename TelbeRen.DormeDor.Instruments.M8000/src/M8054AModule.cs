/*
 * Represents one M8054A module and turns the channel names it is given into channel objects. The
 * M819xAModule base constructor receives the names first, and then this constructor builds an
 * M8054AScpiModule for the same system and identifier. MemoryConfiguration hands out that SCPI
 * module's parameter, which is how the IM8000ConfigurableMemoryModule view is met. CreateChannels
 * makes an out channel per DataOut name and an M819xASystemChannel for System, skips clock,
 * trigger and event names, and rejects anything else.
 */
using TelbeRen.DormeDor.Graphical_User_Interface;
using System;
using System.Collections.Generic;

namespace TelbeRen.DormeDor.Instruments
{
    public class M8054AModule : M819xAModule, IM8000ConfigurableMemoryModule
    {
        public static string OfflineOptions = "M8054A,004";
        public static string OfflineIdentifiers = "ModuleID.System,ModuleID.DataOut1,ModuleID.DataOut2,ModuleID.DataOut3,ModuleID.DataOut4,";

        /// <summary>
        /// Every occurrence of the text ModuleID, including the Identifier field's value, is
        /// replaced by this module's Identifier, and the string is rebuilt on each read.
        /// </summary>
        protected override string OfflineInformationDetails => @"{""Identifier"":""ModuleID"",""ProductNumber"":""M8054A"",""Connection"":""Online"",""Options"":[""004""],""FriendlyName"":""M8054A Interference Source"",""SerialNumber"":""MY59700118"",""VisaResource"":""TCPIP0::localhost::hislip1::INSTR"",""SoftwareVersion"":""1.0.5.0"",""Subcomponents"":[]}".Replace("ModuleID", Identifier);

        private readonly M8054AScpiModule m_ScpiModule;

        public override IInstrumentParameter<M8000MemoryConfigurationE> MemoryConfiguration
        {
            get { return m_ScpiModule.MemoryConfiguration; }
        }

        public M8054AModule(VFAgM8000 system, string identifier, IEnumerable<string> availableOptions, IEnumerable<string> channelIdentifiers)
            : base("M8054A", system, identifier, availableOptions, channelIdentifiers)
        {
            // Reads the System and Identifier properties, which the base constructor has already
            // set before this body runs.
            m_ScpiModule = new M8054AScpiModule(System, Identifier);
        }

        internal override IEnumerable<VFAgM8000Channel> CreateChannels(IEnumerable<string> channelIdentifiers)
        {
            var channels = new List<VFAgM8000Channel>();

            foreach (var channelIdentifierWithoutModuleIdentifier in channelIdentifiers)
            {
                // Example: module M2 with the name DataOut3 gives M2.DataOut3, and that full name
                // is what the channel object receives.
                var channelIdentifier = Identifier + "." + channelIdentifierWithoutModuleIdentifier;
                // Prefix matching lets DataOut1 through DataOut4 each become an out channel, while
                // System below must match exactly, so a name such as System2 reaches the throw.
                if (channelIdentifierWithoutModuleIdentifier.StartsWith("DataOut"))
                {
                    channels.Add(new M8054AOutChannel(this, channelIdentifier));
                }
                else if (channelIdentifierWithoutModuleIdentifier.StartsWith("ClkGen"))
                {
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
                    // An empty or unrecognised name, Simulation included, aborts the whole loop,
                    // and channels made earlier are not returned.
                    throw new Exception($"Unknown channel type '{channelIdentifier}'");
                }
            }
            return channels;
        }
    }
}
