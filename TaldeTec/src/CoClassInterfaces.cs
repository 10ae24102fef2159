namespace TaldeTec
{
    // Coclass interfaces of the COM classes. Their IIDs are not in these files, so they are declared
    // without ComImport and CoClass; each only joins its class to the class's default interface.
    public interface TallalorHostManager : ITallalorHostManager
    {
    }

    public interface IntDummyModuleList : IIntDummyModuleList
    {
    }

    public interface IntModuleManager : IIntModuleManager
    {
    }

    public interface IntSessionManager : IIntSessionManager
    {
    }
}
