namespace QuanoRen
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Default interface of TallalorDigRFv4ControlClass, with the class's members, order and
    /// DispIds. Its IID is not in these files, so it is declared without ComImport.
    /// </summary>
    public interface ITallalorDigRFv4Control
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743808)]
        void RegWrite([In] int portHandle, [In] int address, [In] int size, [In] int val);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743809)]
        int RegRead([In] int portHandle, [In] int address, [In] int size);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        void MemRead([In] int portHandle, [In] EDIGRFMemoryType type, [In] int address, [In] int numDWs, [In, Out] ref int pCount, out Array psaMemoryData);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743811)]
        void MemWrite([In] int portHandle, [In] EDIGRFMemoryType type, [In] int address, [In] int numDWs, [In] ref Array psaMemoryData);
    }
}
