/*
 * Adds a BERT address editor to the connection base. SetAddress builds a selector with a "Simple"
 * group of host IP and HiSLIP fields and an "Advanced" group holding one full address string.
 * Change handlers keep both forms in sync in each direction. A shared flag stops each update from
 * bouncing back.
 */
namespace TelbeRen.FrameGeneratorWpfBase.ViewModels.Connections
{
    using TelbeRen.DormeDor.Base;
    using TelbeRen.DormeDor.Base.Interfaces;
    using TelbeRen.DormeDor.Base.VFGroupContainer;
    using TelbeRen.DormeDor.Instruments;
    using TelbeRen.DormeDor.Logging;
    using TelbeRen.WpfUtilities.Services;
    using Prism.Events;
    using System;

    public abstract class BertConnectionBaseViewModel : BaseConnectionViewModel
    {
        public BertConnectionBaseViewModel(IEventAggregator ea, IConnectionManager cm, ILoggerProgressBar loggerProgress) : base(ea, cm, loggerProgress)
        {
        }

        /// <summary>
        /// A null container adds nothing. Each call creates new simple fields, but FullAddress is
        /// created only once, so every call links its fields to the same full address.
        /// </summary>
        protected void SetAddress(GenericSystemConfigE instrument, IVFGroupContainer groupContainer)
        {
            if (groupContainer is null)
                return;

            var hostIP = new VFString("Host IP address:", "Offline");
            hostIP.AccessRights.SetValues(AccessRightE.Editable, AccessRightE.Editable, AccessRightE.Editable);
            var modHislip = new VFString("Hislip:", "Offline");
            modHislip.AccessRights.SetValues(AccessRightE.Editable, AccessRightE.Editable, AccessRightE.Editable);
            var container = new VFSelector<string>()
            {
                Name = instrument.ToString()
            };

            var simpleGroup = container.Add("Simple");
            simpleGroup.Add(hostIP);
            simpleGroup.Add(modHislip);

            InitFullAddress();

            var advanceGroup = container.Add("Advanced");
            advanceGroup.Add(FullAddress);

            // While one side is being written, the flag stops the other side's ValueChanged from
            // writing back and looping.
            EventHandler handler = (s, e) =>
            {
                if (!m_AddressIsChanging)
                {
                    m_AddressIsChanging = true;
                    FullAddress.Value = GetFullAddressFromHostIpAndHiSlip(hostIP.Value, modHislip.Value);
                    m_AddressIsChanging = false;
                }
            };
            hostIP.ValueChanged += handler;
            modHislip.ValueChanged += handler;
            // The initial call fills the full address from the defaults, giving
            // "TCPIP0::Offline::Offline::INSTR".
            handler(null, null);
            FullAddress.ValueChanged += (s, e) =>
            {
                // An empty full address is ignored, leaving the simple fields unchanged.
                if (!m_AddressIsChanging && !string.IsNullOrEmpty(FullAddress.Value))
                {
                    m_AddressIsChanging = true;
                    (hostIP.Value, modHislip.Value) = GetHostIpAndHiSlipFromFullAddress(FullAddress.Value);
                    m_AddressIsChanging = false;
                }
            };
            groupContainer.Add(container);
        }

        private static string GetFullAddressFromHostIpAndHiSlip(string hostIP, string modHislip) =>
            $"TCPIP0::{hostIP}::{modHislip}::INSTR";

        private static (string hostIP, string modHislip) GetHostIpAndHiSlipFromFullAddress(string fullAddress)
        {
            string hostIP;
            string modHislip;
            var parts = fullAddress.Split(':');

            if (parts.Length > 4)
            {
                hostIP = parts[2];
                modHislip = parts[4];
            }
            else if (parts.Length > 2)
            {
                hostIP = parts[2];
                modHislip = "N/A";
            }
            else
            {
                hostIP = "N/A";
                modHislip = "N/A";
            }

            return (hostIP, modHislip);
        }

        protected void InitFullAddress()
        {
            // An existing FullAddress, for example one a subclass set through the public setter,
            // is kept as it is.
            if (FullAddress is null)
            {
                FullAddress = new VFString("Instrument address", "Offline");
                FullAddress.AccessRights.SetValues(AccessRightE.Editable, AccessRightE.Editable, AccessRightE.Editable);
            }
        }

        private VFSelector<GenericSystemConfigE> m_BertInstrument;
        public VFSelector<GenericSystemConfigE> BertInstrument
        {
            get => m_BertInstrument;
            set => SetProperty(ref m_BertInstrument, value);
        }

        private VFFolderPath m_CalibrationFolder;
        public VFFolderPath CalibrationFolder
        {
            get => m_CalibrationFolder;
            set => SetProperty(ref m_CalibrationFolder, value);
        }

        private VFBoolean m_UseCalibration;
        public VFBoolean UseCalibration
        {
            get => m_UseCalibration;
            set => SetProperty(ref m_UseCalibration, value);
        }

        public string InstrumentAddress { get; }

        /// <summary>
        /// The base constructor reads this to name the expander.
        /// </summary>
        public override string ConnectionName => "BERT";

        private bool m_AddressIsChanging = false;
        public VFString FullAddress { get; set; }

        private VFList<int> m_Channels;

        public VFList<int> Channels
        {
            get => m_Channels;
            set => SetProperty(ref m_Channels, value);
        }
    }
}
