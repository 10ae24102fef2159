using System;
using System.IO;

namespace TelbeRen.SerialDecode
{
    /// <summary>
    /// SerialDecode is a stream process that does a statefull decode of a
    /// string of bits, which is just a bit stream, translated into binary ascii readable,
    /// the decoder works in binary order least significant bit first.
    /// </summary>
    public class AnalyzerUSB31
    {
        private const string m_dataHeader = "1100";
        private const string m_orderedSetHeader = "0011";
        private const string m_sync = "001100000000111111110000000011111111000000001111111100000000111111110000000011111111000000001111111100000000111111110000000011111111";
        private const string m_skpos = "0011001100110011001100110011001100110011001100110011001100110011001100110011";
        private string m_data;
        private StringWriter m_Writer = new StringWriter();
        /// <summary>
        /// Special bytes that are header bytes for the ordered sets, Logical Idle is ignored
        /// </summary>
        const byte TSEQ = 0x87, TS1 = 0x1E, TS2 = 0x2D, SYNC = 0x00, SKP = 0xCC, SKPEND = 0x33;
        private uint m_numOfData;
        private uint m_numOfSKP;
        private uint m_numOfSYNC;
        /// <summary>
        /// Counts data blocks since the last SKP set and is cleared when one is parsed.
        /// </summary>
        private uint m_numOfCP9sinceLastSKP = 0;
        private ScramblerUsb31 m_scrambler;
        private bool m_RecoverScramblerState;
        /// <summary>
        /// Stays true until the first aligned signature has loaded the scrambler.
        /// </summary>
        private bool m_scramblerNotReset = true;

        public AnalyzerUSB31()
        {
            m_scrambler = new ScramblerUsb31();
        }
        public StringWriter Writer {
            get {
                return m_Writer;
            } 
        }
        
        /// <summary>
        /// This must be set before DoIt. It holds one character per bit, in received order.
        /// </summary>
        public string Data {
            get { return m_data; }
            set { m_data = value; }
        }

        public bool RecoverScramblerState
        {
            set { m_RecoverScramblerState = value; }
        }

        /// <summary>
        /// statefull decode of the input data, the decoded
        /// output is written to Writer for further analysis
        /// </summary>
        public void DoIt()
        {
            try {
                int index = 0;
                do {
                    int syncIndex = m_data.IndexOf(m_sync, index);
                    int skposIndex = m_data.IndexOf(m_skpos, index);
                    // Whichever pattern comes first wins. Only a SYNC resets the scrambler; a SKP
                    // set is counted later when AnalyzeOrderedSet parses it. If neither is found,
                    // decoding goes on from the current index.
                    if (syncIndex == -1 && skposIndex != -1 || skposIndex != -1 && syncIndex > skposIndex) {
                        index = skposIndex;
                        Writer.WriteLine("Found SKP OS Nr:" + m_numOfSKP.ToString() + " bit offset @" + index);
                    } else if (syncIndex != -1) {
                        index = syncIndex;
                        m_numOfSYNC++;
                        m_scrambler.Reset();
                        Writer.WriteLine("Found SYNC Nr:" + m_numOfSYNC.ToString() + " bit offset @" + index);
                    }
                    else {
                        Writer.WriteLine("Data does not contain a sync ordered set! Cannot Sync on Pattern!");
                    }
                    while (m_data.Length - index > 0) {
                        // This throws ArgumentOutOfRangeException when fewer than 4 bits remain.
                        // The catch below reports that as an incomplete last packet.
                        string header = m_data.Substring(index, 4);
                        if (header == m_orderedSetHeader) {
                            index = AnalyzeOrderedSet(index + m_orderedSetHeader.Length);
                        } else if (header == m_dataHeader) {
                            // Both headers are 4 bits long, so either length skips the header.
                            index = AnalyzeData(index + m_orderedSetHeader.Length);
                        } else {
                            Writer.WriteLine("Not Protocol conform data detected, searching for next symbol header <" + m_data.Substring(index, 20) + ">");
                            break;
                        }
                    }
                    // After a header that does not conform, the next pattern search starts one bit
                    // further on. The outer loop ends once index passes the end of the data.
                    index++;
                } while (index <= m_data.Length );
                Writer.WriteLine("End of Data");
            } catch (ArgumentOutOfRangeException e) {
                Writer.WriteLine("Last Packet incomplete!" + e);
            }
        }

