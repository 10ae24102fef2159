/*
 * Runs one receiver calibration through a SigTestJobProcessor subclass. The configuration names
 * the installation, template and timeout, and it is validated before anything runs. The processor
 * writes the waveform into its workspace, builds the tool's command line from the job parameters
 * and parses the result file into raw results. Run prints those results along with the eye height
 * and return code.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Instruments;
using TelbeRen.SerialDecode.FileFormats.Bin;

namespace Examples
{
    /// <summary>
    /// 011: a program's part: a configuration and a processor for one PCIe 4.0 receiver calibration
    /// measurement. Validates the installation, builds the workspace, writes the waveform (generated, or
    /// read from a .bin file), runs the tool on it and prints the parsed results.
    /// </summary>
    static class SigTestExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("sigtest <installation directory> [waveform.bin]");
                return 2;
            }
            var config = new ExampleConfiguration(Path.GetFullPath(args[0]));
            string message;
            // Validate can fill message even when it passes, so any message is printed before the
            // result is checked.
            bool valid = new SigTestConfigurationValidator(config).Validate(out message);
            if (message != "")
            {
                Console.Error.WriteLine(message);
            }
            if (!valid)
            {
                return 1;
            }
            Console.WriteLine(config.ExecutableName + " version " + config.Version + ", template " + config.Template.Value);

            var processor = new ExampleProcessor(config);
            processor.Init(true, config.InstallDirectory);
            float[] data;
            double sampleInterval;
            if (args.Length > 1)
            {
                var reader = new BinFileReader();
                reader.Open(args[1]);
                sampleInterval = reader.LoadData(out data);
                reader.Close();
            }
            else
            {
                // A 62.5 ps unit interval sampled 16 times per bit, once every 3.90625 ps; 2000
                // bits give about 32000 samples.
                sampleInterval = 62.5e-12 / 16;
                data = MakeWaveform(62.5e-12, sampleInterval, 2000);
            }
            // The job deletes its waveform once it has succeeded, so it always gets a copy of its own.
            string waveformFile = processor.WriteBinFileWithBasePath("waveform", data, sampleInterval);

            var results = processor.ExecuteJob(new ExampleParameters { DataFileName = waveformFile, IsSigTestPhoenix = config.IsSigTestPhoenix });
            if (!results.Success)
            {
                Console.Error.WriteLine("The measurement failed.");
                return 1;
            }
            foreach (var result in results.RawResults)
            {
                Console.WriteLine(result.Key + ": " + result.Value);
            }
            // Read with a factor of 1e-3 so the millivolt value prints in volts.
            Console.WriteLine("Eye height: " + results.RawResults.GetDouble("Eye Height (mV)", 1e-3).ToString(CultureInfo.InvariantCulture) + " V");
            Console.WriteLine("Return code: " + results.RawResults.ReturnCode);
            return 0;
        }

        /// <summary>
        /// Random NRZ bits of +-200 mV with 0.3 UI edges, 8 ps pk-pk sinusoidal jitter and 10 mV pk-pk noise.
        /// </summary>
        private static float[] MakeWaveform(double unitInterval, double sampleInterval, int bitCount)
        {
            // A fixed seed gives the same bits and noise on every run.
            var random = new Random(7);
            var bits = Enumerable.Range(0, bitCount).Select(i => random.Next(2) == 1 ? 0.2 : -0.2).ToArray();
            var data = new float[(int)(bitCount * unitInterval / sampleInterval)];
            for (int i = 0; i < data.Length; i++)
            {
                double t = i * sampleInterval;
                // k is the nearest bit boundary: at t = 0.4 UI k is 0 and at 0.6 UI it is 1, so
                // each sample is judged against its closest edge.
                int k = (int)Math.Round(t / unitInterval);
                // The sine moves each edge by up to 4 ps either way, which gives the 8 ps pk-pk
                // jitter.
                double edge = k * unitInterval + 4e-12 * Math.Sin(k / 10.0);
                double before = bits[Math.Max(k - 1, 0)];
                // These are the bits on either side of edge k, clamped at both ends of the array.
                double after = bits[Math.Min(k, bitCount - 1)];
                // x runs from -0.5 to 0.5 across 0.3 UI centred on the edge: at the edge the level
                // is halfway, and from 0.15 UI after it the level is the new bit.
                double x = Math.Max(-0.5, Math.Min(0.5, (t - edge) / (0.3 * unitInterval)));
                // The noise term spans plus or minus 5 mV.
                data[i] = (float)(before + (after - before) * (x + 0.5) + (random.NextDouble() - 0.5) * 0.01);
            }
            return data;
        }

        private class ExampleConfiguration : SigTestConfiguration
        {
            public ExampleConfiguration(string directory)
            {
                Directory = new VFString("SigTest directory", directory);
                Template = new VFString("Receiver calibration template", "RxCal.dat");
                // The timeout is kept as text and parsed as an integer by the processor's
                // constructor, so a value like 600.5 throws there.
                Timeout = new VFString("Timeout (s)", "600");
            }

            public VFString Template { get; }

            public override VFString[] Templates => new[] { Template };

            protected override string TechnologyFolder => "PCIe_4_0";

            /// <summary>
            /// The template file name as the tool receives it, passed through the base class's
            /// AddTechnologyFolder with PCIe_4_0.
            /// </summary>
            public string TemplateArgument => AddTechnologyFolder(Template.Value);
        }

        private class ExampleParameters : ISigTestJobParameters
        {
            public string DataFileName { get; set; }
            public string OutputFileName { get; set; }
            public bool IsSigTestPhoenix { get; set; }
        }

        private class ExampleResults : ISigTestJobResults
        {
            public bool Success { get; set; }
            public string OutputFileName { get; set; }
            public bool IsSigTestPhoenix { get; set; }
            public SigTestRawResults RawResults { get; set; }
        }

        private class ExampleProcessor : SigTestJobProcessor<ExampleParameters, ExampleResults>
        {
            private readonly ExampleConfiguration m_Config;

            public ExampleProcessor(ExampleConfiguration config)
                : base("SigTestExample", 1, int.Parse(config.Timeout.Value, CultureInfo.InvariantCulture))
            {
                m_Config = config;
            }

            public override string GetVersion()
            {
                return m_Config.Version;
            }

            protected override string GetSigTestParameters(ExampleParameters userParameters, int workerId)
            {
                return SigTestCommandLine.SingleMeasurement(SigTestCommandLineProduct.PCIe4RxCal(), SigTestMeasurementParameters.MakeEmpty(),
                    userParameters.IsSigTestPhoenix, userParameters.DataFileName, m_Config.TemplateArgument, userParameters.OutputFileName);
            }

            protected override void ParseResults(ExampleResults results, string resultString)
            {
                // Taken from the configuration, the same source Run used for the job parameters.
                results.IsSigTestPhoenix = m_Config.IsSigTestPhoenix;
                results.RawResults = SigTestRawResults.FromFile(resultString, results.IsSigTestPhoenix);
                // Success is set only after FromFile returns without throwing.
                results.Success = true;
            }
        }
    }
}
