/*
 * Seven module states, numbered 0 to 6; a zero default reads as TALLALOR_MODULE_READY.
 */
namespace WelleZa
{
    public enum ETallalorModuleState
    {
        TALLALOR_MODULE_READY = 0,
        TALLALOR_MODULE_LOCKED = 1,
        TALLALOR_MODULE_REBOOTING = 2,
        TALLALOR_MODULE_NOT_RESPONDING = 3,
        TALLALOR_MODULE_SHUTTING_DOWN = 4,
        TALLALOR_MODULE_SHUT_DOWN = 5,
        TALLALOR_MODULE_STATE_ERROR = 6,
    }
}
