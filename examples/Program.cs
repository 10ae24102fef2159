/*
 * Picks one example's Run from the first argument, hands it the remaining arguments and returns
 * its result as the exit code.
 */
using System;
using System.Linq;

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
            // With no arguments the command is empty, which falls through to the usage text.
            string command = args.Length > 0 ? args[0] : "";
            string[] rest = args.Skip(1).ToArray();
            switch (command)
            {
                case "diagram": return ConnectionDiagramExample.Run(rest);
                case "decode": return SerialDecodeExample.Run(rest);
                case "d9040mphc": return D9040MPHCExample.Run(rest);
                case "excel": return ExcelViewerExample.Run(rest);
                case "m8000": return M8000Example.Run(rest);
                case "sigtest": return SigTestExample.Run(rest);
                // An unknown or missing command prints every command's usage and returns 2, the
                // same code each example returns for bad arguments.
                default:
                    Console.Error.WriteLine("Usage: Examples.exe <command> [arguments]");
                    Console.Error.WriteLine("  diagram <instrument-files folder> <config xml|CPort|DPort> [noscope]   (001)");
                    Console.Error.WriteLine("  decode <file.bin|.csv|.tsv|.ptrn> <dataRate> [recover]   (008)");
                    Console.Error.WriteLine("  d9040mphc [--identity <app identity answer>] <prompt> [prompt ...]   (002)");
                    Console.Error.WriteLine("  excel <table.csv> <saved workbook>                      (010, 004)");
                    Console.Error.WriteLine("  m8000 <offline <products> | sim <configuration> | <VISA resource>> [<channel> <setting> <value>]   (009)");
                    Console.Error.WriteLine("  sigtest <installation directory> [waveform.bin]   (011)");
                    return 2;
            }
        }
    }
}
