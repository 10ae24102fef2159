/*
 * Reads a text waveform file. Open opens it for shared reading and parses the key: value header
 * through CsvFileHeader, closing the file again if parsing fails. LoadData then reads one line per
 * header point from where the header left off. Dump copies the header's text into Writer.
 */
using System;
using System.Globalization;
using System.IO;

namespace TelbeRen.SerialDecode.FileFormats.Csv
{
    class CsvFile
    {
        StreamReader m_file;
        CsvFileHeader m_FileHeader;
        string m_filename;

        private StringWriter m_Writer = new StringWriter();
        public StringWriter Writer { get { return m_Writer; } }


        public CsvFileHeader Header { get { return m_FileHeader; } }


        public CsvFile()
        {
            m_file = null;
            m_FileHeader = new CsvFileHeader();
        }

        public void Open(string filename)
        {
            m_filename = filename;
            var fileStream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            m_file = new StreamReader(fileStream);
            try
            {
                m_FileHeader.Load(m_file);
            }
            catch
            {
                // Closes the file before rethrowing, so a header that fails to parse does not
                // leave it open.
                m_file.Close();
                throw;
            }
        }

        public void Close()
        {
            m_file.Close();
        }

        public double LoadData(out float[] data, int waveformSelect = 0, bool invert = false)
        {
            float invertScale = 1.0f;
            if (invert)
                invertScale = -1.0f;

            // The header's point count sets both the array size and the number of lines read.
            data = new float[m_FileHeader.NumberOfPoints];
            for (var i = 0; i < m_FileHeader.NumberOfPoints; i++)
            {
                var line = m_file.ReadLine();
                // Any run of spaces, semicolons, commas or tabs separates columns; the sample value
                // is the second column.
                var arr = line.Split(new[] { ' ', ';', ',', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                // Invariant culture means the value always uses a decimal point. For example,
                // "1e-9;0.25" gives 0.25, or -0.25 when inverted.
                data[i] = Convert.ToSingle(arr[1], CultureInfo.InvariantCulture) * invertScale;
            }
            // Returns 0 instead of the header's XInc; the sample step is available through
            // Header.XInc.
            return 0;
        }

        public void Dump()
        {
            Writer.WriteLine("file name<" + m_filename + ">");
            m_FileHeader.Dump();
            Writer.Write(m_FileHeader.Writer.ToString());
            m_FileHeader.Writer.GetStringBuilder().Clear();

        }

    }
}
