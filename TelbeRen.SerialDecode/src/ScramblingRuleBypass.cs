/*
 * Leaves both the payload bytes and the scrambler state unchanged.
 */
namespace TelbeRen.SerialDecode {
    public class ScramblingRuleBypass : IScramblingRule {
        public virtual void Apply(IScrambler scrambler, byte[] payload) {    
        }
    }
}
