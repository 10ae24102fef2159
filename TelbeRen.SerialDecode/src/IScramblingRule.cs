namespace TelbeRen.SerialDecode
{
    /// <summary>
    /// IScramblingRule interface definition
    /// </summary>
    public interface IScramblingRule
    {
        /// <summary>
        /// Apply a scrambling rule to the specified payload using a scrambler.
        /// </summary>
        /// <param name="scrambler">Scrambler to use to scramble the specified payload.</param>
        /// <param name="payload">Payload to scramble.</param>
        void Apply( IScrambler scrambler, byte[] payload );
    }
}
