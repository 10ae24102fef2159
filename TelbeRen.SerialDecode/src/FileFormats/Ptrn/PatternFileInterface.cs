/*
 * Declares the load, write, verify and dump operations that pattern file types implement.
 */
using System.IO;

namespace TelbeRen.SerialDecode.FileFormats.Ptrn
{
    interface PatternFileInterface
    {
        long Load(BinaryReader binaryReader, int startingPos = 0);
        void Write(BinaryWriter binWriter);
        void Verify();

        void Dump();
    }
}
