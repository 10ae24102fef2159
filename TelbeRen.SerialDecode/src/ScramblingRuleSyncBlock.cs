/*
 * Resets the scrambler to its reset value and leaves the payload unchanged.
 */
namespace TelbeRen.SerialDecode {
    public class ScramblingRuleSyncBlock : IScramblingRule
    {
        public void Apply(IScrambler scrambler, byte[] payload) {
            scrambler.Reset();
        }
    }
}
