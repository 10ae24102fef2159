/*
 * Reads a SigTest result file into a dictionary from column name to value text. The file path
 * arrives as text, possibly quoted or wrapped in line breaks. The file must hold exactly two
 * non-empty lines, names then values, split on a character that depends on whether SigTest Phoenix
 * wrote it. Values stay strings; GetDouble parses one on demand and ReturnCode reads the pass/fail
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Logging;
using System.IO;
using System.Linq;
using TelbeRen.DormeDor.Base.Exceptions;

namespace TelbeRen.DormeDor.Instruments
{
    public class SigTestRawResults : Dictionary<string,string>
    {
        public static SigTestRawResults FromFile(string resultString, bool isSigTestPhoenix)
        {
            // Only quotes and line breaks at both ends are removed, e.g. a quoted path followed by
            // "\r\n" becomes the bare path.
            var trimmedResult = resultString.Trim(new char[] { '"', '\r', '\n' });
            if (!File.Exists(trimmedResult)) throw new VFException("VFSigTest: Did not find result file '" + trimmedResult + "'.");
            var lines = VFFileSystem.ReadAllNonEmptyLines(trimmedResult);
            if (lines.Length != ResultLineCount) throw new VFException("VFSigTest: Unexpected data in result file '" + trimmedResult + "', expected " + ResultLineCount.ToString() + 
                                                                       " lines but found " + lines.Length.ToString() + ".");
            var splitChar = SigTestConfiguration.GetOutputFileSplitCharacter(isSigTestPhoenix);
            var names = lines[0].Split(new char[] { splitChar });
            var values = lines[1].Split(new char[] { splitChar });
            if (isSigTestPhoenix)
            {
                // For Phoenix files, whitespace around each name and value is removed before use
                // as key and value.
                names = names.Select(name => name.Trim()).ToArray();
                values = values.Select(value => value.Trim()).ToArray();
            }

            var newResults = new SigTestRawResults();
            // The version is taken from the third value from the end; with fewer than three values
            // this index is out of range and throws.
            var version = values[values.Length - 3];
            // For these three versions a different count of names and values is accepted, and the
            // loop below realigns the values.
            bool versionWithMissingValue = version == "4.0.29" || version == "4.0.30" || version == "4.0.31";
            if (names.Length != values.Length && !versionWithMissingValue)
            {
                throw new VFException("VFSigTest: Unexpected data in result file '" + trimmedResult + "', expected the same number of entries in both lines but found " +
                    names.Length.ToString() + " in line 1 vs " + values.Length.ToString() + " in line 2.");
            }

            for (int i = 0; i < names.Length; i++)
            {
                // For those versions names before index 37 take their own value, name 37 gets
                // "invalid", and each later name takes the value one slot earlier, e.g. name 40
                // reads values[39].
                if (i < NameIndexForPassFail || !versionWithMissingValue)
                {
                    // Add throws if a name appears twice in the header line.
                    newResults.Add(names[i], values[i]);
                    VFLogger.Instance.Internal("VFSigTest: " + names[i] + ": " + values[i]);
                }
                else if (i == NameIndexForPassFail)
                {
                    newResults.Add(names[i], "invalid");
                }
                else
                {
                    newResults.Add(names[i], values[i - 1]);
                    VFLogger.Instance.Internal("VFSigTest: " + names[i] + ": " + values[i - 1]);
                }
            }
            return newResults;
        }

        /// <summary>
        /// 0 only when the "Pass / Fail" entry is exactly "Pass"; a missing entry or any other
        /// text, including "invalid", gives -1.
        /// </summary>
        public int ReturnCode => ContainsKey("Pass / Fail") && this["Pass / Fail"] == "Pass" ? 0 : -1;
        private static readonly int ResultLineCount = 2;
        private const int NameIndexForPassFail = 37;

        public double GetDouble(string name, double unitCorrectionFactor = 1)
        {
            string stringValue;
            if (!TryGetValue(name, out stringValue))
            {
                throw new VFException("VFSigTest: Could not find result parameter with name '" + name + "'.");
            }
            double parsed;
            // Parsed with en-US rules, so "." is the decimal mark, e.g. "1.5" with factor 1e-12
            // gives 1.5e-12. Unparseable text returns NaN, while a missing name throws.
            if (double.TryParse(stringValue, NumberStyles.Float, new CultureInfo("en-US"), out parsed))
            {
                return parsed * unitCorrectionFactor;
            }
            return double.NaN;
        }
    }
}
