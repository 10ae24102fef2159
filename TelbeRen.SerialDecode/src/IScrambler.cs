namespace TelbeRen.SerialDecode
{
    /// <summary>
    /// IScrambler interface definition
    /// </summary>
    public interface IScrambler
    {
        /// <summary>
        /// Reset the scrambler to its initial state.
        /// </summary>
        void Reset();

        /// <summary>
        /// Advance the scrambler state variables.
        /// </summary>
        void Advance();

        /// <summary>
        /// Scramble the payload XORing it with the scrambler state variables.
        /// </summary>
        /// <param name="payload">Payload to scramble.</param>
        byte Scramble( byte payload );

        /// <summary>
        /// Change the scrambler state variables.
        /// </summary>
        /// <param name="scramblerState">New scrambler state.</param>
        void SetState( uint scramblerState );
    }
}
