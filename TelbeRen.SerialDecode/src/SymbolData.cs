/*
 * Models 16-byte symbols tagged as data blocks or ordered sets and prints them one per line
 * through SymbolDumper. The constructor keeps a reference to the caller's array, not a copy.
 * SymbolDumper checks the byte count, names ordered sets by their first byte and data blocks as
 * DATA, and writes the bytes as comma-separated lowercase hex followed by the bit index.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace TelbeRen.SerialDecode {
    public class DataBlock : SymbolData {
	    public DataBlock(byte[] data, long index) : base(data, index) { }

        public override bool IsOrderedSet { get { return false; } }
    }

    public class OrderedSet : SymbolData  {
        /// <summary>
        /// A default ordered set is 16 zero bytes at bit index 0, which the dumper labels EIEOS.
        /// </summary>
        public OrderedSet() : base(new byte[16], 0) { }
        public OrderedSet(byte[] data, long index) : base(data, index) { }

        public override bool IsOrderedSet { get { return true; } }
    }

    public  abstract class SymbolData {
	    public const int ByteCount = 16;

        public abstract bool IsOrderedSet { get; }

        public SymbolData(byte[] data, long index) {
	        Data = data;
	        BitIndex = index;
        }

	    public long BitIndex {
            get;
            private set;
	    }

	    public byte[] Data {
            get;
            private set;
	    }

	    /// <summary>
	    /// Each call creates a new dumper that writes to the console.
	    /// </summary>
	    public void Dump() {
		    SymbolDumper dumper = new SymbolDumper();
		    dumper.Dump(this);
	    }

    }

    class SymbolDumper {

	    private readonly Dictionary<int, string> Identifiers;
	    private TextWriter m_OutputWriter;
	    public SymbolDumper() {
		    Identifiers = new Dictionary<int, string>();
		    Identifiers.Add(0x66, "EIOS");
		    Identifiers.Add(0xE1, "SDS");
		    Identifiers.Add(0x1E, "TS1");
		    Identifiers.Add(0x2D, "TS2");
		    Identifiers.Add(0x00, "EIEOS");
		    Identifiers.Add(0xAA, "SKP");

            m_OutputWriter = System.Console.Out;
	    }

	    /// <summary>
	    /// Redirects output to a new file, which Close later closes; Close never closes the
	    /// console.
	    /// </summary>
	    public SymbolDumper Init(string filename) {
		    m_OutputWriter = new StreamWriter(filename);
		    return this;
	    }

	    public SymbolDumper Init() {
		    m_OutputWriter = System.Console.Out;
		    return this;
	    }

	    public SymbolDumper Close() {
            if (m_OutputWriter != System.Console.Out)
		    {
                m_OutputWriter.Close();
		    }
		    return this;
	    }

	    public SymbolDumper Dump(SymbolData data) {
		    CheckByteCount(data);
		    string word = GetIdentifier(data);
            DumpSymbol(word, data.Data, data.BitIndex);
            return this;
	    }

	    /// <summary>
	    /// Any length other than 16 throws, so a DataBlock built from a different-sized array
	    /// cannot be dumped.
	    /// </summary>
	    private static void CheckByteCount(SymbolData data) {
            if (data.Data.Length != SymbolData.ByteCount)
		    {
                throw new NotImplementedException(string.Format("data contains {0} bytes instead of {1}", data.Data.Length, SymbolData.ByteCount));
		    }
	    }

	    private string GetIdentifier(SymbolData data) {
		    string word = null;

		    if (data.IsOrderedSet)
		    {
			    // A first byte that is not in the table throws KeyNotFoundException.
			    word = Identifiers[data.Data[0]];
		    }
		    else
		    {
                word = "DATA";
            }
		    return word;
	    }

	    /// <summary>
	    /// A TS1 set at bit 320 prints as "  TS1:1e,…,00 @ bit index    320": the label is padded
	    /// to six characters and each byte to two lowercase hex digits. The byte-count check
	    /// guarantees that payload[i] exists after the loop.
	    /// </summary>
	    private void DumpSymbol(string ordedSet, byte[] payload, long index) {
            m_OutputWriter.Write((ordedSet + ":").PadLeft(6));
		    int i = 0;
		    for (; i < payload.Length - 1; i++) {
                m_OutputWriter.Write(Convert.ToString(payload[i], 16).PadLeft(2, '0') + ",");
		    }
            m_OutputWriter.Write(Convert.ToString(payload[i], 16).PadLeft(2, '0'));
            m_OutputWriter.WriteLine(" @ bit index " + index.ToString().PadLeft(6));
	    }
    }
}
