using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;

namespace TelbeRen.SerialDecode.FileFormats.Bin
{
    /// <summary>
    /// Builds a file as header, then waveform header plus buffer per waveform, rewriting the file
    /// header after each waveform.
    /// </summary>
    public class BinFileWriter
    {
        BinaryWriter m_stream;
        BinFileHeader m_binFileHeader;
        List<BinFileWaveformHeader> m_waveformHeaders;
        int m_waveFormCnt;
        int m_currentFileSize;

        public BinFileWriter(BinaryWriter stream)
        {
            m_binFileHeader = new BinFileHeader();
            m_waveformHeaders = new List<BinFileWaveformHeader>();
            m_stream = stream;
            // Truncates any existing content in the stream.
            m_stream.BaseStream.SetLength(0);
            m_currentFileSize = 0;
        }

        // create a file
        public void Create(int howManyWaveForms)
        {
            // clear the file
            m_stream.BaseStream.SetLength(0);


            // write the header
            m_binFileHeader.Write(m_stream);
        }

        // add a wave form to this file
        public void WriteWaveForm(float[] data, double xIncrement, string frameName = "", string channelName = "")
        {
            // Moves to the end of the previous waveform's data; the first waveform follows the
            // file header directly.
            SeekToWaveform(m_waveFormCnt);
            m_waveFormCnt++;
            m_binFileHeader.WaveformCount = m_waveFormCnt;

            // create a waveform header
            var waveformHeader = new BinFileWaveformHeader();
            waveformHeader.m_headerSize = 140; // this is the header size
            waveformHeader.m_waveformType = (int)e_WaveForm.PB_DATA_NORMAL;
            waveformHeader.m_nWaveformBuffers = 1;
            waveformHeader.m_nPoints = data.Length;
            waveformHeader.m_xIncrement = xIncrement;
            // Strings are left-padded to the fixed field widths; longer inputs overflow the width
            // and shift the layout.
            waveformHeader.m_dateString = System.DateTime.Today.ToString("d", CultureInfo.InvariantCulture).PadLeft(16).ToCharArray();
            waveformHeader.m_timeString = System.DateTime.Now.ToString("t", CultureInfo.InvariantCulture).PadLeft(16).ToCharArray();
            waveformHeader.m_frameString = frameName.PadLeft(24).ToCharArray();
            waveformHeader.m_waveformString = channelName.PadLeft(16).ToCharArray();

            // write the header to file
            waveformHeader.WriteHeader(m_stream);
            // write the buffers to the file
            waveformHeader.WriteBuffer(m_stream, 0, data);

            // add to the collection of headers
            m_waveformHeaders.Add(waveformHeader);

            // wite the new data to the file
            m_currentFileSize = (int)m_stream.BaseStream.Position;
            // The cast to int above restricts files to below 2 GB.
            m_binFileHeader.ByteSize = m_currentFileSize;
            // UpdateHeader leaves the stream at offset 12, which is why the next call seeks first.
            m_binFileHeader.UpdateHeader(m_stream);

        }

        private void SeekToWaveform(int waveFormIndex)
        {
            if (waveFormIndex > m_waveFormCnt)
                throw new System.ArgumentOutOfRangeException();
            if (0 != waveFormIndex)
            {
                var header = m_waveformHeaders[waveFormIndex - 1];
                var buffer = header.GetWaveformBuffer(0);
                var offset = (int)buffer.m_endOfData;
                m_stream.Seek(offset, SeekOrigin.Begin);
            }
        }

        /// <summary>
        /// Writes the file header and each waveform header to outStream.
        /// </summary>
        public void Dump(TextWriter outStream)
        {

            m_binFileHeader.Dump();
            outStream.Write(m_binFileHeader.Writer.ToString());
            m_binFileHeader.Writer.GetStringBuilder().Clear();

            for (var i = 0; i < m_waveformHeaders.Count; i++)
            {
                m_waveformHeaders[i].Dump();
                outStream.Write(m_waveformHeaders[i].Writer.ToString());
                m_waveformHeaders[i].Writer.GetStringBuilder().Clear();
            }
        }
    }
}
