/*
 * Four system states, 0 to 3; zero is TALLALOR_SYSTEM_READY.
 */
namespace WelleZa
{
    public enum ETallalorSystemState
    {
        TALLALOR_SYSTEM_READY = 0,
        TALLALOR_SYSTEM_UPDATE_PENDING = 1,
        TALLALOR_SYSTEM_UPDATING = 2,
        TALLALOR_SYSTEM_SHUTTING_DOWN = 3,
    }
}
