/*
 * Loads the scrambler state from the last three payload bytes and drops the top bit of the first:
 * bytes 81 02 03 give state 0x010203.
 */
namespace TelbeRen.SerialDecode
{
    public class ScramblingRuleRecover : IScramblingRule
    {
        public void Apply(IScrambler scrambler, byte[] payload) {
            uint value1 = (payload[payload.Length - 3] & 0x7Fu) << 16;
            uint value2 = (payload[payload.Length - 2] & 0xFFu) << 8;
            uint value3 = (payload[payload.Length - 1] & 0xFFu);
            uint scramblerState = value1 + value2 + value3;
            scrambler.SetState(scramblerState);
        }
    }
}
