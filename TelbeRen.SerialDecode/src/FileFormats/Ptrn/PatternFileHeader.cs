/*
 * Parses the text header of a pattern file, reading it character by character from a BinaryReader.
 * The header is six Key=Value lines in fixed order: Version, Format, Description, Count, Length,
 * Data. Load leaves the stream just past the Data line and stores that position in m_startOfData,
 * which the readers seek to before reading pattern data. Dump writes a summary into the in-memory
 * Writer, not the console.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace TelbeRen.SerialDecode.FileFormats.Ptrn
{
    public class PatternFileHeader : PatternFileInterface
    {
        public enum PtrnFormat
        {
            Dual,
            Hex,
            Text,
            Bin
        }

        private const string m_VersionValueN4903B = "EPA 2.0";
        private const string m_VersionStr = "Version";
        private const string m_FormatStr = "Format";
        private const string m_DescriptionStr = "Description";
        private const string m_CountStr = "Count";
        private const string m_LengthStr = "Length";
        private const string m_DataStr = "Data";

        private StringWriter m_Writer = new StringWriter();

        private string m_Version;
        private PtrnFormat m_Format;
        private string m_Description;
        private uint m_Count;
        private uint m_Length;

        public long m_startOfData;

        public StringWriter Writer { get { return m_Writer; } }

        public uint Length { get { return m_Length; } }

        public string Description { get { return string.Copy(m_Description); } }

        public PtrnFormat Format { get { return m_Format; } }

        public uint NumberOfWaveForms { get { return m_Count; } }

        public PatternFileHeader() { }

        /// <summary>
        /// Throws FileLoadException when the line's key is not the expected one, so lines out of
        /// order fail. Only the text between the first and second '=' is returned, and a line
        /// without '=' makes strings[1] throw IndexOutOfRangeException.
        /// </summary>
        private string GetValue(BinaryReader binaryReader, string key)
        {
            string[] strings = GetLine(binaryReader).Split('=');

            string readKey = strings[0];
            if (key != readKey)
            {
                throw new FileLoadException();
            }

            string value = strings[1];

            return value;
        }

        /// <summary>
        /// Stops at a newline or the end of the stream and drops carriage returns, so LF and CRLF
        /// endings both work; the newline itself is consumed.
        /// </summary>
        private string GetLine(BinaryReader binaryReader)
        {
            StringBuilder builder = new StringBuilder();
            char value;

            while (binaryReader.BaseStream.Position != binaryReader.BaseStream.Length && (value = binaryReader.ReadChar()) != '\n')
            {
                if (value != '\r' && value != '\n')
                {
                    builder.Append(value);
                }
            }

            return builder.ToString();
        }

        public long Load(System.IO.BinaryReader binaryReader, int startingPos = 0)
        {
            m_Version = GetValue(binaryReader, m_VersionStr);
            // Enum.Parse is case-sensitive here, so the value must be exactly Dual, Hex, Text or
            // Bin; Count and Length must parse as unsigned integers, or Convert throws.
            m_Format = (PtrnFormat)Enum.Parse(typeof(PtrnFormat), GetValue(binaryReader, m_FormatStr));
            m_Description = GetValue(binaryReader, m_DescriptionStr);
            m_Count = Convert.ToUInt32(GetValue(binaryReader, m_CountStr));
            m_Length = Convert.ToUInt32(GetValue(binaryReader, m_LengthStr));

            // The Data line's value is discarded; only the stream position after it is used.
            GetValue(binaryReader, m_DataStr);

            m_startOfData = binaryReader.BaseStream.Position;
            return binaryReader.BaseStream.Position;
        }

        public void Write(BinaryWriter binWriter)
        {
            throw new System.NotImplementedException();
        }

        public void Verify() { }

        public void Dump()
        {
            Writer.WriteLine("file header:");
            Writer.WriteLine("        Version <" + m_Version + ">");
            Writer.WriteLine("        Length  <" + Length.ToString() + ">");
            Writer.WriteLine("        WaveForm<" + NumberOfWaveForms.ToString() + ">");
        }
    }
}
