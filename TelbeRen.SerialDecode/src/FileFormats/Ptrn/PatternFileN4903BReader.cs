/*
 * Loads .ptrn files through PatternFileHeader and returns their bits as a '0'/'1' string for
 * Digitizer. Open parses the header, LoadData reads the data according to the header's Format, and
 * Close closes the reader given to Open.
 */
using System;
using System.IO;
using System.Text;

namespace TelbeRen.SerialDecode.FileFormats.Ptrn
{
    public class PatternFileN4903BReader
    {
        private BinaryReader m_binFile;
        private PatternFileHeader m_FileHeader;

        internal PatternFileHeader Header { get { return m_FileHeader; } }

        public PatternFileN4903BReader()
        {
            m_binFile = null;
            m_FileHeader = new PatternFileHeader();
        }

        public void Open(BinaryReader reader)
        {
            m_binFile = reader;
            m_FileHeader.Load(m_binFile, 0);
        }

        public void Close()
        {
            m_binFile.Close();
        }

        public double LoadData(out string data, int waveformSelect = 0, bool invert = false)
        {
            StringBuilder dataString = new StringBuilder();

            switch (m_FileHeader.Format)
            {
                case PatternFileHeader.PtrnFormat.Bin:
                    m_binFile.BaseStream.Seek(m_FileHeader.m_startOfData, System.IO.SeekOrigin.Begin);
                    try
                    {
                        // Reads Length bits rounded up to whole bytes, each written most
                        // significant bit first. Length 100 reads 13 bytes and yields 104
                        // characters, so up to seven bits past Length remain. If the file ends
                        // early, the exception ends the loop and the bits already read are kept.
                        for (long i = 0; i < (m_FileHeader.Length + 7) / 8; i++)
                        {
                            dataString.Append(Convert.ToString(m_binFile.ReadByte(), 2).PadLeft(8, '0'));
                        }
                    }
                    catch (Exception) { }
                    data = dataString.ToString();
                    break;
                case PatternFileHeader.PtrnFormat.Dual:
                    // Dual data is read as text up to the end of the stream and returned
                    // unchanged.
                    StreamReader reader = new StreamReader(m_binFile.BaseStream);
                    reader.BaseStream.Seek(m_FileHeader.m_startOfData, System.IO.SeekOrigin.Begin);
                    data = reader.ReadToEnd();
                    break;
                case PatternFileHeader.PtrnFormat.Hex:
                case PatternFileHeader.PtrnFormat.Text:
                default:
                    throw new NotSupportedException();
            }
            // Always returns 0; Digitizer ignores the value.
            return 0;
        }

        public void Dump()
        {
            m_FileHeader.Dump();
        }
    }
}
