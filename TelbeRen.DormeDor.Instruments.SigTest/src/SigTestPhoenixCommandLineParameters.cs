using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Exceptions;
using TelbeRen.DormeDor.Logging;
using System.Linq;

namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// Use and extend this class to setup your particular command line for SigTest.
    /// In order to verify if something works you should paste the result to a command prompt and check for an error: 
    /// "C:/Temp/VFSigTestPhoenix/SigTestPhoenix.exe" &lt;YourParameters&gt;
    /// Note that the version information need to be removed. As an example:
    /// "(v3.6.55)"
    /// The resulting command line parameters may look like this:
    /// .\SigTestPhoenix.exe /fs /template "Optimize_CTLE.dat" /fn "path:160uImax_7dB.bin" /p /report "...\160uImax_7dB_SigTestPhoenix_Report_fs" /mdiff "160uImax_eye0.bin" "160uImax_eye1.bin" "160uImax_eye2.bin" "160uImax_eye3.bin" "160uImax_eye4.bin" "160uImax_eye5.bin" "160uImax_eye6.bin" "160uImax_eye7.bin" "160uImax_ref0.bin" "160uImax_ref1.bin" "160uImax_ref2.bin" "160uImax_ref3.bin" "160uImax_ref4.bin" "160uImax_ref5.bin" "160uImax_ref6.bin" "160uImax_ref7.bin" /embed_scope_setup
    /// </summary>
    internal class SigTestPhoenixCommandLineParameters : SigTestCommandLineParameters
    {
        /// <summary>
        /// The product name is the first option on the command line.
        /// </summary>
        internal SigTestPhoenixCommandLineParameters(SigTestCommandLineProduct product)
        {
            m_Options.Add(product.ToString());
        }

        /// <summary>
        /// Use "CTLE Bandwidth spec" to set CTLE gain and [User defined CTLE] to False.
        /// </summary>
        internal override SigTestCommandLineParameters FixedCtleGain(double fixedCtleGain)
        {
            return AddOptionWithValue("/a", fixedCtleGain.ToStringInvariant());
        }

        internal override SigTestCommandLineParameters SweepCtleGain(double minCtleGain, double maxCtleGain,
            double ctleStepSize)
        {
            AddOptionWithValueInternal("/amin", minCtleGain.ToStringInvariant());
            AddOptionWithValueInternal("/amax", maxCtleGain.ToStringInvariant());
            AddOptionWithValueInternal("/astep", ctleStepSize.ToStringInvariant());
            return this;
        }

        /// <summary>
        /// These options have no command-line switch for Phoenix, so calling them adds nothing.
        /// </summary>
        internal override SigTestCommandLineParameters SilentMode()
        {
            return this;
        }

        internal override SigTestCommandLineParameters NoHtmlReport()
        {
            return this;
        }

        internal override SigTestCommandLineParameters Embedding()
        {
            // Throws even though the tool's example command line contains /embed_scope_setup.
            throw new System.NotSupportedException("SigTest Phoenix does not support Embedding of a file.");
        }

        internal override SigTestCommandLineParameters RandomJitter(double randomJitter)
        {
            // Only 0 is accepted; any other value throws instead of being silently ignored.
            if (randomJitter != 0)
            {
                throw new System.NotSupportedException("SigTest Phoenix does not support setting RJ via command line.");
            }
            return this;
        }

        internal override SigTestCommandLineParameters Template(string templateFileName)
        {
            // SigTest extends the file path and searches in the SigTest folder for the template
            // As changing that directory is messy we replace the extension dat for Phoenix
            if (templateFileName.EndsWith(".dat"))
            {
                // Only the ending is removed; a ".dat" elsewhere in the name stays.
                templateFileName = templateFileName.Substring(0, templateFileName.Length - ".dat".Length);
            }
            return base.Template(templateFileName);
        }

        internal override SigTestCommandLineParameters PresetPCIe3()
        {
            return this;
        }

        internal override SigTestCommandLineParameters PresetPCIe4()
        {
            return this;
        }

        internal override SigTestCommandLineParameters PresetPCIe5()
        {
            return this;
        }

        internal override SigTestCommandLineParameters UnitInterval(double uiPicoseconds)
        {
            return this;
        }

        internal override SigTestCommandLineParameters PresetTemplate(double ctle)
        {
            // Example: -6.6 dB rounds to -7, giving "With_7dB_CTLE"; the sign is dropped. A gain
            // that rounds to 0, such as 0.3, selects "No_CTLE".
            int absCtle = System.Math.Abs((int)System.Math.Round(ctle));
            string templateName;
            if (absCtle == 0)
            {
                templateName = "No_CTLE";
            }
            else
            {
                templateName = $"With_{absCtle}dB_CTLE";
            }
            return Template(templateName);
        }

        internal override SigTestCommandLineParameters OptimizeCtleGain()
        {
            return Template("Optimize_CTLE");
        }

        internal override SigTestCommandLineParameters DifferentialFormat(string[] waveforms)
        {
            // Each path is quoted one by one, because the names are passed together as one value.
            var waveformsWithQuotes = waveforms.Select(file => file.AddQuotesToPath());
            return AddOptionWithValue("/mdiff",  string.Join(" ", waveformsWithQuotes));
        }

        internal override SigTestCommandLineParameters PresetsFullSwing()
        {
            return AddOption("/fs");
        }

        internal override SigTestCommandLineParameters PresetsReducedSwing()
        {
            return AddOption("/rs");
        }
    }
}
