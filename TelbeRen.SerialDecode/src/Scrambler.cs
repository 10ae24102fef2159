/*
 * Holds a scrambler state and steps it by one byte per Scramble call through VFMath.Scramble,
 * using fixed taps and a reset value that ScramblerUsb31 supplies. The scrambling rules drive it:
 * they reset it, load it from recovered bytes, advance it, or pass payload bytes through it.
 */
using TelbeRen.DormeDor.Base;

namespace TelbeRen.SerialDecode
{
    public class Scrambler : IScrambler
    {
        private uint m_ResetValue;
        private uint m_Lfsrs;
        private uint m_Taps;

        protected Scrambler(uint scramblerResetValue, uint scramblerTaps) {
            // Stores the reset value in the form VFMath.Revert(…, 23) produces, the same form the
            // Lfsrs setter stores, so Reset and SetState leave m_Lfsrs in one representation.
            m_ResetValue = VFMath.Revert(scramblerResetValue, 23);
            m_Taps = scramblerTaps;
            Reset();
        }

        public uint Lfsrs
        {
            get
            {
                return VFMath.Revert(m_Lfsrs, 23);
            }
            set
            {
                m_Lfsrs = VFMath.Revert(value, 23);
            }
        }

        public void Reset() {
            m_Lfsrs = m_ResetValue;
        }

        public byte Scramble(byte inData)
        {
            byte outData;
            m_Lfsrs = VFMath.Scramble(m_Taps, m_Lfsrs, inData, out outData);
            return outData;
        }

        /// <summary>
        /// Feeds a zero byte and drops the output, moving the state on by one byte.
        /// </summary>
        public void Advance()
        {
            Scramble(0x00);
        }

        public void SetState(uint scramblerState)
        {
            Lfsrs = scramblerState;
        }
    }

    public class ScramblerUsb31 : Scrambler
    {
        public ScramblerUsb31() : base(0x1DBFBC, 0x524042) { }
    }
}
