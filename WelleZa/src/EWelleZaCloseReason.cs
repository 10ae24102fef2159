/*
 * Close reasons numbered 0 to 3; a zero default reads as WELLEZA_CLOSE_REQUEST.
 */
namespace WelleZa
{
    public enum EWelleZaCloseReason
    {
        WELLEZA_CLOSE_REQUEST = 0,
        WELLEZA_MODULE_DISCONNECTED = 1,
        WELLEZA_MODULE_ERROR = 2,
        WELLEZA_CLOSE_FORCE = 3,
    }
}
