using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using TelbeRen.DormeDor.Scpi;
using TelbeRen.DormeDor.Instruments;
using TelbeRen.DormeDor.Logging;
using TelbeRen.DormeDor.Base;

namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// Base for one channel of an M8000 module; it keeps the owning module and the identifier
    /// string that every SCPI command for this channel is addressed to.
    /// </summary>
    public class VFAgM8000Channel : VFVisaInstrumentChannel
    {
        private readonly M8000Module m_Module;
        private readonly string m_Identifier;

        public string ChannelSerialNumber { get; set; }

        /// <summary>
        /// The base is built from the module's system with index -1; the channel is addressed by
        /// identifier rather than by number.
        /// </summary>
        public VFAgM8000Channel(M8000Module module, string identifier) : base(module.System, -1)
        {
            m_Module = module;
            m_Identifier = identifier;
        }

        public virtual void Connect()
        {
        }

        public override void Disconnect() { }

        /// <summary>
        /// Preparation for new channel purpose
        /// </summary>
        public virtual void Preset()
        {
        }

        public bool IsOptionInstalled(M8000OptionE option)
        {
            // Option checks are answered by the module, so all channels of one module see the same
            // installed options.
            return Module.IsOptionInstalled(option);
        }

        #region Interface Implementation

        /// <summary>
        /// The parent is cast to VFAgM8000, so this channel must only be created under that system
        /// type.
        /// </summary>
        public new VFAgM8000 System
        {
            get { return (VFAgM8000)m_Parent; }
        }

        public M8000Module Module { get { return m_Module; } }

        public string Identifier { get { return m_Identifier; } }
        /// <summary>
        /// Returns the sequence block number of the currently processed sequence step.
        /// </summary>
        /// <returns></returns>
        public int GetCurrentSequenceBlockNumber()
        {
            // Without a connection no query is sent and block 1 is reported, so offline runs see
            // the first block.
            if (!Connected)
                return 1;
            // The channel identifier is quoted inside the SCPI string, so it must not itself
            // contain a single quote.
            return QueryInt("Current Sequence Block Number", string.Format(":DATA:SEQ:BLOC:IDEN? '{0}'", Identifier));
        }

        /// <summary>
        /// Indicates if restarting the sequence for the channel is possible at all
        /// </summary>
        /// <remarks>As for DataIn with pattern flips, the sequencer needs to be re-loaded in order for the restart command to successfully change the state (M8041a legacy)</remarks>
        public bool CanRestartSequence { get { return m_Module.BoundSequenceCanBeRestarted; } }

        /// <summary>
        /// Restarts the sequence currently loaded on the DataOut
        /// </summary>
        [Obsolete("Not actually obsolete, but dangerous. Using this can ruin the sequencer synchronization. If possible, restart on the sequence level, not the channel level.")]
        public void RestartSequence()
        {
            SendCommand(string.Format(":DATA:SEQ:REST:IDEN '{0}'", Identifier));
        }
        #endregion
    }
}
