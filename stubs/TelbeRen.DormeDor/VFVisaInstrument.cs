// Stand-in of the host framework's VISA instrument (TelbeRen.DormeDor.Scpi): sends SCPI lines to an
// instrument and reads its answers over a raw TCP socket named by a VISA resource string of the
// form "TCPIP[board]::<host>::<port>::SOCKET". The resource is always handed in by the caller.
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace TelbeRen.DormeDor.Scpi
{
    public partial class VFVisaInstrument
    {
        private readonly object m_Lock = new object();
        private TcpClient m_Client;
        private StreamReader m_Reader;
        private StreamWriter m_Writer;

        public bool Connected
        {
            get { return m_Client != null; }
        }

        public virtual void Connect(string visaResource)
        {
            string[] parts = visaResource.Split(new[] { "::" }, StringSplitOptions.None);
            if (parts.Length != 4 || !parts[0].StartsWith("TCPIP", StringComparison.OrdinalIgnoreCase) || !parts[3].Equals("SOCKET", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Only TCPIP::<host>::<port>::SOCKET resources are supported: " + visaResource);
            }
            var client = new TcpClient(parts[1], int.Parse(parts[2], CultureInfo.InvariantCulture)) { ReceiveTimeout = 5000 };
            m_Reader = new StreamReader(client.GetStream(), Encoding.ASCII);
            m_Writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\n" };
            m_Client = client;
        }

        public virtual void Disconnect()
        {
            if (m_Client != null)
            {
                m_Client.Close();
                m_Client = null;
            }
        }

        public void SendCommand(string command)
        {
            lock (m_Lock)
            {
                Writer.WriteLine(command);
            }
        }

        public string Query(string query)
        {
            lock (m_Lock)
            {
                Writer.WriteLine(query);
                string answer = m_Reader.ReadLine();
                if (answer == null)
                {
                    throw new IOException("The instrument closed the connection on '" + query + "'");
                }
                return answer;
            }
        }

        private StreamWriter Writer
        {
            get
            {
                if (m_Client == null)
                {
                    throw new InvalidOperationException("The instrument is not connected");
                }
                return m_Writer;
            }
        }
    }
}
