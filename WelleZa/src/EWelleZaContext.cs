/*
 * Values returned by GetContext; WELLEZA_NONE is 2, not zero.
 */
namespace WelleZa
{
    public enum EWelleZaContext
    {
        WELLEZA_DLL = 0,
        WELLEZA_EXE = 1,
        WELLEZA_NONE = 2,
    }
}
