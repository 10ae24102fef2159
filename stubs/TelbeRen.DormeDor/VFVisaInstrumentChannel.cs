// Stand-in of the host framework's VISA instrument channel (TelbeRen.DormeDor.Scpi): one channel of
// a VFVisaInstrument, sending its commands and queries through that instrument.
using System;
using System.Globalization;

namespace TelbeRen.DormeDor.Scpi
{
    public partial class VFVisaInstrumentChannel
    {
        protected readonly VFVisaInstrument m_Parent;

        /// <summary>
        /// The channel number is not kept: callers that address channels otherwise pass -1.
        /// </summary>
        public VFVisaInstrumentChannel(VFVisaInstrument parent, int channelNumber)
        {
            m_Parent = parent;
        }

        public VFVisaInstrument System
        {
            get { return m_Parent; }
        }

        public bool Connected
        {
            get { return m_Parent.Connected; }
        }

        public virtual void Disconnect()
        {
        }

        protected void SendCommand(string command)
        {
            m_Parent.SendCommand(command);
        }

        protected int QueryInt(string name, string query)
        {
            string answer = m_Parent.Query(query);
            int value;
            if (!int.TryParse(answer, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                throw new FormatException(name + ": the instrument answered '" + answer + "' to '" + query + "'");
            }
            return value;
        }
    }
}
