/*
 * Mode type taken by SetTestMode; zero, the default, is continuous.
 */
namespace WelleZa
{
    public enum ETallalorTestMode
    {
        TALLALOR_TEST_CONTINUOUS = 0,
        TALLALOR_TEST_ONCE = 1,
    }
}
