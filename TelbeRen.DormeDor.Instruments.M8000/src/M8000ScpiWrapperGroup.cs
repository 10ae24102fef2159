namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// Base of the SCPI wrappers: the system and the identifier that each of a wrapper's
    /// parameters is bound to.
    /// </summary>
    public abstract class M8000ScpiWrapperGroup
    {
        protected M8000ScpiWrapperGroup(VFAgM8000 system, string identifier)
        {
            System = system;
            Identifier = identifier;
        }

        protected VFAgM8000 System { get; }

        protected string Identifier { get; }

        /// <summary>
        /// Settings made until ExecuteTransaction reach the instrument together, in one message.
        /// </summary>
        public void BeginTransaction()
        {
            System.BeginTransaction();
        }

        public void ExecuteTransaction()
        {
            System.ExecuteTransaction();
        }
    }
}