        private int AnalyzeData(int index)
        {
            byte[] payload;
            int lastIndex = index;
            payload = new byte[16];
            index = FillByteArray(payload, index);
            // Bytes must be descrambled in order, because the scrambler state moves on with each
            // byte.
            for (int i = 0; i < 16; i++)
                payload[i] = m_scrambler.Scramble(payload[i]);
            DumpSymbol("DATA:", payload, lastIndex);
            m_numOfData++;
            m_numOfCP9sinceLastSKP++;
            return index;
        }

        /// <summary>
        /// Analyze Ordered Set; ordered sets are sent including the data header
        /// TSEQ etc must be passed without header
        /// </summary>
        /// <param name="index">Pointer in the data array</param>
        private int AnalyzeOrderedSet(int index)
        {
            byte[] tseq_payload;
            int lastIndex = index;
            byte orderedSetId = GetNextByte(index);
            switch (orderedSetId) {
                case TS1:
                case TS2:
                case TSEQ:
                    tseq_payload = new byte[16];
                    index = FillByteArray(tseq_payload, index);
                    // Byte 0 of a training set is the set identifier and is printed as received.
                    // The scrambler is advanced once in its place so bytes 1 to 15 line up with
                    // the scrambler sequence.
                    m_scrambler.Advance();
                    for (int i = 1; i < tseq_payload.Length; i++)
                        tseq_payload[i] = m_scrambler.Scramble(tseq_payload[i]);
                    switch (orderedSetId) {
                        case TS1:
                            DumpSymbol("TS1:", tseq_payload, lastIndex);
                            break;
                        case TS2:
                            DumpSymbol("TS2:", tseq_payload, lastIndex);
                            break;
                        case TSEQ:
                            DumpSymbol("TSEQ:", tseq_payload, lastIndex);
                            break;
                    }
                    break;
                case SYNC:
                    tseq_payload = new byte[16];
                    index = FillByteArray(tseq_payload, index);
                    DumpSymbol("SYNC:", tseq_payload, lastIndex);
                    // A SYNC set is printed without descrambling, and the scrambler is reset only
                    // after it, so the next symbol starts from the reset state.
                    m_scrambler.Reset();
                    m_numOfSYNC++;
                    break;
                case SKP:
                    m_numOfSKP++;
                    m_numOfCP9sinceLastSKP = 0;
                    byte[] remainder_buf = new byte[1];
                    Writer.Write("SKP:".PadLeft(6) + Convert.ToString(orderedSetId, 16) + ",");
                    // The identifier was read with GetNextByte(index), which does not move the
                    // index. This skips over that byte.
                    index += 8;
                    // At most 35 further bytes are read after the first SKP byte. The loop stops
                    // early at SKPEND or at any other value.
                    for (int i = 0; i < 35; i++) {
                        index = FillByteArray(remainder_buf, index);
                        Writer.Write(Convert.ToString(remainder_buf[0], 16) + ",");
                        if (remainder_buf[0] != SKP && remainder_buf[0] != SKPEND) {
                            Writer.WriteLine("Error, SKPos contains invalid data");
                            // On bad data, decoding resumes one bit past the start of this set's
                            // body, so the header search moves bit by bit.
                            index = lastIndex + 1;
                            break;
                        }
                        // End of SKPOS detected, now parse the Aligned Signature
                        if (remainder_buf[0] == SKPEND) {
                            var aligned_signature = new Byte[3];
                            index = FillByteArray(aligned_signature, index);
                            Writer.Write(Convert.ToString(aligned_signature[0], 16).PadLeft(2) + ","
                                + Convert.ToString(aligned_signature[1], 16).PadLeft(2) + ","
                                + Convert.ToString(aligned_signature[2], 16).PadLeft(2));
                            Writer.Write(" @ bit index " + lastIndex.ToString().PadLeft(6));
                            // The device state is 23 bits: the top bit of the first signature byte
                            // is dropped. Example: bytes 85,12,34 hex give 0x05 << 16 | 0x1200 |
                            // 0x34 = 0x051234.
                            uint lfsrs_device = (uint)((((aligned_signature[0] & 0x7F) << 16) | (aligned_signature[1] << 8) | aligned_signature[2]));
                            // The state is printed as at least 6 hex digits, so a zero state
                            // prints as 000000.
                            Writer.WriteLine(" current Scrambler State " + m_scrambler.Lfsrs.ToString("X16").TrimStart('0').PadLeft(6, '0')
                                + " | device state:" + lfsrs_device.ToString("X16").TrimStart('0').PadLeft(6, '0'));
                            // The first signature seen always loads the scrambler, whatever the
                            // flag. After that it is loaded only when recovery is on and the
                            // states differ.
                            if (((m_RecoverScramblerState == true) && (m_scrambler.Lfsrs != lfsrs_device)) || m_scramblerNotReset) {
                                m_scramblerNotReset = false;
                                m_scrambler.Lfsrs = lfsrs_device;
                                Writer.WriteLine(" corrected scrambler state is now:" + m_scrambler.Lfsrs.ToString("X16").TrimStart('0').PadLeft(6, '0'));
                            }
                            break;
                        }
                    }
                    break;
                default:
                    Writer.WriteLine("Unknown ordered set found: OSId:" + orderedSetId);
                    // Steps back over the header and then on by one bit, so the caller tries the
                    // next header one bit later.
                    index -= m_orderedSetHeader.Length;
                    index++;
                    break;
            }
            return index;
        }

