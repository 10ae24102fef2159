// Stand-in of the host framework's base of drivers for remote-controlled test apps
// (TelbeRen.DormeDor.Base.VFDvdFramework): it starts the app by name over a line connection to the
// address the host sets, accepts it only when its identity answer holds the expected text, and passes
// each user message of the app through OnUserMessageImplementation, whose base hands it to the host.
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Keysight.DigitalTestApps.Framework.Remote;

namespace TelbeRen.DormeDor.Base
{
    public abstract partial class VFDvdFramework : VFComponentClass
    {
        protected VFParameter<string> m_model = new VFParameter<string>();
        protected VFParameter<string> m_company = new VFParameter<string>();
        private TcpClient m_client;
        private StreamWriter m_writer;

        protected VFDvdFramework(string name)
            : base(name)
        {
        }

        public string Model
        {
            get { return m_model.Value; }
        }

        public string Company
        {
            get { return m_company.Value; }
        }

        public string[] SupportedRevisions { get; private set; }

        /// <summary>
        /// Host setting: "host:port" of the test app's remote interface.
        /// </summary>
        public string RemoteAddress { get; set; }

        /// <summary>
        /// The host's side of a user message that the driver hands on; the answer is Cancel unless
        /// the host sets another.
        /// </summary>
        public event EventHandler<MessageEventArgs> UserMessage;

        protected abstract string ApplicationNameForStartCommand { get; }

        protected abstract string ApplicationNameExpectedRemoteResponse { get; }

        protected void SetSupportedRevisions(params Enum[] revisions)
        {
            SupportedRevisions = revisions.Select(r => r.GetType().GetField(r.ToString())
                .GetCustomAttributes(typeof(RevisionAttribute), false).Cast<RevisionAttribute>().Single().Revision).ToArray();
        }

        /// <summary>
        /// Starts the app and checks its identity; false (and disconnected) when another app answers.
        /// </summary>
        public bool Connect()
        {
            string[] hostAndPort = RemoteAddress.Split(':');
            m_client = new TcpClient(hostAndPort[0], int.Parse(hostAndPort[1]));
            var reader = new StreamReader(m_client.GetStream());
            m_writer = new StreamWriter(m_client.GetStream()) { AutoFlush = true };
            m_writer.WriteLine("START " + ApplicationNameForStartCommand);
            m_writer.WriteLine("*IDN?");
            string identity = reader.ReadLine();
            if (identity == null || !identity.Contains(ApplicationNameExpectedRemoteResponse))
            {
                Log.Warning(Name + ": the app at " + RemoteAddress + " answers \"" + identity + "\", not \"" + ApplicationNameExpectedRemoteResponse + "\"");
                Disconnect();
                return false;
            }
            new Thread(() => ReadUserMessages(reader)) { IsBackground = true }.Start();
            return true;
        }

        public void Disconnect()
        {
            m_client?.Close();
        }

        private void ReadUserMessages(StreamReader reader)
        {
            try
            {
                string message;
                while ((message = reader.ReadLine()) != null)
                {
                    var args = new MessageEventArgs(message);
                    OnUserMessageImplementation(this, args);
                    m_writer.WriteLine(args.Response);
                }
            }
            catch (IOException)
            {
                // Disconnect closed the connection.
            }
            catch (ObjectDisposedException)
            {
                // Disconnect closed the connection.
            }
        }

        protected virtual void OnUserMessageImplementation(object src, MessageEventArgs args)
        {
            args.Response = DialogResult.Cancel;
            UserMessage?.Invoke(src, args);
        }
    }
}
