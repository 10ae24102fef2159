/*
 * Provides a clock output channel whose amplifier, jitter, SSC and SRj features are all served by
 * one SCPI channel object created in the constructor. A separate channel class sets the output
 * divider by sending a raw command string.
 */
using TelbeRen.DormeDor.Logging;

namespace TelbeRen.DormeDor.Instruments
{
    public class M8000ClkOutChannel : VFAgM8000Channel, IM8000AmplifierOutChannel, IM8000JitterOutChannel, IM8000RSscJitterOutChannel, IM8000SRjOutChannel
    {
        private readonly M8041AScpiChannel m_ScpiChannel;


        /// <summary>
        /// This and the three properties below return the same object, each typed as a different
        /// interface.
        /// </summary>
        public IAmplifierScpiChannel AmplifierChannel
        {
            get { return m_ScpiChannel; }
        }

        public IJitterScpiChannel JitterChannel
        {
            get { return m_ScpiChannel; }
        }

        public IRSscScpiChannel RSscChannel
        {
            get { return m_ScpiChannel; }
        }

        public ISRjScpiChannel SRjChannel
        {
            get { return m_ScpiChannel; }
        }


        public M8000ClkOutChannel(M8000Module module, string identifier)
            : base(module, identifier)
        {
            m_ScpiChannel = new M8041AScpiChannel(System, identifier);
        }

        public void SetClkOutputDivider(M8000ClkOutputDividerE clkOutputDivider)
        {
            m_ScpiChannel.ClockOutputDivider.Set(clkOutputDivider);
        }
    }

    internal class VFAgM8000ClnClkOutChannelMux : VFAgM8000Channel
    {
        public VFAgM8000ClnClkOutChannelMux(M8000Module module, string identifier)
            : base(module, identifier)
        {
        }

        /// <summary>
        /// Sends the channel identifier in single quotes followed by the divider, so for a divider
        /// of 4 the command ends in ",4".
        /// </summary>
        public void SetClkOutputDivider(int clkOutputDivider)
        {
            SendCommand(string.Format(":OUTP:DIV '{0}',{1}", Identifier, clkOutputDivider));
        }
    }
}
