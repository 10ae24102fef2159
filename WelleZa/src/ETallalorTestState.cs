/*
 * States returned by GetTestState, numbered 0 to 3; zero is stopped.
 */
namespace WelleZa
{
    public enum ETallalorTestState
    {
        TALLALOR_TEST_STOPPED = 0,
        TALLALOR_TEST_STARTING = 1,
        TALLALOR_TEST_RUNNING = 2,
        TALLALOR_TEST_STOPPING = 3,
    }
}
