/*
 * Declares what a SigTest job reports: success, output file and Phoenix flag.
 */
namespace TelbeRen.DormeDor.Instruments
{
    public interface ISigTestJobResults
    {
        bool Success { get; set; }

        string OutputFileName { get; set; }
        bool IsSigTestPhoenix { get; set; }
    }
}
