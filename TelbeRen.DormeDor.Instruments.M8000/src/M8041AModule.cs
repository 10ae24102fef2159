/*
 * Describes one M8041A module to the instrument system and turns its listed channel names into
 * channel objects. When VFAgM8000 builds modules offline, it reads OfflineOptions and
 * OfflineIdentifiers by reflection. It then calls the constructor with the options that follow the
 * product number and with channel names stripped of their module prefix. CreateChannels puts the
 * prefix back and picks a channel class for each name.
 */
using System;
using System.Collections.Generic;

namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// BERT module: clock generator, analyzer inputs and clock outputs. Its data outputs, trigger
    /// and system channels have no channel class here and are skipped.
    /// </summary>
    public class M8041AModule : M8000Module
    {
        /// <summary>
        /// VFAgM8000 reads this field by its name through reflection, so the name must stay. The
        /// first item is the product number that AddModule switches on; the rest become the
        /// installed options.
        /// </summary>
        public static string OfflineOptions = "M8041A,G16,0A3,0A4,0G4,0G5";
        /// <summary>
        /// Offline, "ModuleID" becomes M1, M2, ... by module position, and AddModule cuts "M1." off
        /// again. The first module's CreateChannels therefore gets System, ClkGen, DataOut1,
        /// DataIn1 and ClkOut.
        /// </summary>
        public static string OfflineIdentifiers = "ModuleID.System,ModuleID.ClkGen,ModuleID.DataOut1,ModuleID.DataIn1,ModuleID.ClkOut";

        /// <summary>
        /// Every "ModuleID" in this fixed text is replaced by this module's Identifier.
        /// </summary>
        protected override string OfflineInformationDetails => @"{""Identifier"":""ModuleID"",""ProductNumber"":""M8041A"",""Connection"":""Offline"",""Options"":[""G16"",""0A3"",""0A4"",""0G4"",""0G5""],""FriendlyName"":""M8041A BERT Module"",""SerialNumber"":""DE5250000001"",""VisaResource"":""OFFLINE::211::INSTR"",""SoftwareVersion"":""7.5.700.8"",""Subcomponents"":[]}".Replace("ModuleID", Identifier);

        public M8041AModule(VFAgM8000 system, string identifier, IEnumerable<string> availableOptions, IEnumerable<string> channelIdentifiers)
            : base("M8041A", system, identifier, availableOptions, channelIdentifiers)
        {
        }

        /// <summary>
        /// The M8041A (legacy) sequencer must be loaded again before a restart changes its state.
        /// </summary>
        public override bool BoundSequenceCanBeRestarted
        {
            get { return false; }
        }

        /// <summary>
        /// ClkGen must match exactly, while the other kinds match by prefix, so DataIn2 is also an
        /// analyzer input. A name that matches no branch throws, so a new channel kind needs its
        /// own branch here.
        /// </summary>
        internal override IEnumerable<VFAgM8000Channel> CreateChannels(IEnumerable<string> channelIdentifiers)
        {
            var channels = new List<VFAgM8000Channel>();
            foreach (var channelIdentifierWithoutModuleIdentifier in channelIdentifiers)
            {
                // Example: module M1 and DataIn1 give "M1.DataIn1", the identifier the SCPI
                // wrappers send in quotes.
                var channelIdentifier = Identifier + "." + channelIdentifierWithoutModuleIdentifier;
                if (channelIdentifierWithoutModuleIdentifier.Equals("ClkGen"))
                {
                    channels.Add(new M8041AClkGenChannel(this, channelIdentifier));
                }
                else if (channelIdentifierWithoutModuleIdentifier.StartsWith("DataIn"))
                {
                    channels.Add(new M8041ADataInChannel(this, channelIdentifier));
                }
                else if (channelIdentifierWithoutModuleIdentifier.StartsWith("ClkOut"))
                {
                    channels.Add(new M8000ClkOutChannel(this, channelIdentifier));
                }
                else if (channelIdentifierWithoutModuleIdentifier.StartsWith("DataOut") ||
                         channelIdentifierWithoutModuleIdentifier.StartsWith("TrigOut") ||
                         channelIdentifierWithoutModuleIdentifier.Equals("System"))
                {
                    // Skipped names produce no object, so they never appear among the module's
                    // channels.
                    continue;
                }
                else
                {
                    throw new Exception($"Unknown channel type '{channelIdentifier}'");
                }
            }
            // The list keeps the catalog order of the names that were not skipped.
            return channels;
        }
    }
}
