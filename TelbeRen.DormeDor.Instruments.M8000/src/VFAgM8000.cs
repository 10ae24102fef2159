using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TelbeRen.DormeDor.Scpi;

namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// The M8000 instrument system: connects to the instrument at the VISA resource its caller
    /// gives, learns its modules and their channels, and creates one module object per module by
    /// product number (the class "&lt;product number&gt;Module"). Offline it builds the modules from the
    /// module classes' offline data instead. Every setting goes through Write and Read here.
    /// </summary>
    public class VFAgM8000 : VFVisaInstrument
    {
        private const string ModuleCatalogQuery = ":SYST:MOD:CAT?";
        private const string ModuleOptionsQuery = ":SYST:MOD:OPT?";
        internal const string ModuleDetailsQuery = ":SYST:MOD:DET?";
        private const string ChannelCatalogQuery = ":SYST:CHAN:CAT?";
        private static readonly TimeSpan RunningTimeout = TimeSpan.FromSeconds(30);

        private readonly List<M8000Module> m_Modules = new List<M8000Module>();
        private List<string> m_Transaction;

        public string Identity { get; private set; }

        public IReadOnlyList<M8000Module> Modules
        {
            get { return m_Modules; }
        }

        public IReadOnlyList<VFAgM8000Channel> Channels
        {
            get { return m_Modules.SelectMany(m => m.Channels).ToList(); }
        }

        /// <summary>
        /// The channels that can be used now: a module leaves out those that only work together
        /// with another module, such as the M8062A's while its mux is off.
        /// </summary>
        public IReadOnlyList<VFAgM8000Channel> ActiveChannels
        {
            get
            {
                List<VFAgM8000Channel> allChannels = Channels.ToList();
                return m_Modules.SelectMany(m => m.GetActiveChannels(allChannels)).ToList();
            }
        }

        /// <summary>
        /// Connects and creates the modules the instrument reports, with the channels it lists for
        /// each.
        /// </summary>
        public override void Connect(string visaResource)
        {
            base.Connect(visaResource);
            Identity = Query("*IDN?");
            m_Modules.Clear();
            foreach (string identifier in SplitList(Read(ModuleCatalogQuery)))
                AddModule(identifier, Read(ScpiValue.Command(ModuleOptionsQuery, identifier)), Read(ScpiValue.Command(ChannelCatalogQuery, identifier)));
            foreach (VFAgM8000Channel channel in Channels)
                channel.Connect();
        }

        /// <summary>
        /// Creates, without an instrument, one module per product number with the identifiers M1,
        /// M2, ... from the offline data of its class.
        /// </summary>
        public void CreateOfflineModules(params string[] productNumbers)
        {
            m_Modules.Clear();
            for (int i = 0; i < productNumbers.Length; i++)
            {
                Type moduleType = typeof(M8000Module).Assembly.GetType(typeof(M8000Module).Namespace + "." + productNumbers[i] + "Module");
                if (moduleType == null || !typeof(M8000Module).IsAssignableFrom(moduleType))
                    throw new NotSupportedException("Unknown module type '" + productNumbers[i] + "'");
                string identifier = "M" + (i + 1);
                string identifiers = ((string)moduleType.GetField("OfflineIdentifiers").GetValue(null)).Replace("ModuleID", identifier);
                AddModule(identifier, (string)moduleType.GetField("OfflineOptions").GetValue(null), identifiers);
            }
        }

        /// <param name="options">product number first, then the installed options</param>
        /// <param name="channelIdentifiers">"&lt;module&gt;.&lt;channel&gt;" names</param>
        private void AddModule(string identifier, string options, string channelIdentifiers)
        {
            List<string> optionList = SplitList(options);
            List<string> channels = SplitList(channelIdentifiers).Select(c => c.Substring(identifier.Length + 1)).ToList();
            List<string> installed = optionList.Skip(1).ToList();
            switch (optionList[0])
            {
                case "M8041A": m_Modules.Add(new M8041AModule(this, identifier, installed, channels)); break;
                case "M8054A": m_Modules.Add(new M8054AModule(this, identifier, installed, channels)); break;
                case "M8062A": m_Modules.Add(new M8062AModule(this, identifier, installed, channels)); break;
                case "M8194A": m_Modules.Add(new M8194AModule(this, identifier, installed, channels)); break;
                case "M8195A": m_Modules.Add(new M8195AModule(this, identifier, installed, channels)); break;
                case "M8196A": m_Modules.Add(new M8196AModule(this, identifier, installed, channels)); break;
                default: throw new NotSupportedException("Unknown module type '" + optionList[0] + "'");
            }
        }

        private static List<string> SplitList(string list)
        {
            return ScpiValue.FromScpi<string>(list).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
        }

        #region Sending and reading

        /// <summary>
        /// Sends a command and, unless told otherwise, reads the instrument's error queue and throws
        /// on an error. Nothing is sent while not connected; inside a transaction the command waits
        /// for ExecuteTransaction.
        /// </summary>
        internal void Write(string command, bool queryError = true)
        {
            if (!Connected)
                return;
            if (m_Transaction != null)
            {
                m_Transaction.Add(command);
                return;
            }
            SendCommand(command);
            if (queryError)
                CheckError(command);
        }

        /// <summary>
        /// An empty answer means the instrument refused the query: its error is thrown.
        /// </summary>
        internal string Read(string query)
        {
            string answer = Query(query);
            if (answer.Length == 0)
                CheckError(query);
            return answer;
        }

        private void CheckError(string command)
        {
            string error = Query(":SYST:ERR?");
            if (!error.StartsWith("0,"))
                throw new InvalidOperationException("The instrument refused '" + command + "': " + error);
        }

        /// <summary>
        /// Commands written until ExecuteTransaction go out together in one message.
        /// </summary>
        internal void BeginTransaction()
        {
            m_Transaction = new List<string>();
        }

        internal void ExecuteTransaction()
        {
            List<string> commands = m_Transaction;
            m_Transaction = null;
            if (commands != null && commands.Count > 0)
                Write(string.Join(";", commands));
        }

        #endregion

        #region Status

        public IInstrumentParameter<double> EventStatusEnable => new ScpiParameterWithRange<double>(this, "*ESE");
        public IInstrumentParameter<int> EventStatusRegister => new ScpiParameterWithRange<int>(this, "*ESR");
        public IInstrumentParameter<int> StatusByte => new ScpiParameterWithRange<int>(this, "*STB");
        public Action OperationCompleteCommand => () => Write("*OPC");
        public Func<bool> OperationComplete => ScpiQueryWithIdentifier.GetInstance(this, null, "*OPC", true);

        /// <summary>
        /// Waits until the instrument has completed all pending operations: "*OPC" sets bit 0 of the
        /// event status register once they are done. Throws TimeoutException after the timeout.
        /// </summary>
        public void WaitForOperationComplete(TimeSpan timeout)
        {
            if (!Connected)
                return;
            // Reading the event register clears it, so a completion left from an earlier operation
            // is not taken for this one.
            EventStatusRegister.Get();
            OperationCompleteCommand();
            WaitUntil(() => (EventStatusRegister.Get() & 0x1) != 0, timeout, "complete its operations");
        }

        /// <summary>
        /// Waits until the instrument has completed the change of its clock and reports running
        /// again.
        /// </summary>
        public void WaitForRunning()
        {
            WaitForOperationComplete(RunningTimeout);
            WaitUntil(ScpiQueryWithIdentifier.GetInstance(this, null, ":STAT:INST:RUN", true), RunningTimeout, "run again");
        }

        private void WaitUntil(Func<bool> condition, TimeSpan timeout, string what)
        {
            DateTime timeToGiveUp = DateTime.Now + timeout;
            while (!condition())
            {
                if (DateTime.Now > timeToGiveUp)
                    throw new TimeoutException("The instrument did not " + what + " within " + timeout);
                Thread.Sleep(10);
            }
        }

        #endregion

        /// <summary>
        /// The frequency of the system clock: that of the first clock generator with its own
        /// settings.
        /// </summary>
        public double GetFrequency()
        {
            return Channels.OfType<M8000ClkGenChannel>().First().GetFrequency();
        }

        public bool IsMuxModuleEnabled(string identifier)
        {
            return m_Modules.OfType<M8062AModule>().Any(m => m.Identifier == identifier && m.IsMuxEnabled());
        }

        /// <summary>
        /// The identifier of the data module that the mux module's mux points to; "" while it is off.
        /// </summary>
        public string GetDataModuleForEnabledMuxIdentifier(string identifier)
        {
            return m_Modules.OfType<M8062AModule>().Single(m => m.Identifier == identifier).GetCorrespondingM8041AModuleIdentifier();
        }

        public void DeleteAllGroups()
        {
            Write(":GRO:DEL:ALL");
        }
    }
}
