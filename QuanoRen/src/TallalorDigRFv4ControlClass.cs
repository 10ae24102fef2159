namespace QuanoRen
{
    /// <summary>
    /// Control Coclass wrapper.
    /// This coclass implements TallalorDigRFv4Control interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport, 
        global::System.Runtime.InteropServices.Guid("13F21A52-0F02-49A0-A773-B8CE163A09C5"), 
        global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None), 
        global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)] 
    public class TallalorDigRFv4ControlClass : 
        QuanoRen.ITallalorDigRFv4Control, QuanoRen.TallalorDigRFv4Control
    {
        /// <summary>
        /// Issues a single register write transaction to the instrument.
        /// </summary>
        /// <see cref="T:QuanoRen.ITallalorDigRFv4Control"/>
        /// <seealso cref="M:QuanoRen.ITallalorDigRFv4Control.RegWrite(System.Int32,System.Int32,System.Int32,System.Int32)"/>
        /// <param name="portHandle">
        /// Port Handle for the Port that the register transaction will be 
        /// transmitted from.
        /// </param>
        /// <param name="address">
        /// Available Registers
        /// </param>
        /// <param name="size">
        /// Size of the data
        /// </param>
        /// <param name="val">
        /// Data to be written
        /// </param>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743808)]
        public virtual extern void RegWrite(
            [global::System.Runtime.InteropServices.In] int portHandle,
            [global::System.Runtime.InteropServices.In] int address,
            [global::System.Runtime.InteropServices.In] int size,
            [global::System.Runtime.InteropServices.In] int val);

        /// <summary>
        /// Issues a single register read transaction to the instrument.
        /// </summary>
        /// <see cref="T:QuanoRen.ITallalorDigRFv4Control"/>
        /// <seealso cref="M:QuanoRen.ITallalorDigRFv4Control.RegRead(System.Int32,System.Int32,System.Int32)"/>
        /// <param name="portHandle">
        /// Port Handle for the Port that the register transaction will be 
        /// transmitted from.
        /// </param>
        /// <param name="address">
        /// Available Registers
        /// </param>
        /// <param name="size">
        /// Size of the data
        /// </param>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743809)]
        public virtual extern int RegRead(
            [global::System.Runtime.InteropServices.In] int portHandle,
            [global::System.Runtime.InteropServices.In] int address,
            [global::System.Runtime.InteropServices.In] int size);

        /// <summary>
        /// Reads the specified memory from the exerciser.
        /// </summary>
        /// <see cref="T:QuanoRen.ITallalorDigRFv4Control"/>
        /// <param name="portHandle">
        /// Port Handle for the Port that the memory transaction will be 
        /// transmitted from.
        /// </param>
        /// <param name="type">
        /// Valid Memory Type
        /// </param>
        /// <param name="address">
        /// Address to read from.
        /// </param>
        /// <param name="numDWs">
        /// Number of dwords to read.
        /// </param>
        /// <param name="pCount">
        /// Dword count passed in and returned.
        /// </param>
        /// <param name="psaMemoryData">
        /// Memory data read from the unit.
        /// </param>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743810)]
        public virtual extern void MemRead(
            [global::System.Runtime.InteropServices.In] int portHandle,
            [global::System.Runtime.InteropServices.In] EDIGRFMemoryType type,
            [global::System.Runtime.InteropServices.In] int address,
            [global::System.Runtime.InteropServices.In] int numDWs,
            [global::System.Runtime.InteropServices.In, global::System.Runtime.InteropServices.Out] 
            ref int pCount,
            out System.Array psaMemoryData);

        /// <summary>
        /// Sends a single memory transaction to the instrument.
        /// </summary>
        /// <see cref="T:QuanoRen.ITallalorDigRFv4Control"/>
        /// <param name="portHandle">
        /// Port Handle for the Port that the memory transaction will be 
        /// transmitted from.
        /// </param>
        /// <param name="type">
        /// Valid Memory Type
        /// </param>
        /// <param name="address">
        /// Address to write to.
        /// </param>
        /// <param name="numDWs">
        /// Number of dwords to write.
        /// </param>
        /// <param name="psaMemoryData">
        /// Memory data to write to the unit.
        /// </param>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(1610743811)]
        public virtual extern void MemWrite(
            [global::System.Runtime.InteropServices.In] int portHandle,
            [global::System.Runtime.InteropServices.In] EDIGRFMemoryType type,
            [global::System.Runtime.InteropServices.In] int address,
            [global::System.Runtime.InteropServices.In] int numDWs,
            [global::System.Runtime.InteropServices.In] ref System.Array psaMemoryData);
    }
}
