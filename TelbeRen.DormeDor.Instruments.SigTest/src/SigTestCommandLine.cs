/*
 * Builds SigTest command-line argument strings for single-waveform, preset, AC preset and
 * pulse-width jitter runs. Each public entry point picks a builder through
 * GetSigTestCommandLineParameters: either the base SigTestCommandLineParameters, or the Phoenix
 * subclass, which is constructed with a SigTestCommandLineProduct. It then appends options and
 * returns the builder's ToString. The builder keeps options in a list in call order and joins them
 * with single spaces, so the order of builder calls is the order of arguments on the command line.
 * Options the base builder cannot express either add nothing or throw NotSupportedException, which
 * is why the CTLE paths force the Phoenix builder.
 */
using TelbeRen.DormeDor.Base;
using System;
using System.Reflection;

namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// Stateless static entry points; each call builds a fresh builder and returns the finished
    /// argument string.
    /// </summary>
    public class SigTestCommandLine
    {
        /// <summary>
        /// A fixed CTLE gain is checked before a swept one, so if measurementParameters reports
        /// both, only the fixed gain is used. Without Phoenix both CTLE settings are ignored and
        /// the plain single-measurement arguments are returned, because the base builder throws on
        /// any CTLE call.
        /// </summary>
        public static string SingleMeasurement(SigTestCommandLineProduct product, SigTestMeasurementParameters measurementParameters, bool isSigTestPhoenix, string diffWaveformFile,
            string template, string outputFile, double randomJitter = 0, bool enableEmbedding = false)
        {
            if(isSigTestPhoenix && measurementParameters.HasFixedCtle)
            {
                return SingleMeasurementDefinedCTLEGain(product, measurementParameters.FixedCtleGain, diffWaveformFile, template, outputFile, randomJitter, enableEmbedding);
            }
            if (isSigTestPhoenix && measurementParameters.HasSweptCtle)
            {
                return SingleMeasurementDefinedSweepedCTLEGain(product, measurementParameters, diffWaveformFile, template, outputFile, randomJitter, enableEmbedding);
            }

            return SingleMeasurementInternal(product, isSigTestPhoenix, diffWaveformFile, template, outputFile, randomJitter, enableEmbedding).ToString();
        }

        private static string SingleMeasurementDefinedSweepedCTLEGain(SigTestCommandLineProduct product, SigTestMeasurementParameters measurementParameters, string diffWaveformFile, 
            string template, string outputFile, double randomJitter = 0, bool enableEmbedding = false) 
        {
            // Forced to true because SweepCtleGain on the base builder throws
            // NotSupportedException; SingleMeasurement only calls this method when Phoenix is in
            // use.
            bool isSigTestPhoenix = true;
            var parameters = SingleMeasurementInternal(product, isSigTestPhoenix, diffWaveformFile, template, outputFile, randomJitter, enableEmbedding);
            // The sweep options are appended after all single-measurement options, including "/nf"
            // and any "/e".
            parameters.SweepCtleGain(measurementParameters.SweepedCtleMinGain, measurementParameters.SweepedCtleMaxGain, measurementParameters.SweepedCtleStepSize);
            return parameters.ToString();
        }

        private static string SingleMeasurementDefinedCTLEGain(SigTestCommandLineProduct product, double ctleGain, string diffWaveformFile,
            string template, string outputFile, double randomJitter = 0, bool enableEmbedding = false)
        {
            // Forced to true for the same reason as the sweep path: FixedCtleGain throws on the
            // base builder.
            bool isSigTestPhoenix = true;
            var parameters = SingleMeasurementInternal(product, isSigTestPhoenix, diffWaveformFile, template, outputFile, randomJitter, enableEmbedding);
            parameters.FixedCtleGain(ctleGain);
            return parameters.ToString();
        }

        /// <summary>
        /// Shared option sequence: silent mode, waveform, template, output, jitter (only when
        /// non-zero), no-HTML report, then embedding if requested. The builder is returned
        /// unfinished so the CTLE paths can append their options before ToString is called.
        /// </summary>
        private static SigTestCommandLineParameters SingleMeasurementInternal(SigTestCommandLineProduct product, bool isSigTestPhoenix, string diffWaveformFile, string template, string outputFile, double randomJitter = 0, bool enableEmbedding = false)
        {
            var parameters = GetSigTestCommandLineParameters(product, isSigTestPhoenix).SilentMode().DifferentialWaveformFile(diffWaveformFile).Template(template).OutputFile(outputFile)
                .RandomJitter(randomJitter).NoHtmlReport();
            if (enableEmbedding)
            {
                // The return value is discarded, so this relies on Embedding adding to the same
                // builder instance, as the base AddOption does by returning this.
                parameters.Embedding();
            }

            return parameters;
        }

        /// <summary>
        /// Always uses the base builder with an empty product, so neither silent mode nor any CTLE
        /// option is added. The result reads "/s &lt;wave&gt; /t &lt;template&gt; /o &lt;out&gt;",
        /// then "/Rj &lt;value&gt;" if jitter is non-zero, then "/nf", then "/e" if embedding is
        /// on.
        /// </summary>
        public static string SingleMeasurementNoSilentMode(string diffWaveformFile, string template, string outputFile, double randomJitter = 0, bool enableEmbedding = false)
        {
            var parameters = GetSigTestCommandLineParameters(SigTestCommandLineProduct.EmptyProduct(), false).DifferentialWaveformFile(diffWaveformFile).Template(template).OutputFile(outputFile)
                .RandomJitter(randomJitter).NoHtmlReport();
            if (enableEmbedding)
            {
                parameters.Embedding();
            }

            return parameters.ToString();
        }

        public static string PresetMeasurementPCIe3(bool useSigTestPhoenix, string outputFile, string waveformDirectory, string[] waveforms)
        {
            return PresetMeasurement(SigTestCommandLineProduct.EmptyProduct(), SigTestMeasurementParameters.MakeEmpty(), PresetTestTechnologyE.PCIe3, outputFile, waveformDirectory, waveforms);
        }

        public static string PresetMeasurementPCIe4(bool useSigTestPhoenix, string outputFile, string waveformDirectory, string[] waveforms)
        {
            return PresetMeasurement(SigTestCommandLineProduct.PCIe4PresetTest(), SigTestMeasurementParameters.MakeFixedCtleGain(-12), PresetTestTechnologyE.PCIe4, outputFile, waveformDirectory, waveforms);
        }

        public static string PresetACMeasurement8G(SigTestMeasurementParameters measurementParameters, string outputFile, string waveformDirectory)
        {
            return PresetACMeasurement(SigTestCommandLineProduct.PCIe3PresetACTest(), measurementParameters, outputFile, waveformDirectory);
        }

        public static string PresetACMeasurement16G(SigTestMeasurementParameters measurementParameters, string outputFile, string waveformDirectory)
        {
            return PresetACMeasurement(SigTestCommandLineProduct.PCIe4PresetACTest(), measurementParameters, outputFile, waveformDirectory);
        }

        public static string PresetACMeasurement32G(SigTestMeasurementParameters measurementParameters, string outputFile, string waveformDirectory)
        {
            return PresetACMeasurement(SigTestCommandLineProduct.PCIe5PresetACTest(), measurementParameters, outputFile, waveformDirectory);
        }

        /// <summary>
        /// AC preset runs always use the Phoenix builder, which puts the product in front as its first
        /// option. measurementParameters.FixedCtleGain is passed through, so callers must supply a
        /// fixed gain.
        /// </summary>
        private static string PresetACMeasurement(SigTestCommandLineProduct product, SigTestMeasurementParameters measurementParameters, string outputFile, string waveformDirectory)
        {
            var sigTestParameters = GetSigTestCommandLineParameters(product, true);
            sigTestParameters.PresetTemplate(measurementParameters.FixedCtleGain);
            sigTestParameters.PresetsFullSwing();
            sigTestParameters.OutputFile(outputFile);
            // "/diff" goes after the output file and before the waveform directory, so "/d <dir>"
            // is the last argument.
            sigTestParameters.PresetsAcDifferentialFormat();
            sigTestParameters.WaveformDirectory(waveformDirectory);
            return sigTestParameters.ToString();
        }

        public static string PulsewidthJitterMeasurementPCIe6(bool useSigTestPhoenix, string outputFile, string inputFile)
        {
            // Unlike the other entry points, this one lets the caller choose the builder. With
            // useSigTestPhoenix false, OptimizeCtleGain on the base builder throws
            // NotSupportedException, so a string is produced only for Phoenix.
            var sigTestParameters = GetSigTestCommandLineParameters(SigTestCommandLineProduct.PCIe6PulsewidthJitterMeasurement(), useSigTestPhoenix);
            sigTestParameters.DifferentialWaveformFile(inputFile);
            sigTestParameters.OptimizeCtleGain();
            sigTestParameters.OutputFile(outputFile);
            return sigTestParameters.ToString();
        }

        /// <summary>
        /// Preset runs always use the base builder. PCIe3 adds only "/P"; PCIe4 and PCIe5 add
        /// silent mode, their preset switch and a unit interval. On the base builder PresetTemplate
        /// and PresetsFullSwing add nothing, so a PCIe3 run yields "/P /o &lt;out&gt; /d
        /// &lt;dir&gt; /s".
        /// </summary>
        private static string PresetMeasurement(SigTestCommandLineProduct product, SigTestMeasurementParameters measurementParameters, PresetTestTechnologyE technology, string outputFile, string waveformDirectory,
            string[] waveforms)
        {
            var parameters = GetSigTestCommandLineParameters(product, false);
            if (technology == PresetTestTechnologyE.PCIe3)
            {
                parameters.PresetPCIe3();
            }
            else if (technology == PresetTestTechnologyE.PCIe4)
            {
                parameters.SilentMode();
                parameters.PresetPCIe4();
                // UnitInterval's value is in picoseconds and is written unchanged, giving "/ui
                // 62.5".
                parameters.UnitInterval(62.5);
            }
            else if (technology == PresetTestTechnologyE.PCIe5)
            {
                parameters.SilentMode();
                parameters.PresetPCIe5();
                parameters.UnitInterval(31.25);
            }

            parameters.PresetTemplate(measurementParameters.FixedCtleGain).PresetsFullSwing().OutputFile(outputFile).WaveformDirectory(waveformDirectory).DifferentialFormat(waveforms);

            return parameters.ToString();
        }

        /// <summary>
        /// Only the Phoenix subclass receives the product; the base builder takes none, so the
        /// product argument is dropped when useSigTestPhoenix is false.
        /// </summary>
        private static SigTestCommandLineParameters GetSigTestCommandLineParameters(SigTestCommandLineProduct product, bool useSigTestPhoenix)
        {
            if (useSigTestPhoenix)
            {
                return new SigTestPhoenixCommandLineParameters(product);
            }

            return new SigTestCommandLineParameters();
        }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        private enum PresetTestTechnologyE
        {
            PCIe3,
            PCIe4,
            PCIe5,
        }
    }

    /// <summary>
    /// Mutable fluent builder: each option method appends to m_Options and returns this, so chained
    /// calls and separate statements build the same string. Virtual members let the Phoenix
    /// subclass change options; the base versions add a plain switch, add nothing, or throw.
    /// </summary>
    internal class SigTestCommandLineParameters
    {
        /// <summary>
        /// One entry per option; a valued option is stored as a single "switch value" string, so
        /// ToString needs no extra separators.
        /// </summary>
        protected System.Collections.Generic.List<string> m_Options;

        internal SigTestCommandLineParameters()
        {
            m_Options = new System.Collections.Generic.List<string>();
        }

        protected SigTestCommandLineParameters AddOption(string option)
        {
            m_Options.Add(option);
            return this;
        }

        protected SigTestCommandLineParameters AddOptionWithValue(string option, string value)
        {
            AddOptionWithValueInternal(option, value);
            return this;
        }

        protected void AddOptionWithValueInternal(string option, string value)
        {
            m_Options.Add(option + " " + value);
        }

        /// <summary>
        /// All three CTLE methods throw in the base builder. In SigTestCommandLine they are reached
        /// on a base builder only through PulsewidthJitterMeasurementPCIe6 with its flag false.
        /// </summary>
        internal virtual SigTestCommandLineParameters FixedCtleGain(double fixedCtleGain)
        {
            throw new System.NotSupportedException("Ctle gain can not be set via command line for this sigtest version.");
        }

        internal virtual SigTestCommandLineParameters SweepCtleGain(double minCtleGain, double maxCtleGain, double ctleStepSize)
        {
            throw new System.NotSupportedException("Ctle sweep can not be set via command line for this sigtest version.");
        }

        internal virtual SigTestCommandLineParameters OptimizeCtleGain()
        {
            throw new System.NotSupportedException("Ctle sweep can not be set via command line for this sigtest version.");
        }

        internal virtual SigTestCommandLineParameters SilentMode()
        {
            return AddOption("/SM");
        }

        internal virtual SigTestCommandLineParameters NoHtmlReport()
        {
            return AddOption("/nf");
        }

        /// <summary>
        /// Zero adds no jitter option at all. A non-zero value is multiplied by 1e12 before
        /// formatting, so an input of 3e-12 is written as roughly "/Rj 3".
        /// </summary>
        internal virtual SigTestCommandLineParameters RandomJitter(double randomJitter)
        {
            if (randomJitter != 0)
            {
                return AddOptionWithValue("/Rj", (randomJitter * 1e12).ToStringInvariant());
            }

            return this;
        }

        internal virtual SigTestCommandLineParameters Embedding()
        {
            return AddOption("/e");
        }

        internal virtual SigTestCommandLineParameters PresetPCIe3()
        {
            return AddOption("/P");
        }

        internal virtual SigTestCommandLineParameters PresetPCIe4()
        {
            return AddOption("/P_PCIe4");
        }
        internal virtual SigTestCommandLineParameters PresetPCIe5()
        {
            return AddOption("/P_PCIe5");
        }
        internal virtual SigTestCommandLineParameters PresetTemplate(double ctle)
        {
            // Only applicable for SigTest Phoenix
            return this;
        }

        internal virtual SigTestCommandLineParameters PresetsFullSwing()
        {
            return this;
            // Do nothing by default. Just a placeholder for future versions that might start to support this.
        }

        internal virtual SigTestCommandLineParameters PresetsReducedSwing()
        {
            return this;
            // Do nothing by default. Just a placeholder for future versions that might start to support this.
        }

        /// <summary>
        /// Not virtual, unlike Template, so every builder writes the waveform as "/s" followed by
        /// the path returned from AddQuotesToPath.
        /// </summary>
        internal SigTestCommandLineParameters DifferentialWaveformFile(string fileName)
        {
            return AddOptionWithValue("/s", fileName.AddQuotesToPath());
        }

        internal virtual SigTestCommandLineParameters Template(string templateFileName)
        {
            return AddOptionWithValue("/t", templateFileName.AddQuotesToPath());
        }

        internal SigTestCommandLineParameters OutputFile(string fileName)
        {
            return AddOptionWithValue("/o", fileName.AddQuotesToPath());
        }

        /// <summary>
        /// The value is formatted as given, so 31.25 becomes "/ui 31.25".
        /// </summary>
        internal virtual SigTestCommandLineParameters UnitInterval(double uiPicoseconds)
        {
            return AddOptionWithValue("/ui", uiPicoseconds.ToStringInvariant());
        }

        internal SigTestCommandLineParameters WaveformDirectory(string dirName)
        {
            return AddOptionWithValue("/d", dirName.AddQuotesToPath());
        }

        internal virtual SigTestCommandLineParameters DifferentialFormat(string[] waveforms)
        {
            return AddOption("/s");
        }


        internal virtual SigTestCommandLineParameters PresetsAcDifferentialFormat()
        {
            return AddOption("/diff");
        }
        /// <summary>
        /// Joins entries in insertion order with single spaces; a builder with no options yields an
        /// empty string.
        /// </summary>
        public override string ToString()
        {
            return string.Join(" ", m_Options.ToArray());
        }
    }
}
