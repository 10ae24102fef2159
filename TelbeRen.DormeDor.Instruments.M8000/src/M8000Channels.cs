namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// Base of the input channels.
    /// </summary>
    public class VFAgM8000InChannel : VFAgM8000Channel
    {
        public VFAgM8000InChannel(M8000Module module, string identifier)
            : base(module, identifier)
        {
        }
    }

    /// <summary>
    /// The M8041A clock generator, with the settings of its own clock generator wrapper.
    /// </summary>
    internal class M8041AClkGenChannel : M8000ClkGenChannel
    {
        public M8041AClkGenChannel(M8000Module module, string identifier)
            : base(module, identifier)
        {
            m_ScpiChannel = new M8000ClkGenScpiChannel(System, identifier);
        }
    }

    /// <summary>
    /// The M8062A analyzer input, on the analyzer wrapper of the M8046A.
    /// </summary>
    internal class M8062ADataInChannel : M8000DataInChannel
    {
        private readonly M8046AScpiChannel m_ScpiChannel;

        protected override IDataInScpiChannel ScpiChannel
        {
            get { return m_ScpiChannel; }
        }

        public M8062ADataInChannel(M8000Module module, string identifier)
            : base(module, identifier)
        {
            m_ScpiChannel = new M8046AScpiChannel(System, identifier);
        }
    }

    internal class M8062ADataOutChannel : VFAgM8000Channel
    {
        public M8062ADataOutChannel(M8000Module module, string identifier)
            : base(module, identifier)
        {
        }
    }

    internal class VFAgM8000SimulationChannel : VFAgM8000Channel
    {
        public VFAgM8000SimulationChannel(M8000Module module, string identifier)
            : base(module, identifier)
        {
        }
    }

    public class M819xASystemChannel : VFAgM8000Channel
    {
        public M819xASystemChannel(M8000Module module, string identifier)
            : base(module, identifier)
        {
        }
    }
}
