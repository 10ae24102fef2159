/*
 * Describes one waveform in the binary file: a 140-byte fixed header followed by a set of buffer
 * records. The header holds counts, x-axis scaling, units, four fixed-width text fields, a time
 * tag and a segment index. LoadHeader reads the fixed fields, skips any header bytes beyond 140
 * and then calls LoadBuffers. LoadBuffers records each buffer's data offset and seeks past the
 * data, so the stream ends at the next waveform. WriteHeader emits the same fields in the same
 * order, then WriteBuffer appends a buffer record with its samples and keeps it, so its end offset
 * can later be reached through GetWaveformBuffer.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace TelbeRen.SerialDecode.FileFormats.Bin
{
    class BinFileWaveformHeader
    {
        // Private members
        internal int m_headerSize;
        internal int m_waveformType;
        internal int m_nWaveformBuffers;
        internal int m_nPoints;
        internal int m_count;
        internal float m_xDisplayRange;                     // FLOAT
        internal Double m_xDisplayOrigin;                   // DOUBLE
        internal Double m_xIncrement;                       // DOUBLE
        internal Double m_xOrigin;                          // DOUBLE
        internal int m_xUnits;
        internal int m_yUnits;
        /// <summary>
        /// WriteHeader writes these arrays as they are, so each must have its fixed length (16, 16,
        /// 24 and 16 chars) for the record to stay 140 bytes and load back.
        /// </summary>
        internal char[] m_dateString;                       // CHAR or LIST of CHARs
        internal char[] m_timeString;                       // CHAR or LIST of CHARs
        internal char[] m_frameString;                      // CHAR or LIST of CHARs
        internal char[] m_waveformString;                   // CHAR or LIST of CHARs (source)
        internal double m_timeTag;
        internal System.UInt32 m_segmentIndex;


        // waveform buffers
        private List<BinFileWaveformBuffer> m_waveformBuffers;

        /// <summary>
        /// The offset just after the waveform header, where the first buffer record begins.
        /// </summary>
        private long m_dataStartPos;

        // these are fixed size strings
        const int m_dateStringSz = 16;
        const int m_timeStringSz = 16;
        const int m_frameStringSz = 24;
        const int m_waveformStringSz = 16;
        /// <summary>
        /// The sum of the fixed fields LoadHeader reads: five Int32 (20) + a float (4) + three
        /// doubles (24) + two Int32 (8) + 16 + 16 + 24 + 16 chars (72) + a double (8) + a UInt32
        /// (4) = 140, with one byte per char.
        /// </summary>
        const int m_totalHeaderSz = 140;

        /// <summary>
        /// The stream offset after WriteHeader, where the first buffer record is written.
        /// </summary>
        long m_WaveFormBufferStart;

        private System.IO.StringWriter m_Writer = new System.IO.StringWriter();
        public System.IO.StringWriter Writer { get { return m_Writer; } }

        public int WaveformType { get { return m_waveformType; } set { m_waveformType = value; } }
        public int nBuffers { get { return m_nWaveformBuffers; } }
        public long DataPos { get { return m_dataStartPos; } }
        public Double xIncrement { get { return m_xIncrement; } set { m_xIncrement = value; } }
        public int nPoint { get { return m_nPoints; } }

        public BinFileWaveformHeader()
        {
            // A new header assumes the standard 140-byte size until LoadHeader reads the stored
            // one.
            m_headerSize = m_totalHeaderSz;
            m_waveformBuffers = new List<BinFileWaveformBuffer>();
        }

        public void LoadHeader(BinaryReader binaryReader)
        {
            // The number of bytes the field reads below consume; it is used to find any extra
            // header bytes.
            var bytesRead = m_totalHeaderSz;

            m_headerSize = binaryReader.ReadInt32();
            m_waveformType = binaryReader.ReadInt32();
            m_nWaveformBuffers = binaryReader.ReadInt32();
            m_nPoints = binaryReader.ReadInt32();
            m_count = binaryReader.ReadInt32();
            m_xDisplayRange = binaryReader.ReadSingle();
            m_xDisplayOrigin = binaryReader.ReadDouble();
            m_xIncrement = binaryReader.ReadDouble();
            m_xOrigin = binaryReader.ReadDouble();
            m_xUnits = binaryReader.ReadInt32();
            m_yUnits = binaryReader.ReadInt32();
            m_dateString = binaryReader.ReadChars(m_dateStringSz);
            m_timeString = binaryReader.ReadChars(m_timeStringSz);
            m_frameString = binaryReader.ReadChars(m_frameStringSz);
            m_waveformString = binaryReader.ReadChars(m_waveformStringSz);
            m_timeTag = binaryReader.ReadDouble();
            m_segmentIndex = binaryReader.ReadUInt32();

            // A stored size above 140 means extra bytes follow the known fields, so 148 skips 8. A
            // smaller stored size causes no seek, and the 140 bytes already read stand.
            if ((m_headerSize - bytesRead) > 0)
            {
                binaryReader.BaseStream.Seek(m_headerSize - bytesRead, SeekOrigin.Current);
            }

            // Recorded before the buffers are read, so it points at the first buffer record.
            m_dataStartPos = binaryReader.BaseStream.Position;

            // Must come last, because the buffer records follow the header directly in the stream.
            LoadBuffers(binaryReader);
        }

        public void Dump()
        {
            Writer.WriteLine("WaveForm header:");
            Writer.WriteLine("         headerSize  <" + m_headerSize.ToString() + ">");
            Writer.WriteLine("         waveformType  <" + m_waveformType.ToString() + ">");
            Writer.WriteLine("         nWaveformBuffers  <" + m_nWaveformBuffers.ToString() + ">");
            Writer.WriteLine("         nPoints  <" + m_nPoints.ToString() + ">");
            Writer.WriteLine("         count  <" + m_count.ToString() + ">");
            Writer.WriteLine("         xDisplayRange  <" + m_xDisplayRange.ToString() + ">");
            Writer.WriteLine("         xDisplayOrigin  <" + m_xDisplayOrigin.ToString() + ">");
            Writer.WriteLine("         xIncrement  <" + m_xIncrement.ToString() + ">");
            Writer.WriteLine("         xOrigin  <" + m_xOrigin.ToString() + ">");
            Writer.WriteLine("         xUnits  <" + m_xUnits.ToString() + ">");
            Writer.WriteLine("         yUnits  <" + m_yUnits.ToString() + ">");
            Writer.WriteLine("         dateString  <" + new string(m_dateString) + ">");
            Writer.WriteLine("         timeString  <" + new string(m_timeString) + ">");
            Writer.WriteLine("         frameString  <" + new string(m_frameString) + ">");
            Writer.WriteLine("         waveformString  <" + new string(m_waveformString) + ">");
            Writer.WriteLine("         timeTag  <" + m_timeTag.ToString() + ">");
            Writer.WriteLine("         segmentIndex  <" + m_segmentIndex.ToString() + ">");

            // Lists each buffer record that was loaded or written for this waveform.
            for (var i = 0; i < m_waveformBuffers.Count; i++)
            {
                Writer.WriteLine("         Buffer Number " + i.ToString());
                Writer.WriteLine("         header size  <" + m_waveformBuffers[i].m_headerSize.ToString());
                Writer.WriteLine("         buffer type  <" + m_waveformBuffers[i].m_bufferType.ToString());
                Writer.WriteLine("     bytes per point  <" + m_waveformBuffers[i].m_bytesPerPoint.ToString());
                Writer.WriteLine("         buffer size  <" + m_waveformBuffers[i].m_bufferSize.ToString());
                Writer.WriteLine("         header size  <" + m_waveformBuffers[i].m_headerSize.ToString());
            }
        }

        /// <summary>
        /// Reads each buffer header and moves past its data so that the next waveform header can be
        /// read.
        /// </summary>
        public void LoadBuffers(BinaryReader binaryReader)
        {
            // The count comes from the header just read; with zero buffers, the stream stays at
            // the end of the header.
            var numberOfBuffers = m_nWaveformBuffers;

            // load tthe buffer headers
            for (var i = 0; i < numberOfBuffers; i++)
            {
                var buffer = new BinFileWaveformBuffer();
                buffer.m_headerSize = binaryReader.ReadInt32();
                buffer.m_bufferType = binaryReader.ReadInt16();
                buffer.m_bytesPerPoint = binaryReader.ReadInt16();
                buffer.m_bufferSize = binaryReader.ReadInt32();

                // The size of the buffer header is 12, skip to start of data if needed
                int bufferHeaderSize = 12;
                // Each buffer header is a 4-byte size, two 2-byte shorts and a 4-byte size, 12
                // bytes in all. A stored size above 12 means extra bytes come before the samples,
                // so 16 skips 4.
                if ((buffer.m_headerSize - bufferHeaderSize) > 0)
                {
                    binaryReader.BaseStream.Seek(buffer.m_headerSize - bufferHeaderSize, SeekOrigin.Current);
                }

                // mark the position of the waveform data
                buffer.m_startOfData = binaryReader.BaseStream.Position;
                // Seeks by the stored byte count, which leaves the stream at the next buffer or
                // waveform header.
                binaryReader.BaseStream.Seek(buffer.m_bufferSize, SeekOrigin.Current);

                m_waveformBuffers.Add(buffer);
            }
        }

        public void WriteHeader(BinaryWriter binaryWriter)
        {
            // Uses the same order and widths that LoadHeader reads, so a written header loads back
            // field for field.
            binaryWriter.Write(m_headerSize);
            binaryWriter.Write(m_waveformType);
            binaryWriter.Write(m_nWaveformBuffers);
            binaryWriter.Write(m_nPoints);
            binaryWriter.Write(m_count);
            binaryWriter.Write(m_xDisplayRange);
            binaryWriter.Write(m_xDisplayOrigin);
            binaryWriter.Write(m_xIncrement);
            binaryWriter.Write(m_xOrigin);
            binaryWriter.Write(m_xUnits);
            binaryWriter.Write(m_yUnits);
            binaryWriter.Write(m_dateString);
            binaryWriter.Write(m_timeString);
            binaryWriter.Write(m_frameString);
            binaryWriter.Write(m_waveformString);
            binaryWriter.Write(m_timeTag);
            binaryWriter.Write(m_segmentIndex);

            m_WaveFormBufferStart = binaryWriter.BaseStream.Position;
        }

        public void WriteBuffer(BinaryWriter binaryWriter, uint bufferIndex, float[] data)
        {
            // An index equal to the current count passes this check, and one above it throws.
            // Whatever index passes, the new buffer is appended at the end of the list.
            if (bufferIndex > (uint)m_waveformBuffers.Count)
            {
                throw new ArgumentOutOfRangeException();
            }

            // create a buffer
            var buffer = new BinFileWaveformBuffer();
            // Buffer.Write sets the bytes per point again and derives the buffer size at 4 bytes
            // per sample, so 1000 samples give 4000.
            buffer.m_bytesPerPoint = 4;
            buffer.m_headerSize = 12;

            // write the header and the data
            buffer.Write(binaryWriter, data);

            // add to the buffer array
            m_waveformBuffers.Add(buffer);
        }

        public BinFileWaveformBuffer GetWaveformBuffer(int index)
        {
            // An index outside the loaded or written buffers throws ArgumentOutOfRangeException,
            // as List indexing does.
            return m_waveformBuffers[index];
        }
    }
}