        /// <summary>
        /// Dump One Symbol (Ordered Set or DATA)
        /// </summary>
        /// <param name="ordedSet">Prefix String for Symbol Printout</param>
        /// <param name="payload"></param>
        private void DumpSymbol(string ordedSet, byte[] payload, int index) {
            Writer.Write(ordedSet.PadLeft(6));
            int i = 0;
            // The payload must not be empty. The last byte is written without a trailing comma.
            for (; i < payload.Length-1; i++)
                Writer.Write(Convert.ToString(payload[i], 16).PadLeft(2, '0') + ",");
            Writer.Write(Convert.ToString(payload[i], 16).PadLeft(2, '0'));
            Writer.WriteLine(" @ bit index " + index.ToString().PadLeft(6));
        }

        /// <summary>
        /// Read n bytes of 8 bits each from input data
        /// </summary>
        /// <param name="bytes">Array of 8 bit bytes</param>
        /// <param name="index"></param>
        /// <returns>The new index since last read byte</returns>
        private int FillByteArray(byte[] bytes, int index)
        {
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = GetNextByte(index, out index);
            return index;
        }

        /// <summary>
        /// Read one byte from binary ascii bit data and return its numerical equivalent
        /// </summary>
        /// <param name="index">Index in input string Array</param>
        /// <returns>numerical equivalent of bianry ascii bit</returns>
        private byte GetNextByte(int index)
        {
            // This does not move the index, and it throws when fewer than 8 bits remain.
            return BinLsbFirstToByte(m_data.Substring(index, 8));
        }

        /// <summary>
        /// Read one byte from binary ascii bit data and return its numerical equivalent
        /// </summary>
        /// <param name="index">Index in input string Array</param>
        /// <param name="newIndex">New index in input string aray after this call</param>
        /// <returns>numerical equivalent of bianry ascii bit</returns>
        private byte GetNextByte(int index, out int newIndex)
        {
            const int subStringLen = 8;
            int currentSubStringLen = subStringLen;
            newIndex = index + currentSubStringLen;
            // A short tail is padded with leading zeros. Since character 0 is the lowest bit,
            // "101" becomes "00000101", which is 0xA0.
            if (m_data.Length < newIndex) {
                newIndex = m_data.Length;
                currentSubStringLen = newIndex - index;
            }
            return BinLsbFirstToByte(m_data.Substring(index, currentSubStringLen).PadLeft(subStringLen, '0'));
        }

        /// <summary>
        /// read one byte with lsb first (shift lsb into lowset position) from 8 character ascii bit array
        /// </summary>
        /// <param name="data">Eight ascii characters containing binary information</param>
        /// <returns>byte the numeric representation for the binary string</returns>
        private static byte BinLsbFirstToByte(string data)
        {
            // Character 0 is bit 0, so "10000000" gives 0x01. Any character other than '1' counts
            // as zero.
            byte retVal = 0;
            if (data[0] == '1')
                retVal |= 0x01;
            if (data[1] == '1')
                retVal |= 0x02;
            if (data[2] == '1')
                retVal |= 0x04;
            if (data[3] == '1')
                retVal |= 0x08;
            if (data[4] == '1')
                retVal |= 0x10;
            if (data[5] == '1')
                retVal |= 0x20;
            if (data[6] == '1')
                retVal |= 0x40;
            if (data[7] == '1')
                retVal |= 0x80;
            return retVal;
        }

        /// <summary>
        /// reverse the character order in the string 
        /// </summary>
        /// <param name="s">the string to reverse the order</param>
        /// <returns>the string with reveresed charter order</returns>
        public static string ReverseString(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

    }
}
