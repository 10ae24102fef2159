/*
 * Turns a bit string into a list of blocks. After locating the protocol's sync pattern, it
 * repeatedly reads a header, peeks an identifier byte, picks a scrambling rule, reads the payload,
 * applies the rule, and hands the payload to the protocol's Decode. The single scrambler carries
 * its state from block to block, so blocks must be handled in stream order.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace TelbeRen.SerialDecode {
    public class Decoder {

        private IProtocol m_Protocol;
        private IScrambler m_Scrambler;
        private BitPatternLsb m_PatternLsb;

        public Decoder(IProtocol protocol, IScrambler scrambler) {
            m_Protocol = protocol;
            m_Scrambler = scrambler;
        }

        /// <summary>
        /// The loop runs at least once after a successful Find, and stops when fewer than BlockSize
        /// bits remain.
        /// </summary>
        public List<Block> Decode(string bits) {
            var blocks = new List<Block>();

            m_PatternLsb = new BitPatternLsb(bits);
            if (!m_PatternLsb.Find(m_Protocol.SyncPattern))
            {
                throw new ArgumentException("Could not find any SYNC pattern. Cannot decode!");
            }

            do
            {
                int blockStartIndex = m_PatternLsb.Index;
                string header = m_PatternLsb.GetNextBits(m_Protocol.HeaderSize);
                // The identifier is only peeked, so it also stays the first payload byte.
                byte identifier = m_PatternLsb.PeekNextByteMsb();

                var rule = GetScramblingRule(header, identifier);

                var payload = GetPayload(identifier);

                // The rule must run before Decode because it may rewrite payload bytes in place or
                // change the scrambler state that later blocks use.
                rule.Apply(m_Scrambler, payload);

                var block = m_Protocol.Decode(payload);
                block.BitIndex = blockStartIndex;
                blocks.Add(block);
            }
            while(m_PatternLsb.BitsLeft >= m_Protocol.BlockSize);
            return blocks;
        }

        private IScramblingRule GetScramblingRule(string header, byte identifier) {
            // SKP blocks skip the protocol's rule lookup, because their payload carries a
            // scrambler state to recover.
            if (identifier == m_Protocol.IdentifierSkp)
            {
                return new ScramblingRuleRecover();
            }
            else
            {
                return m_Protocol.GetScramblingRule(header, identifier);
            }
        }

        private byte[] GetPayload(byte identifier) {
            if (identifier == m_Protocol.IdentifierSkp)
            {
                return GetPayloadSkpBlock();
            }
            else
            {
                return GetPayloadStandardBlock();
            }
        }

        /// <summary>
        /// Reads whole bytes up to and including the first IdentifierSkpEnd byte, then three more,
        /// so ScramblingRuleRecover finds the state in the last three bytes; without an end byte,
        /// reading runs into Substring's out-of-range exception.
        /// </summary>
        private byte[] GetPayloadSkpBlock() {
            List<byte> payload = new List<byte>();

            // align to next SKP end
            byte symbol;
            do
            {
                symbol = m_PatternLsb.GetNextByteMsb();
                payload.Add(symbol);
            }
            while (symbol != m_Protocol.IdentifierSkpEnd);

            // append scrambler bytes
            for (int i = 0; i < 3; i++)
            {
                payload.Add(m_PatternLsb.GetNextByteMsb());
            }

            return payload.ToArray();
        }

        private byte[] GetPayloadStandardBlock() {
            // For example, a BlockSize of 130 and a HeaderSize of 2 give 128 / 8 = 16 bytes;
            // integer division drops any leftover bits.
            int payloadByteCount = (m_Protocol.BlockSize - m_Protocol.HeaderSize) / 8;
            byte[] payload = new byte[payloadByteCount];
            for (int i = 0; i < payloadByteCount; i++)
            {
                payload[i] = m_PatternLsb.GetNextByteMsb();
            }
            return payload;
        }

    }
}
