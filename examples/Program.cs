using System;

namespace Examples
{
    /// <summary>
    /// The start: one short command per part, doing the caller's or host's part.
    /// Usage: Examples.exe &lt;command&gt; [arguments]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0] : "";
            string[] rest = new string[Math.Max(0, args.Length - 1)];
            Array.Copy(args, 1, rest, 0, rest.Length);
            switch (command)
            {
                case "decode": return SerialDecodeExample.Run(rest);
                case "sigtest": return SigTestExample.Run(rest);
                default:
                    Console.Error.WriteLine("Usage: Examples.exe <command> [arguments]");
                    Console.Error.WriteLine("  decode <file.bin|.csv|.tsv|.ptrn> <dataRate> [recover]   (008)");
                    Console.Error.WriteLine("  sigtest <installation directory> [waveform.bin]   (011)");
                    return 2;
            }
        }
    }
}
