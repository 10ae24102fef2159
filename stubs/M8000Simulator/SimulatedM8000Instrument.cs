// Stand-in of an M8000 instrument (a device that is not here): a SCPI server on a loopback TCP
// socket, reached through the VISA stand-in at VisaResource. It answers the identity and the
// module and channel catalogue for the configuration it is given, keeps the value of each setting
// per header and identifier and answers its query with it (mnemonics in short form), models the
// IEEE 488.2 status registers and the run state, and holds measured values that only a test's own
// call sets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace M8000Simulator
{
    public sealed class SimulatedM8000Instrument : IDisposable
    {
        private class Module
        {
            public string Identifier, Options;
            public string[] Channels;
        }

        private readonly object m_Lock = new object();
        private readonly List<Module> m_Modules = new List<Module>();
        private readonly Dictionary<string, Queue<string>> m_Values = new Dictionary<string, Queue<string>>();
        private readonly Dictionary<string, double[]> m_Ranges = new Dictionary<string, double[]>();
        private readonly HashSet<string> m_Refused = new HashSet<string>();
        private readonly Queue<string> m_Errors = new Queue<string>();
        private readonly List<string> m_Lines = new List<string>();
        private readonly TcpListener m_Listener;
        private int m_EventStatusRegister, m_EventStatusEnable;
        private bool m_Busy, m_OperationCompleteArmed, m_Running = true;

        /// <param name="configuration">modules separated by ';', each as
        /// "&lt;identifier&gt;=&lt;product number&gt;[,&lt;option&gt;...]:&lt;channel&gt;[,&lt;channel&gt;...]", e.g.
        /// "M1=M8041A,0A3:ClkGen,DataIn1;M2=M8062A,G32:ClkGen,DataIn"</param>
        public SimulatedM8000Instrument(string configuration)
        {
            foreach (string entry in configuration.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] idAndRest = entry.Split('=');
                string[] optionsAndChannels = idAndRest[1].Split(':');
                m_Modules.Add(new Module
                {
                    Identifier = idAndRest[0].Trim(),
                    Options = optionsAndChannels[0].Trim(),
                    Channels = optionsAndChannels[1].Split(',').Select(c => idAndRest[0].Trim() + "." + c.Trim()).ToArray()
                });
            }
            m_Listener = new TcpListener(IPAddress.Loopback, 0);
            m_Listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public string Identity { get; } = "TelbeRen,M8000 simulated instrument,0,1.0";

        public string VisaResource
        {
            get { return "TCPIP0::127.0.0.1::" + ((IPEndPoint)m_Listener.LocalEndpoint).Port + "::SOCKET"; }
        }

        /// <summary>
        /// Every line received, as sent.
        /// </summary>
        public string[] Lines
        {
            get { lock (m_Lock) return m_Lines.ToArray(); }
        }

        /// <summary>
        /// While busy, "*OPC" does not complete: the operation complete bit is set once it is cleared.
        /// </summary>
        public bool Busy
        {
            get { lock (m_Lock) return m_Busy; }
            set
            {
                lock (m_Lock)
                {
                    m_Busy = value;
                    CompleteOperations();
                }
            }
        }

        /// <summary>
        /// The run state that ":STAT:INST:RUN?" answers, for the system and each of its channels.
        /// </summary>
        public bool Running
        {
            get { lock (m_Lock) return m_Running; }
            set { lock (m_Lock) m_Running = value; }
        }

        /// <summary>
        /// The value last set for a header and identifier ("" for none), as received; null if none.
        /// </summary>
        public string GetValue(string header, string identifier)
        {
            lock (m_Lock)
            {
                Queue<string> values;
                return m_Values.TryGetValue(Key(header, identifier), out values) ? values.Last() : null;
            }
        }

        /// <summary>
        /// Sets what the instrument answers to "&lt;header&gt;? '&lt;identifier&gt;'": a measured value, or
        /// several that are answered in turn, the last one from then on.
        /// </summary>
        public void SetValue(string header, string identifier, params string[] values)
        {
            lock (m_Lock)
                m_Values[Key(header, identifier)] = new Queue<string>(values);
        }

        /// <summary>
        /// The limits answered to MIN and MAX; a number set outside them is refused.
        /// </summary>
        public void SetRange(string header, string identifier, double min, double max)
        {
            lock (m_Lock)
                m_Ranges[Key(header, identifier)] = new[] { min, max };
        }

        /// <summary>
        /// Makes the instrument refuse this value for this setting.
        /// </summary>
        public void Refuse(string header, string identifier, string value)
        {
            lock (m_Lock)
                m_Refused.Add(Key(header, identifier) + "\n" + value);
        }

        public void Dispose()
        {
            m_Listener.Stop();
        }

        private void Serve()
        {
            try
            {
                while (true)
                {
                    TcpClient client = m_Listener.AcceptTcpClient();
                    new Thread(() => Talk(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        private void Talk(TcpClient client)
        {
            using (client)
            {
                var reader = new StreamReader(client.GetStream(), Encoding.ASCII);
                var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\n" };
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        lock (m_Lock)
                            m_Lines.Add(line);
                        foreach (string message in SplitOutsideQuotes(line, ';'))
                        {
                            string answer = Handle(message.Trim());
                            if (answer != null)
                                writer.WriteLine(answer);
                        }
                    }
                }
                catch (IOException)
                {
                    // The driver closed the connection.
                }
            }
        }

        /// <summary>
        /// Carries out one command or query; gives the answer of a query, null for a command.
        /// </summary>
        private string Handle(string message)
        {
            int space = message.IndexOf(' ');
            string header = (space < 0 ? message : message.Substring(0, space)).ToUpperInvariant();
            string arguments = space < 0 ? "" : message.Substring(space + 1).Trim();
            string identifier = "";
            if (arguments.StartsWith("'") || arguments.StartsWith("\""))
            {
                int end = arguments.IndexOf(arguments[0], 1);
                identifier = arguments.Substring(1, end - 1);
                arguments = arguments.Substring(end + 1).TrimStart(',').Trim();
            }
            lock (m_Lock)
            {
                switch (header)
                {
                    case "*IDN?": return Identity;
                    case ":SYST:ERR?": return m_Errors.Count > 0 ? m_Errors.Dequeue() : "0,\"No error\"";
                    case ":SYST:MOD:CAT?": return Quote(string.Join(",", m_Modules.Select(m => m.Identifier)));
                    case ":SYST:MOD:OPT?": return Catalog(identifier, m => Quote(m.Options));
                    case ":SYST:CHAN:CAT?": return Catalog(identifier, m => Quote(string.Join(",", m.Channels)));
                    case ":SYST:MOD:DET?": return Catalog(identifier, Details);
                    case "*ESE": m_EventStatusEnable = (int)double.Parse(arguments, CultureInfo.InvariantCulture); return null;
                    case "*ESR?":
                        int register = m_EventStatusRegister;
                        m_EventStatusRegister = 0;
                        return register.ToString();
                    case "*STB?": return ((m_EventStatusRegister & m_EventStatusEnable) != 0 ? 0x20 : 0).ToString();
                    case "*OPC":
                        m_OperationCompleteArmed = true;
                        CompleteOperations();
                        return null;
                    case "*OPC?": return m_Busy ? "0" : "1";
                    case ":STAT:INST:RUN?": return m_Running ? "1" : "0";
                }
                string key = Key(header.TrimEnd('?'), identifier);
                if (header.EndsWith("?"))
                    return Answer(key, arguments);
                Store(key, arguments);
                return null;
            }
        }

        private string Answer(string key, string arguments)
        {
            double[] range;
            Queue<string> values;
            if ((arguments == "MIN" || arguments == "MAX") && m_Ranges.TryGetValue(key, out range))
                return (arguments == "MIN" ? range[0] : range[1]).ToString("R", CultureInfo.InvariantCulture);
            if (arguments != "MIN" && arguments != "MAX" && m_Values.TryGetValue(key, out values))
                return ShortForm(values.Count > 1 ? values.Dequeue() : values.Peek());
            m_Errors.Enqueue("-113,\"Undefined header\"");
            return "";
        }

        private void Store(string key, string value)
        {
            double[] range;
            double number;
            if (m_Refused.Contains(key + "\n" + value))
            {
                m_Errors.Enqueue("-224,\"Illegal parameter value\"");
                return;
            }
            if (m_Ranges.TryGetValue(key, out range) && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && (number < range[0] || number > range[1]))
            {
                m_Errors.Enqueue("-222,\"Data out of range\"");
                return;
            }
            m_Values[key] = new Queue<string>(new[] { value });
        }

        private void CompleteOperations()
        {
            if (m_OperationCompleteArmed && !m_Busy)
            {
                m_EventStatusRegister |= 0x1;
                m_OperationCompleteArmed = false;
            }
        }

        private string Catalog(string identifier, Func<Module, string> answer)
        {
            Module module = m_Modules.FirstOrDefault(m => m.Identifier == identifier);
            if (module != null)
                return answer(module);
            m_Errors.Enqueue("-224,\"Illegal parameter value\"");
            return "";
        }

        private static string Details(Module module)
        {
            string[] options = module.Options.Split(',');
            return "{\"Identifier\":\"" + module.Identifier + "\",\"ProductNumber\":\"" + options[0] + "\",\"Connection\":\"Online\",\"Options\":[" +
                   string.Join(",", options.Skip(1).Select(o => "\"" + o + "\"")) + "],\"FriendlyName\":\"" + options[0] + " (simulated)\",\"SerialNumber\":\"SIM-" + module.Identifier + "\"}";
        }

        /// <summary>
        /// A mnemonic is answered in its short form, its upper-case letters and digits: NORMal as NORM.
        /// </summary>
        private static string ShortForm(string value)
        {
            string shortForm = new string(value.Where(c => char.IsUpper(c) || char.IsDigit(c)).ToArray());
            return value.Length > 0 && char.IsLetter(value[0]) && value.All(char.IsLetterOrDigit) && shortForm.Length > 0 ? shortForm : value;
        }

        private static string Quote(string text)
        {
            return "\"" + text + "\"";
        }

        private static string Key(string header, string identifier)
        {
            return header.ToUpperInvariant() + "\n" + identifier;
        }

        private static IEnumerable<string> SplitOutsideQuotes(string line, char separator)
        {
            var part = new StringBuilder();
            char quote = '\0';
            foreach (char c in line)
            {
                if (quote == '\0' && (c == '"' || c == '\''))
                    quote = c;
                else if (c == quote)
                    quote = '\0';
                if (c == separator && quote == '\0')
                {
                    yield return part.ToString();
                    part.Clear();
                }
                else
                {
                    part.Append(c);
                }
            }
            yield return part.ToString();
        }
    }
}
