/*
 * Walks a string of bit characters with a cursor: Find moves the cursor to the first occurrence of
 * a sync pattern, the Get methods read bits or a byte at the cursor and move it forward, and Peek
 * reads without moving it. Decoder checks BitsLeft to stop before reading past the end.
 */
using TelbeRen.DormeDor.Base;
using System;
using System.Linq;


namespace TelbeRen.SerialDecode
{
    public class BitPatternLsb
    {
        public BitPatternLsb(string pattern)
        {
            Index = 0;
            Pattern = pattern;
        }

        public int Index { get; private set; }
        private string Pattern { get; set; }
        public int BitsLeft { get { return Pattern.Length - Index; } }

        public bool Find(string syncPattern)
        {
            if (!Pattern.Contains(syncPattern))
            {
                return false;
            }

            Index = Pattern.IndexOf(syncPattern);

            return true;
        }

        public string GetNextBits(int count)
        {
            var nextBits = PeekNextBits(count);
            Index += count;
            return nextBits;
        }

        public byte GetNextByteMsb()
        {
            var nextByte = PeekNextByteMsb();
            Index += 8;
            return nextByte;
        }

        public byte PeekNextByteMsb()
        {
            return VFMath.BinLsbToByteMsb(PeekNextBits(8));
        }

        private string PeekNextBits(int count)
        {
            // Substring throws ArgumentOutOfRangeException when fewer than count characters remain
            // after Index.
            return Pattern.Substring(Index, count);
        }
    }
}
