// Stand-in of the host framework's bit helpers (TelbeRen.DormeDor.Base.VFMath): bit reversal, the
// Galois LFSR step that the serial scramblers use, and LSB-first bit strings.
namespace TelbeRen.DormeDor.Base
{
    public static class VFMath
    {
        /// <summary>
        /// Reverses the order of the lowest bitCount bits; higher bits are dropped.
        /// </summary>
        public static uint Revert(uint value, int bitCount)
        {
            uint result = 0;
            for (int i = 0; i < bitCount; i++)
            {
                result = (result << 1) | ((value >> i) & 1u);
            }
            return result;
        }

        /// <summary>
        /// Scrambles one byte, least significant bit first, with a Galois LFSR held in reversed bit
        /// order: each data bit is XORed with bit 0 of the state, then the state shifts right and,
        /// when the bit shifted out was 1, is XORed with the taps. Returns the next state.
        /// </summary>
        public static uint Scramble(uint taps, uint state, byte inData, out byte outData)
        {
            int result = 0;
            for (int bit = 0; bit < 8; bit++)
            {
                uint feedback = state & 1u;
                result |= (int)((((uint)inData >> bit) & 1u) ^ feedback) << bit;
                state >>= 1;
                if (feedback != 0)
                {
                    state ^= taps;
                }
            }
            outData = (byte)result;
            return state;
        }

        /// <summary>
        /// Converts eight '0'/'1' characters, least significant bit first, into the byte they
        /// stand for: "10000000" gives 0x01.
        /// </summary>
        public static byte BinLsbToByteMsb(string bits)
        {
            int result = 0;
            for (int i = 0; i < 8; i++)
            {
                if (bits[i] == '1')
                {
                    result |= 1 << i;
                }
            }
            return (byte)result;
        }
    }
}
