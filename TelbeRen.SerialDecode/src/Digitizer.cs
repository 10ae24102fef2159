/*
 * Reads captured signals from .ptrn, .csv/.tsv or .bin files and turns them into '0'/'1'
 * characters, appending each file's result to one buffer that Digitize returns. Pattern files
 * already contain bits, while analog waveforms go through WaveformToPattern. That method
 * thresholds the samples, keeps real edges, fills in edges hidden inside runs of equal bits, and
 * samples each bit half a bit after its edge. WaveFormIndex must be set before ReadFile to pick a
 * waveform in .ptrn and .bin files; CSV always loads waveform 0.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

using TelbeRen.SerialDecode.FileFormats.Bin;
using TelbeRen.SerialDecode.FileFormats.Csv;
using TelbeRen.SerialDecode.FileFormats.Ptrn;

namespace TelbeRen.SerialDecode {
	public class Digitizer {

        private StringBuilder m_DigitalData;
        private int m_waveFormIndex;

        public Digitizer() {
             m_DigitalData = new StringBuilder();
        }

        public int WaveFormIndex
        {
            set
            {
                m_waveFormIndex = value;
            }
        }

        /// <summary>
        /// freq is the data rate, in the same time unit as the sample rate derived from the file.
        /// The extension comparison is case-sensitive, so ".CSV" falls through to the exception.
        /// </summary>
        public bool ReadFile(string fileName, double freq) {
            
            if (!File.Exists(fileName))
            {
                throw new ArgumentException("File <" + fileName + "> does not exist!");
            }

            string extension = Path.GetExtension(fileName);
            if(extension == ".ptrn")
            {
                var ptrnFile = new PatternFileN4903BReader();
                var ptrnStream = new BinaryReader(File.OpenRead(fileName));
                string data;
                try
                {
                    ptrnFile.Open(ptrnStream);
                    ptrnFile.LoadData(out data, m_waveFormIndex);
                }
                finally
                {
                    ptrnFile.Close();
                }

                // Pattern text is appended as-is, without thresholding.
                m_DigitalData.Append(data);

                return true;
            }
            else if (extension == ".csv" || extension == ".tsv")
            {
                CsvFile csvFile = new CsvFile();
                csvFile.Open(fileName);
                float[] waveform;
                try
                {
                    csvFile.LoadData(out waveform, 0);
                }
                finally
                {
                    csvFile.Close();
                }
                // The sample rate is the inverse of the header's sample spacing XInc, and 0.001 is
                // the threshold between low and high.
                m_DigitalData.Append(WaveformToPattern(waveform, 0.001, 1.0 / csvFile.Header.XInc, freq));
                return true;
            }
            else if (extension == ".bin")
            {
                BinFileReader binFile = new BinFileReader(new BinaryReader(File.OpenRead(fileName)));
                double interSampleTime;
                float[] waveForm;
                try
                {
                    binFile.Open();
                    // The binary reader returns the time between samples, which is inverted here
                    // into a sample rate.
                    interSampleTime = binFile.LoadData(out waveForm, m_waveFormIndex);
                }
                finally
                {
                    binFile.Close();
                }
                m_DigitalData.Append(Digitizer.WaveformToPattern(waveForm, 0.001, 1.0 / interSampleTime, freq));
                return true;
            }
            else
            {
                throw new ArgumentException("no support for reading " + extension + " files");
            }
        }

        public string Digitize()
        {
            return m_DigitalData.ToString();
        }

 	    /// <summary>
 	    /// Samples strictly above threshold count as high; a sample equal to it is low.
 	    /// </summary>
 	    public static string WaveformToPattern(float[] waveform, double threshold, double sampleRate, double dataRate) {
            bool[] aboveThreshold = new Boolean[waveform.Length];

            for (int i = 0; i < waveform.Length; i++) {
                if (waveform[i] <= threshold) {
                    aboveThreshold[i] = false;
                } else {
                    aboveThreshold[i] = true;
                }
            }

            // Half a bit in samples: 10 samples per bit (sample rate ten times the data rate)
            // gives 5. An edge fewer than 5 samples after the last kept edge is dropped as a
            // spike.
            int shortTransitionsOffset = (int) Math.Round((sampleRate / dataRate) * 0.5);
            ArrayList transitionIndexes = new ArrayList();

            for (int i = 0; i < waveform.Length - 1; i++) {
                if (aboveThreshold[i] != aboveThreshold[i + 1]) {
                    if (transitionIndexes.Count > 0
                        && i - (int) transitionIndexes[transitionIndexes.Count - 1] < shortTransitionsOffset) {
                        //ignore short transition spikes
                        continue;
                    }
                    transitionIndexes.Add(i);
                }
            }

            // With no edges there are no bits; with one edge, the sampling loop below also yields
            // an empty string.
            if (transitionIndexes.Count < 1) {
                return "";
            }

            ArrayList corrTrans = new ArrayList();

            // A gap of at least 1.5 bits (15 samples in the example) hides edges between equal
            // bits, so evenly spaced edges are inserted. A 30-sample gap gives round(30 / 10 - 1)
            // = 2 inserts spaced 30 / 3 = 10 apart, at +10 and +20.
            int commaOffset = (int)Math.Round((sampleRate / dataRate) * 1.5);
            for (int i = 0; i < transitionIndexes.Count - 1; i++) {
                corrTrans.Add(transitionIndexes[i]);
                int diff = (int)transitionIndexes[i + 1] - (int)transitionIndexes[i];
                if (diff >= commaOffset) {
                    int corrIndexCount = (int)Math.Round((diff / (sampleRate / dataRate)) - 1);
                    double offset = diff / (double)(corrIndexCount + 1);
                    for (int j = 0; j < corrIndexCount; j++) {
                        int corrInd = (int)Math.Round((int)transitionIndexes[i] + ((j + 1) * offset));
                        corrTrans.Add(corrInd);
                    }
                }
            }
            corrTrans.Add((int)transitionIndexes[transitionIndexes.Count - 1]);

            StringBuilder decoded = new StringBuilder();
            // Each bit is sampled half a bit after its transition. The last transition yields no
            // bit.
            for (int i = 0; i < corrTrans.Count - 1; i++) {
                // Bits before the first real edge are never emitted.
                int relativePos = (int)corrTrans[i] + shortTransitionsOffset;
                if (aboveThreshold[relativePos]) {
                    decoded.Append("1");
                } else {
                    decoded.Append("0");
                }
            }

            aboveThreshold = null;
            transitionIndexes = null;

            return decoded.ToString();
        }
	}
}
