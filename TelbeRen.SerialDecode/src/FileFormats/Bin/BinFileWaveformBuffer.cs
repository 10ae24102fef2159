using System.IO;

namespace TelbeRen.SerialDecode.FileFormats.Bin
{
    /// <summary>
    /// Buffer header of 12 bytes (Int32 size, Int16 type, Int16 bytes per point, Int32 byte count)
    /// followed by the samples.
    /// </summary>
    class BinFileWaveformBuffer
    {
        public int m_headerSize;            // this header size followed by the extra data id this header size is > bytes read
        public short m_bufferType;
        public short m_bytesPerPoint;       // 4 -> float
        public int m_bufferSize;            // number of bytes
        public long m_startOfData;
        public long m_endOfData;

        public BinFileWaveformBuffer()
        {
            m_headerSize = 12;
        }

        public void Write(BinaryWriter binaryWriter, float[] data)
        {
            m_startOfData = binaryWriter.BaseStream.Position;
            m_bytesPerPoint = 4; // float
            // Ordinary float samples.
            m_bufferType = (short)e_WaveForm.PB_DATA_NORMAL;
            // For example 1,000 floats give 4,000 bytes.
            m_bufferSize = (data.Length) * m_bytesPerPoint;
            binaryWriter.Write(m_headerSize);
            binaryWriter.Write(m_bufferType);
            binaryWriter.Write(m_bytesPerPoint);
            binaryWriter.Write(m_bufferSize);

            // write the data
            for (var i = 0; i < data.Length; i++)
            {
                binaryWriter.Write(data[i]);
            }

            // The writer seeks here to append the next waveform.
            m_endOfData = binaryWriter.BaseStream.Position;
        }
    }
}
