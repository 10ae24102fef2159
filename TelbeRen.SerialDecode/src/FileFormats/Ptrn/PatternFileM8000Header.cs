/*
 * Reads and writes the text header of a pattern file as key=value lines, working through
 * BinaryReader and BinaryWriter. Load seeks to the given start and requires the Version line to
 * equal the fixed M8000 value. It parses the Use line into a symbol count, an encoding and mask
 * and squelch flags, then scans for Description and Pack up to the Data line and returns where the
 * pattern data begin. Write emits the same lines in ASCII, turning the enum flags back into the
 * text Load expects. Dump lists the parsed fields in Writer.
 */
using System;
using System.IO;
using System.Text;

namespace TelbeRen.SerialDecode.FileFormats.Ptrn
{
    public class PatternFileM8000Header : PatternFileInterface
    {
        #region private variables

        /// <summary>
        /// The names carry a leading underscore that the header text omits, so ParseUsedAttribute
        /// adds it and Write strips it.
        /// </summary>
        public enum UsedAttribute
        {
            _OFF,
            _ON,
            _0,
            _1,
        };
        public enum SymbolEncoding
        {
            BIT,
            B8B10,
            B128B130,
            B128B132,
        };

        const string m_VersionValueM8000 = @"M8000 1.0.0";
        const string m_VersionStr = @"Version";
        const string m_UseStr = @"Use";
        const string m_PackStr = @"Pack";
        const string m_DescriptionStr = @"Description";
        const string m_DataStr = @"Data";

        string m_Version;
        SymbolEncoding m_symbolEncoding;
        UsedAttribute m_maskUsed;
        UsedAttribute m_squelchUsed;

        long m_Length;
        public long m_startOfData;

        string m_Description;
        uint m_PackValue;

        int m_numOfSymbols;
        private StringWriter m_Writer = new StringWriter();

        #endregion

        #region public properties
        public StringWriter Writer { get { return m_Writer; } }
        public SymbolEncoding Format { get { return m_symbolEncoding; } set { m_symbolEncoding = value; } }
        public long Length { get { return m_Length; } }
        /// <summary>
        /// Always reports one waveform.
        /// </summary>
        public uint NumberOfWaveForms { get { return 1; } }
        public long StartOfData { get { return m_startOfData; } }

        #endregion

        #region ctor
        public PatternFileM8000Header()
        {
            // These defaults stand when the Use line has fewer than four comma-separated fields.
            m_symbolEncoding = SymbolEncoding.BIT;
            m_maskUsed = UsedAttribute._OFF;
            m_squelchUsed = UsedAttribute._OFF;
        }
        #endregion

        #region private metods

        /// <summary>
        /// Reads one char at a time up to a newline or the end of the stream and drops carriage
        /// returns, so both \n and \r\n line endings work.
        /// </summary>
        private string GetLine(BinaryReader binaryReader)
        {
            var currline = new StringBuilder();
            char c;
            while (binaryReader.BaseStream.Position != binaryReader.BaseStream.Length &&
                   (c = binaryReader.ReadChar()) != '\n')
                if (c != '\r' && c != '\n')
                    currline.Append(c);
            return currline.ToString();
        }

        private string GetValue(BinaryReader binaryReader, string key)
        {
            var currline = GetLine(binaryReader);
            var arr = currline.Split('=');
            // The text before the first '=' must equal the key exactly, or loading fails. The
            // value is the text up to any second '='.
            if (key != arr[0])
                throw new FileLoadException();
            return arr[1];
        }
        #endregion

        #region public metods


