/*
 * Modes taken by OpenSession and returned by GetMode, numbered 0 to 2.
 */
namespace WelleZa
{
    public enum EWelleZaMode
    {
        WELLEZA_ONLINE = 0,
        WELLEZA_OFFLINE = 1,
        WELLEZA_TEST = 2,
    }
}
