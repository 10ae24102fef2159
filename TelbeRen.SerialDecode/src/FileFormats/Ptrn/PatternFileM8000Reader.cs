/*
 * Reads pattern files whose header is a PatternFileM8000Header and returns their symbols as one
 * string. Open must run first: it keeps the reader and parses the header, and the header's Format
 * then selects how LoadData reads the rest of the stream. Close closes the BinaryReader that was
 * passed to Open.
 */
using System;
using System.IO;
using System.Text;

namespace TelbeRen.SerialDecode.FileFormats.Ptrn
{
    internal class PatternFileM8000Reader
    {
        private BinaryReader m_binFile;
        private PatternFileM8000Header m_FileHeader;

        internal PatternFileInterface Header { get { return m_FileHeader; } }

        public PatternFileM8000Reader()
        {
            m_binFile = null;
            m_FileHeader = new PatternFileM8000Header();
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

        public void LoadData(out string data, int waveformSelect = 0, bool invert = false)
        {
            StringBuilder dataString = new StringBuilder();

            switch (m_FileHeader.Format)
            {
                case PatternFileM8000Header.SymbolEncoding.BIT:
                    // BIT data is stored as text, so everything from m_startOfData to the end is
                    // returned as a single string.
                    StreamReader reader = new StreamReader(m_binFile.BaseStream);
                    reader.BaseStream.Seek(m_FileHeader.m_startOfData, System.IO.SeekOrigin.Begin);
                    data = reader.ReadToEnd();
                    break;

                case PatternFileM8000Header.SymbolEncoding.B128B132:
                    // Starts at the current position, which header loading left at the start of
                    // the data. Each record is 33 characters followed by three parameter bytes,
                    // the size of the M8000Params 128/132 array; the bytes are read to step past
                    // them and are not added to data. A record cut short at the end makes ReadChar
                    // or ReadByte throw EndOfStreamException.
                    while (m_binFile.BaseStream.Position < m_binFile.BaseStream.Length)
                    {
                        for (int i = 0; i < 33; i++)
                        {
                            dataString.Append(m_binFile.ReadChar());
                        }
                            var parameters = new byte[3];
                        for (int i = 0; i < 3; i++)
                        {
                            parameters[i] = m_binFile.ReadByte();
                        }
                    }
                    data = dataString.ToString();
                    break;
                case PatternFileM8000Header.SymbolEncoding.B8B10:
                case PatternFileM8000Header.SymbolEncoding.B128B130:
                    throw new NotImplementedException();
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
