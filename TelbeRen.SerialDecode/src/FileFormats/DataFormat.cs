/*
 * Five data format constants, implicitly numbered 0 through 4.
 */
namespace TelbeRen.SerialDecode.FileFormats
{
    enum DataFormat
    {
        BIT_ASCII,
        BIT_BINARY,
        B8B10_ASCII,
        B128B130_ASCII,
        B128B132_ASCII
    }
}
