/*
 * Holds the 12-byte file header of the binary waveform format: a two-char cookie, a two-char
 * version, then the byte size and the waveform count as 32-bit integers. Load reads these fields
 * in that order and then calls Verify to check the cookie. Write emits them in the same order, and
 * UpdateHeader rewinds to offset 0 to rewrite them in place once the counts are known. Dump
 * formats the fields into the Writer buffer, which the owning reader or writer copies out and
 * clears.
 */
using System;
using System.IO;

namespace TelbeRen.SerialDecode.FileFormats.Bin
{
    public class BinFileHeader
    {
        #region Private Data Members
        char[] m_Cookie;
        char[] m_Version;
        int m_ByteSize;
        int m_WaveformCount;
        /// <summary>
        /// Two chars plus two chars plus two Int32 values gives 2 + 2 + 4 + 4 = 12 bytes when each
        /// char encodes as one byte.
        /// </summary>
        private static readonly int ByteLength = 12;
        private static readonly char[] DefaultCookie = { 'A', 'G' };
        private static readonly char[] DefaultVersion = { '1', '0' };
        #endregion

        public BinFileHeader()
        {
            // A new header starts with the expected cookie and version, so it passes Verify and
            // Write emits them without any setup.
            m_Cookie = DefaultCookie;
            m_Version = DefaultVersion;
        }

        private System.IO.StringWriter m_Writer = new System.IO.StringWriter();
        public System.IO.StringWriter Writer { get { return m_Writer; } }

        public string Cookie { get { return new string(m_Cookie); } }
        public string Version { get { return new string(m_Version); } }
        public int ByteSize { get { return m_ByteSize; } set { m_ByteSize = value; } }
        public int WaveformCount { get { return m_WaveformCount; } set { m_WaveformCount = value; } }

        public void Dump()
        {
            Writer.WriteLine("file header:");
            Writer.WriteLine("        Cookie  <" + Cookie + ">");
            Writer.WriteLine("        Version <" + Version + ">");
            Writer.WriteLine("        ByteSize <" + ByteSize.ToString() + ">");
            Writer.WriteLine("        WaveFormCount <" + WaveformCount.ToString() + ">");
        }

        public void Write(BinaryWriter binWriter)
        {
            binWriter.Write(this.m_Cookie);
            binWriter.Write(this.m_Version);
            binWriter.Write(this.m_ByteSize);
            binWriter.Write(this.m_WaveformCount);
        }

        public void Load(BinaryReader binaryReader)
        {
            // This compares the whole stream length with the 12-byte layout, not the bytes
            // remaining after the current position.
            if (binaryReader.BaseStream.Length < BinFileHeader.ByteLength)
            {
                throw new System.IO.FileLoadException("Truncated Header");
            }

            this.m_Cookie = binaryReader.ReadChars(BinFileHeader.DefaultCookie.Length);
            // Reads as many chars as the current version array holds, which is two after
            // construction.
            this.m_Version = binaryReader.ReadChars(this.m_Version.Length);
            this.m_ByteSize = binaryReader.ReadInt32();
            this.m_WaveformCount = binaryReader.ReadInt32();

            Verify();

        }
        public void Verify()
        {
            // Only the cookie is checked; the version is read but not compared.
            if (this.m_Cookie[0] != DefaultCookie[0] ||
                this.m_Cookie[1] != DefaultCookie[1])
            {
                throw new System.IO.FileLoadException("Header error!");
            }

        }

        public void UpdateHeader(BinaryWriter binWriter)
        {
            // Rewinds so the header overwrites the first 12 bytes. The stream is left just after
            // the header, so a caller that appends more data must seek again.
            binWriter.Seek(0, System.IO.SeekOrigin.Begin);
            this.Write(binWriter);
        }

        public override bool Equals(Object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;

            var other = obj as BinFileHeader;

            // Cookie and version are compared through their string forms, so two headers that
            // loaded separate arrays with the same chars still match.
            return ((this.Cookie == other.Cookie) &&
                (this.Version == other.Version) &&
                (this.ByteSize == other.ByteSize) &&
                (this.WaveformCount == other.WaveformCount));
        }
        public override int GetHashCode()
        {
            return this.Cookie.GetHashCode() ^ this.Version.GetHashCode() ^ this.ByteSize.GetHashCode() ^ this.WaveformCount.GetHashCode();
        }

        public override string ToString()
        {
            return "Cookie=" + this.Cookie + ", Version=" + this.Version + ", ByteSize=" + this.ByteSize.ToString() + ", WaveformCount=" + this.WaveformCount.ToString();
        }
    }
}