        public long Load(BinaryReader binaryReader, int startingPos = 0)
        {
            long headerSize = startingPos;
            // The length covers the whole stream, header and data together.
            m_Length = binaryReader.BaseStream.Length;

            // Reading starts at startingPos, so the header does not have to begin at offset 0.
            binaryReader.BaseStream.Seek(startingPos, SeekOrigin.Begin);

            // Read the header
            m_Version = GetValue(binaryReader, m_VersionStr);
            Verify();

            var useStr = GetValue(binaryReader, m_UseStr);
            var arrUse = useStr.Split(',');
            // For example, "Use=128,B8B10,ON,OFF" gives 128 symbols, B8B10 encoding, mask _ON and
            // squelch _OFF.
            m_numOfSymbols = Convert.ToInt32(arrUse[0]);
            if (arrUse.Length > 1)
                m_symbolEncoding = ParseSymbolEncoding(arrUse[1]);
            if (arrUse.Length > 2)
                m_maskUsed = ParseUsedAttribute(arrUse[2]);
            if (arrUse.Length > 3)
                m_squelchUsed = ParseUsedAttribute(arrUse[3]);

            string currLine;
            string[] arrKeyValue;
            // Keys other than Description and Pack are skipped; a header that ends before its Data
            // line is refused.
            do
            {
                if (binaryReader.BaseStream.Position == binaryReader.BaseStream.Length)
                    throw new FileLoadException("Header error!");
                currLine = GetLine(binaryReader);
                headerSize += currLine.Length;
                arrKeyValue = currLine.Split('=');
                if (arrKeyValue[0] == m_DescriptionStr)
                    m_Description = arrKeyValue[1];
                if (arrKeyValue[0] == m_PackStr)
                    m_PackValue = Convert.ToUInt32(arrKeyValue[1]);

            } while (arrKeyValue[0] != m_DataStr);

            // The position just past the Data line, where the pattern data start.
            m_startOfData = binaryReader.BaseStream.Position;
            
            // The same offset is also kept and exposed through StartOfData.
            return m_startOfData;
        }

        /// <summary>
        /// Writes the header lines in the order Load reads them, ending with the Data line.
        /// </summary>
        public void Write(BinaryWriter binWriter)
        {
            var header = new StringBuilder();
            // Writes the fixed version rather than the loaded one, so Verify accepts the result.
            header.Append(m_VersionStr + "=" + m_VersionValueM8000 + "\n");
            // Substring(1) drops the underscore, so _ON is written as ON and reads back through
            // ParseUsedAttribute.
            header.Append(m_UseStr + "=" + m_numOfSymbols.ToString() + "," + m_symbolEncoding.ToString() + ","
                + m_maskUsed.ToString().Substring(1) + "," + m_squelchUsed.ToString().Substring(1) + "\n");
            // When there is no description, the line is left out; Load treats a missing
            // Description line as acceptable.
            if (m_Description != null)
                header.Append(m_DescriptionStr + "=" + m_Description + "\n");
            header.Append(m_PackStr + "=" + m_PackValue.ToString() + "\n");
            header.Append(m_DataStr + "=\n");
            // ASCII gives one byte per character, which matches the way GetLine reads it back.
            binWriter.Write(Encoding.ASCII.GetBytes(header.ToString()));
        }

        private UsedAttribute ParseUsedAttribute(string useAttributeStr)
        {
            return (UsedAttribute)Enum.Parse(typeof(UsedAttribute), "_" + useAttributeStr);
        }

        private SymbolEncoding ParseSymbolEncoding(string symbolEncodingStr)
        {
            return (SymbolEncoding)Enum.Parse(typeof(SymbolEncoding), symbolEncodingStr);
        }

        public void Verify()
        {
            // The comparison is exact and case-sensitive, so any other version string, even one
            // with trailing spaces, is refused.
            if (m_Version != m_VersionValueM8000)
                throw new FileLoadException("Header error!");
        }

        public void Dump()
        {
            Writer.WriteLine("file header:");
            Writer.WriteLine("        Version         <" + m_Version + ">");
            Writer.WriteLine("        NumberOfSymbols <" + m_numOfSymbols.ToString() + ">");
            Writer.WriteLine("        SymbolEncoding  <" + m_symbolEncoding.ToString() + ">");
            Writer.WriteLine("        Mask-Used       <" + m_maskUsed.ToString() + ">");
            Writer.WriteLine("        Squelch-Used    <" + m_squelchUsed.ToString() + ">");
            Writer.WriteLine("        Pack            <" + m_PackValue.ToString() + ">");
        }

        #endregion
    }

}
