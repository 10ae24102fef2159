using System;
using System.Globalization;
using TelbeRen.SerialDecode;

namespace Examples
{
    /// <summary>
    /// 008: digitizes a waveform or pattern file at the given data rate and prints the USB 3.1
    /// decode log of AnalyzerUSB31.
    /// </summary>
    static class SerialDecodeExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("decode <file.bin|.csv|.tsv|.ptrn> <dataRate> [recover]");
                return 2;
            }
            var digitizer = new Digitizer();
            digitizer.ReadFile(args[0], double.Parse(args[1], CultureInfo.InvariantCulture));
            var analyzer = new AnalyzerUSB31();
            analyzer.Data = digitizer.Digitize();
            analyzer.RecoverScramblerState = args.Length > 2 && args[2] == "recover";
            analyzer.DoIt();
            Console.Write(analyzer.Writer.ToString());
            return 0;
        }
    }
}
