/*
 * Holds twelve named control flags in a 24-bit BitArray and exports the bits as packed bytes for
 * three codings. A new instance has every bit cleared except BypassScrambler, the copy constructor
 * duplicates another instance's bits, and ToString prints all 24 bits as '1'/'0' in bit-index
 * order. Bits 12 to 23 have no property, so they stay cleared unless copied from a source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace TelbeRen.SerialDecode.FileFormats.Ptrn
{
    public class M8000Params
    {
        private System.Collections.BitArray m_params;

        public bool Mask { get { return m_params[0]; } set { m_params[0] = value; } }
        public bool Squelch { get { return m_params[1]; } set { m_params[1] = value; } }
        public bool ResetScrambler { get { return m_params[2]; } set { m_params[2] = value; } }
        public bool PauseScrambler { get { return m_params[3]; } set { m_params[3] = value; } }
        public bool BypassScrambler { get { return m_params[4]; } set { m_params[4] = value; } }
        public bool BypassByte0Scrambler { get { return m_params[5]; } set { m_params[5] = value; } }
        public bool DcBalancing { get { return m_params[6]; } set { m_params[6] = value; } }
        public bool ResetDcBalance { get { return m_params[7]; } set { m_params[7] = value; } }
        public bool SendScramblerState { get { return m_params[8]; } set { m_params[8] = value; } }
        public bool ResetParity { get { return m_params[9]; } set { m_params[9] = value; } }
        public bool PauseParity { get { return m_params[10]; } set { m_params[10] = value; } }
        public bool StartOfFrame { get { return m_params[11]; } set { m_params[11] = value; } }

        public M8000Params()
        {
            m_params = new System.Collections.BitArray(24, false);

            BypassScrambler = true;
        }

        public M8000Params(M8000Params source)
        {
            // copy constructor
            m_params = new System.Collections.BitArray(source.m_params);
        }

        public override string ToString()
        {
            System.Text.StringBuilder builder = new StringBuilder();
            for (int i = 0; i < m_params.Length; i++)
            {
                builder.Append(m_params[i] ? '1' : '0');
            }
            return builder.ToString();
        }

        /// <summary>
        /// BitArray.CopyTo packs bit 0 into the least significant bit of byte 0, so the defaults
        /// (only bit 4 set) give bytes 10 00 00 in hex.
        /// </summary>
        public byte[] GetParameterArrayIn128_132Coding()
        {
            var arr = new byte[3];
            m_params.CopyTo(arr, 0);
            return arr;
        }

        /// <summary>
        /// Keeps the first two bytes, flags 0 to 15; the 8b/10b variant below keeps only the first
        /// byte, flags 0 to 7.
        /// </summary>
        public byte[] GetParameterArrayIn128_130Coding()
        {
            var arr = new byte[2];
            Array.Copy(GetParameterArrayIn128_132Coding(), arr, arr.Length);
            return arr;
        }

        public byte[] GetParameterArrayIn8b10bCoding()
        {
            var arr = new byte[1];
            Array.Copy(GetParameterArrayIn128_132Coding(), arr, arr.Length);
            return arr;
        }

    }
}
