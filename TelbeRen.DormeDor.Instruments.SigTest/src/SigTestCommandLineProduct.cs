/*
 * Describes the technology, generation and test name that a Phoenix command line is built for, and
 * turns them into text. Instances are made only through the static factories, which fix the three
 * private enum values. ToString prints the enum member names, drops the Empty ones and joins the
 * rest with spaces. For example, PCIe4PresetTest gives "PCIe 4_0 Preset_Test" and EmptyProduct
 * gives an empty string.
 */
using System;
using System.Reflection;

namespace TelbeRen.DormeDor.Instruments
{
    public class SigTestCommandLineProduct
    {
        private TechnologyE m_Technology;
        private GenerationE m_Generation;
        private TestNameE m_TestName;

        public static SigTestCommandLineProduct EmptyProduct()
        {
            return new SigTestCommandLineProduct(TechnologyE.Empty, GenerationE.Empty, TestNameE.Empty);
        }

        public static SigTestCommandLineProduct PCIe3PresetACTest()
        {
            return new SigTestCommandLineProduct(TechnologyE.PCIe, GenerationE._3_0, TestNameE.Preset_TestAC);
        }
        public static SigTestCommandLineProduct PCIe4RxCal()
        {
            return new SigTestCommandLineProduct(TechnologyE.PCIe, GenerationE._4_0, TestNameE.RXCal);
        }
        public static SigTestCommandLineProduct PCIe5RxCal()
        {
            return new SigTestCommandLineProduct(TechnologyE.PCIe, GenerationE._5_0, TestNameE.RXCal);
        }

        public static SigTestCommandLineProduct PCIe4PresetTest()
        {
            return new SigTestCommandLineProduct(TechnologyE.PCIe, GenerationE._4_0, TestNameE.Preset_Test);
        }

        public static SigTestCommandLineProduct PCIe4PresetACTest()
        {
            return new SigTestCommandLineProduct(TechnologyE.PCIe, GenerationE._4_0, TestNameE.Preset_TestAC);
        }

        public static SigTestCommandLineProduct PCIe5PresetACTest()
        {
            return new SigTestCommandLineProduct(TechnologyE.PCIe, GenerationE._5_0, TestNameE.Preset_TestAC);
        }

        /// <summary>
        /// This factory uses generation _5_0, so its text is "PCIe 5_0 PWJ_Test".
        /// </summary>
        public static SigTestCommandLineProduct PCIe6PulsewidthJitterMeasurement()
        {
            return new SigTestCommandLineProduct(TechnologyE.PCIe, GenerationE._5_0, TestNameE.PWJ_Test);
        }

        /// <summary>
        /// Only leading and trailing underscores are trimmed, so _4_0 becomes "4_0" and not "4.0".
        /// </summary>
        private static string GetGenerationString(GenerationE generation)
        {
            return generation.ToString().Trim('_');
        }

        /// <summary>
        /// Uses TestNameE.Empty's name for all three enums, which works because each enum's empty
        /// member is also called Empty. Any substring "Empty" is removed, not only a whole word.
        /// </summary>
        private static string RemoveEmpty(string input)
        {
            return input.Replace(TestNameE.Empty.ToString(), string.Empty);
        }

        private SigTestCommandLineProduct(TechnologyE technology, GenerationE generation, TestNameE testName)
        {
            m_Technology = technology;
            m_Generation = generation;
            m_TestName = testName;
        }

        /// <summary>
        /// Member names of these enums are printed verbatim by ToString, so renaming a member
        /// changes the generated product text.
        /// </summary>
        [Obfuscation(Exclude = true, Feature = "renaming")]
        private enum TestNameE
        {
            Empty,
            Preset_Test,
            Preset_TestAC,
            RXCal,
            Base,
            PWJ_Test,
        }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        private enum TechnologyE
        {
            Empty,
            PCIe,
            USB,
            MPHY,
        }

        [Obfuscation(Exclude = true, Feature = "renaming")]
        private enum GenerationE
        {
            Empty,
            _3_0,
            _4_0,
            _5_0,
        }

        public override string ToString()
        {
            string technology = RemoveEmpty(string.Format("{0}", m_Technology));
            string generation = RemoveEmpty(GetGenerationString(m_Generation));
            string testName = RemoveEmpty(string.Format("{0}", m_TestName));
            // Trim removes only outer spaces, so an empty technology or generation between
            // non-empty parts would leave a double space. With all three parts empty, the join
            // gives two spaces, which trim to "".
            return string.Join(" ", new string[] { technology, generation, testName }).Trim();
        }
    }
}
