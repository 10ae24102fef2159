/*
 * Declares the inputs a SigTest job reads: data file, output file, Phoenix flag.
 */
namespace TelbeRen.DormeDor.Instruments
{
    public interface ISigTestJobParameters
    {
       string DataFileName { get;}

       string OutputFileName { get; set; }
       bool IsSigTestPhoenix { get; set; }
    }
}
