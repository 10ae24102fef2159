// Stand-in of the remote-controlled test app: it runs in the caller's process and serves its remote
// interface line by line on a loopback TCP port. It records the app it is told to start, answers the
// identity query with the identity it is given, and raises the user messages it is told to.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace RemoteTestApp
{
    public class TestApp : IDisposable
    {
        private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly string m_identity;
        private readonly Task m_handshake;
        private TcpClient m_client;
        private StreamReader m_reader;
        private StreamWriter m_writer;

        public TestApp(string identity)
        {
            m_identity = identity;
            m_listener.Start();
            m_handshake = Task.Run(() => Serve());
        }

        /// <summary>
        /// Where a driver reaches the remote interface: "host:port" on this machine.
        /// </summary>
        public string Address
        {
            get { return "localhost:" + ((IPEndPoint)m_listener.LocalEndpoint).Port; }
        }

        public string StartedApplication { get; private set; }

        /// <summary>
        /// Accepts one driver, takes its start command and answers its identity query.
        /// </summary>
        private void Serve()
        {
            m_client = m_listener.AcceptTcpClient();
            m_reader = new StreamReader(m_client.GetStream());
            m_writer = new StreamWriter(m_client.GetStream()) { AutoFlush = true };
            string line;
            while ((line = m_reader.ReadLine()) != null)
            {
                if (line.StartsWith("START "))
                {
                    StartedApplication = line.Substring("START ".Length);
                }
                else if (line == "*IDN?")
                {
                    m_writer.WriteLine(m_identity);
                    return;
                }
            }
        }

        /// <summary>
        /// Raises a user message on the connected driver and returns its response (a DialogResult
        /// name), or null when the driver has closed the connection.
        /// </summary>
        public string RaiseUserMessage(string message)
        {
            m_handshake.Wait();
            m_writer.WriteLine(message);
            return m_reader.ReadLine();
        }

        public void Dispose()
        {
            m_client?.Close();
            m_listener.Stop();
        }
    }
}
