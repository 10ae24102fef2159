/*
 * Holds the options for one diagram (channel mode, port and scope visibility) and round-trips them
 * as XML through VFUtilities. It also carries a name-keyed registry of groups that SetupCreator
 * fills while it builds the diagram, so that later code can fetch a group by name and type.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Drawing;
using TelbeRen.DormeDor.Instruments;

namespace APhyConnectionDiagrams.Setup
{
    public class SetupConfig
    {
        public AwgChannelModeE ChannelMode { get; set; }
        public Port Port { get; set; }
        /// <summary>
        /// Defaults to true, so a newly constructed config shows the scope in CPort setups unless
        /// this is set to false.
        /// </summary>
        public bool ShowScope { get; set; } = true;

        [NonSerialized]
        private readonly Dictionary<string, Group> Groups;

        public SetupConfig()
        {
            Groups = new Dictionary<string, Group>();
        }

        public override string ToString()
        {
            return VFUtilities.XmlSerializeToString(this);
        }

        public static SetupConfig FromString(string connectionName)
        {
            try
            {
                return VFUtilities.XmlDeserializeFromString<SetupConfig>(connectionName);
            }
            catch
            {
                // Any failure during deserialization is rethrown as this one exception type, and
                // the original exception is not attached.
                throw new SerializationException("Connection name could not be de-serialized (probably because the connection string was altered).");
            }
        }

        public SetupConfig AddGroup(string name, Group group)
        {
            // Dictionary.Add throws ArgumentException when a name repeats, so each name can be
            // registered only once per config instance.
            Groups.Add(name, group);
            return this;
        }

        public T GetGroup<T>(string name)
            where T : Group
        {
            // Throws KeyNotFoundException for a name that was never added, and
            // InvalidCastException when the stored group is not a T.
            return (T)Groups[name];
        }
    }
}
