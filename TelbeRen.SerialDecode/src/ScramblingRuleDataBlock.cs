/*
 * Passes every payload byte through the scrambler in place, moving its state one step per byte.
 */
using TelbeRen.DormeDor.Base;

namespace TelbeRen.SerialDecode {
    public class ScramblingRuleDataBlock : IScramblingRule {
        public void Apply(IScrambler scrambler, byte[] payload) {
            for (int i=0; i< payload.Length; i++) {
                payload[i] = scrambler.Scramble(payload[i]);
            }
        }
    }
}
