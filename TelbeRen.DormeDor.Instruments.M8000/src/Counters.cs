using System.Globalization;

namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// The analyzer's running counters, as the instrument answers them: time stamp (s), counted
    /// bits, erroneous bits, counted 1s, counted 0s, erroneous 1s, erroneous 0s, compared symbols,
    /// errored symbols, frames, errored frames. The last four are missing (SCPI's not-a-number,
    /// 9.91E37) where the pattern does not define symbols or frames.
    /// </summary>
    public class Counters
    {
        public double TimeStamp { get; set; }
        public double CountedBits { get; set; }
        public double ErroneousBits { get; set; }
        public double Counted1s { get; set; }
        public double Counted0s { get; set; }
        public double Erroneous1s { get; set; }
        public double Erroneous0s { get; set; }
        public double? ComparedSymbols { get; set; }
        public double? ErroredSymbols { get; set; }
        public double? Frames { get; set; }
        public double? ErroredFrames { get; set; }

        /// <summary>
        /// No counts at all: what an offline analyzer reports.
        /// </summary>
        public static Counters Default()
        {
            return new Counters { ComparedSymbols = 0, ErroredSymbols = 0, Frames = 0, ErroredFrames = 0 };
        }

        public static Counters Parse(string answer)
        {
            double?[] v = ErrorRatios.ParseValues(answer, 11);
            return new Counters
            {
                TimeStamp = v[0].Value, CountedBits = v[1].Value, ErroneousBits = v[2].Value,
                Counted1s = v[3].Value, Counted0s = v[4].Value, Erroneous1s = v[5].Value, Erroneous0s = v[6].Value,
                ComparedSymbols = v[7], ErroredSymbols = v[8], Frames = v[9], ErroredFrames = v[10]
            };
        }
    }

    /// <summary>
    /// The instantaneous error ratios, answered as "BER,SER,FER"; SER and FER are missing
    /// (9.91E37) where the pattern does not define symbols or frames.
    /// </summary>
    public class ErrorRatios
    {
        public double BitErrorRatio { get; set; }
        public double? SymbolErrorRatio { get; set; }
        public double? FrameErrorRatio { get; set; }

        /// <summary>
        /// Error free: what an offline analyzer reports.
        /// </summary>
        public static ErrorRatios Default()
        {
            return new ErrorRatios { SymbolErrorRatio = 0, FrameErrorRatio = 0 };
        }

        public static ErrorRatios Parse(string answer)
        {
            double?[] v = ParseValues(answer, 3);
            return new ErrorRatios { BitErrorRatio = v[0].Value, SymbolErrorRatio = v[1], FrameErrorRatio = v[2] };
        }

        internal static double?[] ParseValues(string answer, int count)
        {
            string[] items = answer.Split(',');
            if (items.Length != count)
                throw new System.FormatException("Expected " + count + " values, the instrument answered '" + answer + "'");
            var values = new double?[count];
            for (int i = 0; i < count; i++)
            {
                double value = double.Parse(items[i], CultureInfo.InvariantCulture);
                values[i] = value == NotANumber ? (double?)null : value;
            }
            return values;
        }

        private const double NotANumber = 9.91E37;
    }

    public class M8000MuxStatus
    {
        public M8000MuxModeE Mode { get; set; }
        public string DataLocation { get; set; }
        public string VisaResource { get; set; }
    }
}
