/*
 * Passes payload bytes from index 1 onward through the scrambler in place; byte 0 stays as it is,
 * but Advance still steps the state for it.
 */
using TelbeRen.DormeDor.Base;

namespace TelbeRen.SerialDecode {
    public class ScramblingRuleControlBlock : IScramblingRule {
        public void Apply(IScrambler scrambler, byte[] payload) {
            scrambler.Advance();
            for (int i = 1; i < payload.Length; i++) {
                payload[i] = scrambler.Scramble(payload[i]);
            }
        }
    }
}
