/*
 * Holds one of three CTLE settings for a measurement: a fixed gain, a gain sweep given by minimum,
 * maximum and step, or none. Objects come only from the three factory methods, each calling a
 * private constructor. At most one of HasFixedCtle and HasSweptCtle is set, neither for MakeEmpty,
 * and the setters are private, so the flags tell which group of values is meaningful. The values
 * of the other group stay at 0.
 */
namespace TelbeRen.DormeDor.Instruments
{
    public class SigTestMeasurementParameters
    {
        public bool HasFixedCtle { get; private set; }

        public double FixedCtleGain { get; private set; }

        public bool HasSweptCtle { get; private set; }

        public double SweepedCtleMinGain { get; private set; }

        public double SweepedCtleMaxGain { get; private set; }

        public double SweepedCtleStepSize { get; private set; }

        public static SigTestMeasurementParameters MakeFixedCtleGain(double fixedCtleGain)
        {
            return new SigTestMeasurementParameters(fixedCtleGain);
        }

        public static SigTestMeasurementParameters MakeSweepedCtleGain(double minGain, double maxGain, double stepSize)
        {
            // Minimum, maximum and step are stored as given, without any ordering or sign check.
            return new SigTestMeasurementParameters(minGain, maxGain, stepSize);
        }

        public static SigTestMeasurementParameters MakeEmpty()
        {
            return new SigTestMeasurementParameters();
        }

        private SigTestMeasurementParameters()
        {
        }

        private SigTestMeasurementParameters(double fixedCtleGain)
        {
            this.FixedCtleGain = fixedCtleGain;
            this.HasFixedCtle = true;
        }

        private SigTestMeasurementParameters(double sweepedCtleMinGain, double sweepedCtleMaxGain, double sweepedCtleStepSize)
        {
            this.SweepedCtleMinGain = sweepedCtleMinGain;
            this.SweepedCtleMaxGain = sweepedCtleMaxGain;
            this.SweepedCtleStepSize = sweepedCtleStepSize;
            this.HasSweptCtle = true;
        }
    }
}
