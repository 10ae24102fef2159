// Stand-in of the SigTest and SigTestPhoenix analysis tools (SigTest.exe, SigTestPhoenix.exe): reads the
// differential waveform (.bin) and the template named on its command line, measures the eye of the
// waveform, writes a result file (names line, values line; tabs, or commas for Phoenix) and prints its
// path after "###". Without /SM, SigTest.exe stays open until it is closed, as the tool's window does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using TelbeRen.SerialDecode.FileFormats.Bin;

// The tool's settings key; the job processor patches it in each workspace copy of the executable.
[assembly: AssemblyMetadata("SettingsKey", @"Software\Intel\SigTest")]

namespace SigTest
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var assembly = Assembly.GetEntryAssembly();
            string installDirectory = Path.GetDirectoryName(assembly.Location);
            bool isPhoenix = Path.GetFileName(assembly.Location) == "SigTestPhoenix.exe";
            string version = assembly.GetName().Version.ToString(3);
            string settingsKey = assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "SettingsKey").Value;
            Console.WriteLine(Path.GetFileNameWithoutExtension(assembly.Location) + " stand-in (v" + version + "), settings " + settingsKey);

            string waveformFile = OptionValue(args, "/s");
            string template = OptionValue(args, "/t");
            string outputFile = OptionValue(args, "/o");
            if (waveformFile == null || template == null || outputFile == null)
            {
                Console.Error.WriteLine("Error: a single measurement needs /s <waveform.bin> /t <template> /o <result file>.");
                return 1;
            }
            try
            {
                string templatePath = FindTemplate(Path.Combine(installDirectory, "templates"), template);
                var limits = ReadTemplate(templatePath);
                double unitInterval = 1 / limits["DataRate"];

                var reader = new BinFileReader();
                reader.Open(waveformFile);
                float[] data;
                double sampleInterval = reader.LoadData(out data);
                reader.Close();

                var eye = EyeMeasurement.Measure(data, sampleInterval, unitInterval);
                bool pass = eye.EyeHeight >= limits["MinEyeHeight"] && eye.EyeWidth >= limits["MinEyeWidth"] * unitInterval;
                var results = new List<KeyValuePair<string, string>>
                {
                    Result("Waveform", Path.GetFileName(waveformFile)),
                    Result("Data Rate (GT/s)", Format(limits["DataRate"] / 1e9)),
                    Result("Transitions", eye.Transitions.ToString(CultureInfo.InvariantCulture)),
                    Result("Eye Height (mV)", Format(eye.EyeHeight * 1e3)),
                    Result("Eye Width (ps)", Format(eye.EyeWidth * 1e12)),
                    Result("Total Jitter (ps)", Format(eye.TotalJitter * 1e12)),
                    Result("RMS Jitter (ps)", Format(eye.RmsJitter * 1e12)),
                    Result("SigTest Version", version),
                    Result("Template", Path.GetFileName(templatePath)),
                    Result("Pass / Fail", pass ? "Pass" : "Fail"),
                };
                string separator = isPhoenix ? ", " : "\t";
                File.WriteAllLines(outputFile, new[]
                {
                    string.Join(separator, results.Select(r => r.Key)),
                    string.Join(separator, results.Select(r => r.Value)),
                });
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Error: " + e.Message);
                return 1;
            }
            Console.WriteLine("###" + outputFile);

            if (!isPhoenix && !args.Contains("/SM"))
            {
                Console.WriteLine("Not in silent mode: the results stay shown until the tool is closed.");
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }

        private static string OptionValue(string[] args, string option)
        {
            int index = Array.IndexOf(args, option);
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
        }

        /// <summary>
        /// SigTest is given the template below its templates folder ("PCIe_4_0/RxCal.dat"); Phoenix is
        /// given the name alone, without ".dat", and searches all technology folders for it.
        /// </summary>
        private static string FindTemplate(string templatesFolder, string template)
        {
            string path = Path.Combine(templatesFolder, template);
            if (File.Exists(path))
            {
                return path;
            }
            path = Directory.GetFiles(templatesFolder, Path.GetFileName(template) + ".dat", SearchOption.AllDirectories).FirstOrDefault();
            if (path == null)
            {
                throw new FileNotFoundException("Template '" + template + "' not found in " + templatesFolder + ".");
            }
            return path;
        }

        /// <summary>
        /// A template holds Name=Value lines (DataRate in bit/s, MinEyeHeight in V, MinEyeWidth in UI);
        /// lines starting with '#' are comments.
        /// </summary>
        private static Dictionary<string, double> ReadTemplate(string path)
        {
            return File.ReadAllLines(path)
                .Where(line => line.Contains("=") && !line.StartsWith("#"))
                .Select(line => line.Split('='))
                .ToDictionary(pair => pair[0].Trim(), pair => double.Parse(pair[1], CultureInfo.InvariantCulture));
        }

        private static KeyValuePair<string, string> Result(string name, string value)
        {
            return new KeyValuePair<string, string>(name, value);
        }

        private static string Format(double value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }
    }
}
