/*
 * Reads a binary waveform file into memory. The BinaryReader is either given to the constructor or
 * opened by Open from a file name, and Close closes it. For each waveform, Open keeps the header
 * object, which records where its buffers' data begin. LoadData later seeks back to the first
 * buffer of the chosen waveform and converts its samples into a float array, negated if asked, and
 * returns the waveform's x increment. Dump gathers the text of all header objects into this
 * reader's Writer.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace TelbeRen.SerialDecode.FileFormats.Bin
{
    /// <summary>
    /// Reads the file header, then one waveform header with its buffers per WaveformCount entry.
    /// </summary>
    public class BinFileReader
    {
        BinaryReader m_binFile;
        BinFileHeader m_FileHeader;
        List<BinFileWaveformHeader> m_waveformHeaders;
        string m_filename;

        private System.IO.StringWriter m_Writer = new System.IO.StringWriter();
        public System.IO.StringWriter Writer { get { return m_Writer; } }

        // number of waveforms
        public int NumberOfWaveForms { get { return m_FileHeader.WaveformCount; } }

        /// <summary>
        /// With no stream here, Open must be given a file name, because the header load reads
        /// through m_binFile.
        /// </summary>
        public BinFileReader(BinaryReader stream = null)
        {
            m_binFile = stream;
            m_FileHeader = new BinFileHeader();
            m_waveformHeaders = new List<BinFileWaveformHeader>();
        }

        public void Open(string filename = null)
        {
            m_filename = filename;
            if (filename != null)
            {
                // FileShare.Read lets other readers open the file at the same time, but not
                // writers.
                var fileStream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
                m_binFile = new BinaryReader(fileStream);
            }

            // load the header
            m_FileHeader.Load(m_binFile);

            // number of waveforms
            for (var i = 0; i < m_FileHeader.WaveformCount; i++)
            {
                // create an entry
                var header = new BinFileWaveformHeader();
                // LoadHeader leaves the stream after this waveform's buffer data, which is where
                // the next waveform header starts.
                header.LoadHeader(m_binFile);
                m_waveformHeaders.Add(header);
            }
        }

        public void Close()
        {
            m_binFile.Close();
        }

        public double LoadData(out float[] data, int waveformSelect = 0, bool invert = false)
        {
            float invertScale = 1.0f;
            if (invert)
                invertScale = -1.0f;

            // Valid selections run from 0 to Count - 1; with 2 waveforms, a waveformSelect of 2
            // throws.
            if (m_waveformHeaders.Count <= waveformSelect)
                throw new System.IndexOutOfRangeException("waveform contains only " + m_waveformHeaders.Count.ToString() + " waveforms");

            // using the header information read in the dtata
            int nPoints = m_waveformHeaders[waveformSelect].nPoint;
            double xIncrement = m_waveformHeaders[waveformSelect].xIncrement;
            int nOfBuffers = m_waveformHeaders[waveformSelect].nBuffers;
            // Only the first buffer is read, whatever the header says; LoadBuffers steps over the
            // others.
            nOfBuffers = 1;
            data = null;
            for (var i = 0; i < nOfBuffers; i++)
            {
                // the position in the stream moves with the reads and writes
                // so we need to set it to the start of data each time
                m_binFile.BaseStream.Seek(m_waveformHeaders[waveformSelect].GetWaveformBuffer(i).m_startOfData, SeekOrigin.Begin);

                short bufferType = m_waveformHeaders[waveformSelect].GetWaveformBuffer(i).m_bufferType;

                // Refuses a point count larger than the bytes left after the data start; for
                // example, 1000 points need 4000 bytes.
                long bytesAvailable = m_binFile.BaseStream.Length - m_binFile.BaseStream.Position;
                if (nPoints < 0 || (long)nPoints * sizeof(float) > bytesAvailable)
                    throw new System.IO.FileLoadException("Truncated Waveform");

                data = new float[nPoints];

                // Normal, min and max buffers all hold raw floats and are read the same way; any
                // other buffer type throws.
                if ((bufferType == (short)e_WaveForm.PB_DATA_NORMAL) |
                    (bufferType == (short)e_WaveForm.PB_DATA_MIN) |
                    (bufferType == (short)e_WaveForm.PB_DATA_MAX))
                {
                    // With a single buffer, i is 0, so the samples fill the array from index 0.
                    var offset = i * nPoints;
                    for (var j = 0; j < nPoints; j++)
                        data[offset + j] = m_binFile.ReadSingle() * invertScale;
                }
                else
                {
                    throw new System.NotSupportedException("unsupported buffer type " + bufferType.ToString());
                }
            }
            // The caller gets the time step between samples here; the samples themselves come back
            // through data.
            return xIncrement;
        }

        public void Dump()
        {
            Writer.WriteLine("file name<" + m_filename + ">");
            m_FileHeader.Dump();
            Writer.Write(m_FileHeader.Writer.ToString());
            // Clearing the child's buffer keeps a later Dump from copying the same text twice.
            m_FileHeader.Writer.GetStringBuilder().Clear();
            for (var i = 0; i < m_waveformHeaders.Count; i++)
            {
                m_waveformHeaders[i].Dump();
                Writer.Write(m_waveformHeaders[i].Writer.ToString());
                m_waveformHeaders[i].Writer.GetStringBuilder().Clear();
            }
        }
    }
}
