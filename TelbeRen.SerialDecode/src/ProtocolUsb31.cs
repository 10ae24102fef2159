using System.Linq;

namespace TelbeRen.SerialDecode
{
    /// <summary>
    /// USB 3.1 (128b/132b): 132-bit blocks of a 4-bit header and 16 bytes. Data blocks are
    /// descrambled whole, training sets (TS1, TS2, TSEQ) from byte 1 on, a SYNC set restarts the
    /// scrambler, and other ordered sets pass unscrambled, as AnalyzerUSB31 decodes the same stream.
    /// </summary>
    public class ProtocolUsb31 : IProtocol
    {
        private const string m_dataHeader = "1100";
        private const string m_orderedSetHeader = "0011";
        const byte TSEQ = 0x87, TS1 = 0x1E, TS2 = 0x2D, SYNC = 0x00, SKP = 0xCC, SKPEND = 0x33;

        /// <summary>
        /// Header of the block being decoded; a SKP set takes no rule from the protocol, so it is
        /// cleared after each block.
        /// </summary>
        private string m_lastHeader;

        public int BlockSize { get { return 132; } }

        public int HeaderSize { get { return m_orderedSetHeader.Length; } }

        public byte IdentifierSkp { get { return SKP; } }

        public byte IdentifierSkpEnd { get { return SKPEND; } }

        /// <summary>
        /// The SYNC ordered set: its header and eight times 0x00, 0xFF, least significant bit first.
        /// </summary>
        public string SyncPattern
        {
            get { return m_orderedSetHeader + string.Concat(Enumerable.Repeat("0000000011111111", 8)); }
        }

        public Block Decode(byte[] payload)
        {
            string name;
            if (m_lastHeader == m_dataHeader)
            {
                name = "DATA";
            }
            else
            {
                switch (payload[0])
                {
                    case TS1: name = "TS1"; break;
                    case TS2: name = "TS2"; break;
                    case TSEQ: name = "TSEQ"; break;
                    case SYNC: name = "SYNC"; break;
                    case SKP: name = "SKP"; break;
                    default: name = "OS"; break;
                }
            }
            m_lastHeader = null;
            return new Usb31Block(name, payload);
        }

        public IScramblingRule GetScramblingRule(string header, byte blockIdentifier)
        {
            m_lastHeader = header;
            if (header == m_dataHeader)
            {
                return new ScramblingRuleDataBlock();
            }
            if (header != m_orderedSetHeader)
            {
                return null;
            }
            switch (blockIdentifier)
            {
                case SYNC:
                    return new ScramblingRuleSyncBlock();
                case TS1:
                case TS2:
                case TSEQ:
                    return new ScramblingRuleControlBlock();
                default:
                    return new ScramblingRuleBypass();
            }
        }

        private class Usb31Block : Block
        {
            public Usb31Block(string name, byte[] payload) : base(payload)
            {
                Name = name;
            }
        }
    }
}
