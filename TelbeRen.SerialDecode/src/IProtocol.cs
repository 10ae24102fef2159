namespace TelbeRen.SerialDecode
{
    /// <summary>
    /// Protocol interface definition
    /// </summary>
    public interface IProtocol
    {
        /// <summary>
        /// Get the block length of this protocol.
        /// </summary>
        int BlockSize { get; }

        /// <summary>
        /// Get the header length of this protocol.
        /// </summary>
        int HeaderSize { get; }

        /// <summary>
        /// Gets the block identifier to mark a skip ordered set block.
        /// </summary>
        byte IdentifierSkp { get; }

        /// <summary>
        /// Gets the block identifier to mark the end of a skip ordered set block.
        /// </summary>
        byte IdentifierSkpEnd { get; }

        /// <summary>
        /// Gets the sync pattern of this protocol.
        /// </summary>
        string SyncPattern { get; }

        /// <summary>
        /// Decode the specified block.
        /// </summary>
        /// <param name="payload">Block to decode.</param>
        Block Decode(byte[] payload);

        /// <summary>
        /// Get the scrambling rule that was used to scramble the block
        /// or null if the header and block identifier are not known or
        /// scrambling is turned off.
        /// </summary>
        /// <param name="header">Header of the scrambled block.</param>
        /// <param name="blockIdentifier">Block identifier of the scrambled block.</param>
        IScramblingRule GetScramblingRule(string header, byte blockIdentifier);
    }
}
