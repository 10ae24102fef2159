/*
 * Tests the serial decode library end to end. Digitizer turns Bin, CSV and pattern files into bit
 * strings. The USB 3.1 analyzer and Decoder are fed a synthetic stream built by Usb31Stream, which
 * uses the ScramblerUsb31 under test; the scrambler itself is checked against a bit-by-bit model
 * of its polynomial. Further tests cover Bin files written and read back, multi-buffer layouts,
 * M8000 pattern files and M8000Params arrays, Dump output and SymbolDumper. xUnit makes a new
 * instance for each test, so each test gets its own temporary directory, created in the
 * constructor and deleted in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TelbeRen.SerialDecode;
using TelbeRen.SerialDecode.FileFormats.Bin;
using TelbeRen.SerialDecode.FileFormats.Csv;
using TelbeRen.SerialDecode.FileFormats.Ptrn;
using Xunit;

namespace Tests
{
    public class SerialDecodeTests : IDisposable
    {
        /// <summary>
        /// "N" formats the GUID as 32 hex digits without hyphens, so the folder name stays unique
        /// across test instances.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "SerialDecodeTests_" + Guid.NewGuid().ToString("N"));

        public SerialDecodeTests() { Directory.CreateDirectory(m_dir); }

        /// <summary>
        /// Recursive delete removes every file a test wrote.
        /// </summary>
        public void Dispose() { Directory.Delete(m_dir, true); }

        private const string Pattern = "0110100111000101101100";
        private const double DataRate = 1e9, XIncrement = 1e-10; // ten samples per bit

        /// <summary>
        /// Ten samples per bit at +-0.5, as a scope would record the pattern.
        /// </summary>
        private static float[] Waveform(string bits)
        {
            // The repeat count of 10 must match DataRate / XIncrement = 1e9 / 1e10 s⁻¹... that is,
            // 1e-9 s per bit divided by 1e-10 s per sample. For example, "01" gives ten -0.5f
            // values followed by ten 0.5f values.
            return bits.SelectMany(b => Enumerable.Repeat(b == '1' ? 0.5f : -0.5f, 10)).ToArray();
        }

        private string WriteBin(string name, float[] samples)
        {
            string path = Path.Combine(m_dir, name);
            // Disposing the BinaryWriter at the end of the using block closes the file before the
            // path is returned. Create(1) declares one waveform before it is written, and the
            // "chan1" label later shows in Dump.
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                var bin = new BinFileWriter(writer);
                bin.Create(1);
                bin.WriteWaveForm(samples, XIncrement, "frame", "chan1");
            }
            return path;
        }

        private string WriteCsv(string name, float[] samples, bool withHeader = true)
        {
            var text = new StringBuilder();
            if (withHeader)
            {
                // The header ends with "Data:", and its XInc matches XIncrement. Without these
                // lines the file fails with FormatException.
                foreach (var line in new[] { "Revision: 0", "Type: Raw", "Start: 0", "Points: " + samples.Length, "Count: 1",
                    "XDispRange: 1E-08", "XDispOrg: 0", "XInc: 1E-10", "XOrg: 0", "XUnits: Second", "YDispRange: 1",
                    "YDispOrg: 0", "YInc: 0.01", "YOrg: 0", "YUnits: Volt", "Frame: scope", "Date: 13 DEC 2026",
                    "Time: 10:00:00", "Max Bandwidth: 0", "Min Bandwidth: 0", "Data:" })
                    text.Append(line + "\n");
            }
            for (int i = 0; i < samples.Length; i++)
                text.Append((i * XIncrement).ToString("R", CultureInfo.InvariantCulture) + "," + samples[i].ToString(CultureInfo.InvariantCulture) + "\n");
            string path = Path.Combine(m_dir, name);
            File.WriteAllText(path, text.ToString());
            return path;
        }

        private static string Digitize(string path)
        {
            var digitizer = new Digitizer();
            // ReadFile gets the data rate with the path. In these tests the .bin, .csv and .ptrn
            // files are read, while a .txt file is refused.
            digitizer.ReadFile(path, DataRate);
            return digitizer.Digitize();
        }

        [Fact]
        public void DigitizesBinCsvAndPtrnFiles()
        {
            // Bits come from the first transition on; the bit after the last transition gives none.
            string expected = Pattern.Substring(1, 19);
            // Pattern changes first between bits 0 and 1 and last between bits 19 and 20, so bits
            // 1 to 19 come back and the trailing "00" is dropped.
            Assert.Equal(expected, Digitize(WriteBin("wave.bin", Waveform(Pattern))));
            Assert.Equal(expected, Digitize(WriteCsv("wave.csv", Waveform(Pattern))));

            // N4903B pattern, Bin format: Length 16 gives exactly two bytes, MSB first.
            string ptrn = Path.Combine(m_dir, "pattern.ptrn");
            var bytes = new List<byte>(Encoding.ASCII.GetBytes("Version=EPA 2.0\nFormat=Bin\nDescription=test\nCount=1\nLength=16\nData=\n"));
            // 0xA5 and 0x0F give "10100101" and "00001111". The third byte, 0xFF, lies beyond
            // Length=16 and adds nothing.
            bytes.AddRange(new byte[] { 0xA5, 0x0F, 0xFF });
            File.WriteAllBytes(ptrn, bytes.ToArray());
            Assert.Equal("1010010100001111", Digitize(ptrn));

            // Two transitions a bit apart hold one whole bit.
            Assert.Equal("1", Digitizer.WaveformToPattern(Waveform("010"), 0.001, 1 / XIncrement, DataRate));
        }

        [Fact]
        public void ReadFileRefusesUnknownExtensionAndCsvWithoutHeader()
        {
            string txt = Path.Combine(m_dir, "wave.txt");
            File.WriteAllText(txt, "1,2");
            // Only two plain values and an unknown extension, which the test expects to fail with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => Digitize(txt));
            Assert.Throws<FormatException>(() => Digitize(WriteCsv("plain.csv", Waveform(Pattern), false)));
        }

        /// <summary>
        /// Builds a USB 3.1 bit stream the way a transmitter sends it: 4-bit header, then bytes
        /// least significant bit first, scrambled with the USB 3.1 scrambler.
        /// </summary>
        private class Usb31Stream
        {
            /// <summary>
            /// Shared by every block, so scrambler state carries from one block to the next exactly
            /// as the calls advance it.
            /// </summary>
            private readonly ScramblerUsb31 m_scrambler = new ScramblerUsb31();
            private readonly StringBuilder m_bits = new StringBuilder();

            private static string Bits(byte b)
            {
                // Bits are emitted least significant first; for example, 0x1E becomes "01111000".
                return new string(Enumerable.Range(0, 8).Select(i => ((b >> i) & 1) == 1 ? '1' : '0').ToArray());
            }

            private void Append(string header, IEnumerable<byte> bytes)
            {
                // Each block is a 4-bit header plus 16 bytes, 132 bits in all. So block n starts
                // at bit 132 × n in an unprefixed stream.
                m_bits.Append(header);
                foreach (var b in bytes) m_bits.Append(Bits(b));
            }

            public Usb31Stream Sync()
            {
                // The SYNC block is alternating 0x00 and 0xFF bytes sent unscrambled, after which
                // the scrambler returns to its reset value for the bytes that follow.
                Append("0011", Enumerable.Range(0, 16).Select(i => (byte)(i % 2 == 0 ? 0x00 : 0xFF)));
                m_scrambler.Reset();
                return this;
            }

            public Usb31Stream Ts1()
            {
                // Advance stands in for the first byte, 0x1E, which is appended unscrambled, so
                // the scrambler moves 16 steps for the set's 16 bytes.
                m_scrambler.Advance();
                Append("0011", new byte[] { 0x1E }.Concat(Enumerable.Range(1, 15).Select(i => m_scrambler.Scramble(0x4A))));
                return this;
            }

            public Usb31Stream Data(byte[] plain)
            {
                // Data blocks take header "1100", and each byte passes through the shared
                // scrambler in order.
                Append("1100", plain.Select(b => m_scrambler.Scramble(b)).ToArray());
                return this;
            }

            /// <summary>
            /// A SKP ordered set carrying the transmitter's scrambler state.
            /// </summary>
            public Usb31Stream Skp()
            {
                uint state = m_scrambler.Lfsrs;
                // The SKP bytes bypass the scrambler, so its state is unchanged. The state is sent
                // as its three low bytes, high byte first, after 0x33.
                Append("0011", Enumerable.Repeat((byte)0xCC, 12).Concat(new byte[] { 0x33, (byte)(state >> 16), (byte)(state >> 8), (byte)state }));
                return this;
            }

            /// <summary>
            /// Moves the transmitter's scrambler on without sending, as after lost blocks.
            /// </summary>
            public Usb31Stream Skip(int bytes)
            {
                // The receiver never sees these bytes, so its scrambler falls behind by this many
                // steps.
                for (int i = 0; i < bytes; i++) m_scrambler.Advance();
                return this;
            }

            public override string ToString() { return m_bits.ToString(); }
        }

        private static byte[] Block(byte first)
        {
            // Sixteen consecutive byte values starting at first; for example, Block(0x10) holds
            // 0x10 to 0x1F.
            return Enumerable.Range(0, 16).Select(i => (byte)(first + i)).ToArray();
        }

        private static string AnalyzerHex(byte[] data)
        {
            // Mirrors the analyzer's log format of lowercase two-digit hex joined by commas.
            return " DATA:" + string.Join(",", data.Select(b => b.ToString("x2")));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void AnalyzerUsb31DescramblesAndRecoversScramblerFromSkp(bool recover)
        {
            // The first SKP matches the receiver's state. Skip(16) then puts the transmitter 16
            // bytes ahead before the second SKP and the 0x30 block.
            string bits = new Usb31Stream().Sync().Ts1().Data(Block(0x10)).Skp().Data(Block(0x20))
                .Skip(16).Skp().Data(Block(0x30)).ToString();
            var analyzer = new AnalyzerUSB31 { Data = bits, RecoverScramblerState = recover };
            analyzer.DoIt();
            string log = analyzer.Writer.ToString();

            Assert.Contains("Found SYNC Nr:1 bit offset @0", log);
            Assert.Contains("  TS1:1e,4a,4a,", log);
            // 268 = 2 × 132 + 4, the first bit after the header of the third block.
            Assert.Contains(AnalyzerHex(Block(0x10)) + " @ bit index    268", log);
            Assert.Contains(AnalyzerHex(Block(0x20)), log);
            // The second SKP set tells of a state the receiver did not follow: only recovery mends it.
            Assert.Equal(recover, log.Contains(AnalyzerHex(Block(0x30))));
            // The phrase appears once even without recovery; with recovery it appears once more.
            Assert.Equal(recover ? 1 : 0, Count(log, "corrected scrambler state") - 1);
            Assert.Contains("End of Data", log);
        }

        private static int Count(string text, string word)
        {
            // The word is used as a regular expression, which works here because the searched
            // phrases hold no pattern characters.
            return System.Text.RegularExpressions.Regex.Matches(text, word).Count;
        }

        [Fact]
        public void ScramblerUsb31RunsItsPolynomialFromTheResetValue()
        {
            // G(X) = X^23 + X^21 + X^16 + X^8 + X^5 + X^2 + 1 in Galois form, output bit D22,
            // bits least significant first, from 0x1DBFBC.
            uint state = 0x1DBFBC;
            var expected = new List<byte>();
            for (int n = 0; n < 4; n++)
            {
                int value = 0;
                for (int bit = 0; bit < 8; bit++)
                {
                    // Bit 22 is both the output bit and the feedback bit, and output bits fill the
                    // byte least significant first.
                    uint feedback = (state >> 22) & 1;
                    value |= (int)feedback << bit;
                    // The mask keeps the register at 23 bits.
                    state = (state << 1) & 0x7FFFFF;
                    // 0x210125 sets bits 21, 16, 8, 5, 2 and 0, the lower terms of G(X).
                    if (feedback == 1) state ^= 0x210125;
                }
                expected.Add((byte)value);
            }

            var scrambler = new ScramblerUsb31();
            // Scrambling zero bytes returns the raw keystream. After 4 bytes, or 32 steps, Lfsrs
            // must equal the model's state.
            Assert.Equal(expected, Enumerable.Range(0, 4).Select(i => scrambler.Scramble(0)));
            Assert.Equal(state, scrambler.Lfsrs);
        }

        [Fact]
        public void DecoderWithUsb31ProtocolReturnsTheDecodedBlocks()
        {
            // The "0101" prefix shifts every position by 4 bits: SYNC at 4, TS1 at 136, the first
            // DATA at 268 and the fifth block at 4 + 4 × 132 = 532.
            string bits = "0101" + new Usb31Stream().Sync().Ts1().Data(Block(0x10)).Skip(5).Skp().Data(Block(0x40)).ToString();
            var blocks = new TelbeRen.SerialDecode.Decoder(new ProtocolUsb31(), new ScramblerUsb31()).Decode(bits);

            // The label sits right-aligned in a 5-character field, so trimming the first five
            // characters yields it.
            Assert.Equal(new[] { "SYNC", "TS1", "DATA", "SKP", "DATA" }, blocks.Select(b => b.ToString().Substring(0, 5).Trim()));
            Assert.Equal(" SYNC @ 000004 : 00 FF 00 FF", blocks[0].ToString().Substring(0, 28));
            Assert.StartsWith("  TS1 @ 000136 : 1E 4A 4A", blocks[1].ToString());
            Assert.Equal(" DATA @ 000268 : " + string.Join(" ", Block(0x10).Select(b => b.ToString("X2"))), blocks[2].ToString());
            // Block(0x40) decodes correctly despite Skip(5), so the decoder takes the scrambler
            // state carried by the SKP set.
            Assert.Equal(" DATA @ 000532 : " + string.Join(" ", Block(0x40).Select(b => b.ToString("X2"))), blocks[4].ToString());
        }

        [Fact]
        public void DecoderRefusesAStreamWithoutSync()
        {
            string bits = new Usb31Stream().Data(Block(0)).Data(Block(1)).ToString();
            // A stream with no SYNC block must fail with ArgumentException.
            Assert.Throws<ArgumentException>(() => new TelbeRen.SerialDecode.Decoder(new ProtocolUsb31(), new ScramblerUsb31()).Decode(bits));
        }

        [Fact]
        public void BinFileWrittenIsReadBack()
        {
            // Every value is exactly representable as a float, so Assert.Equal can compare the
            // arrays read back.
            float[] samples = { 0.25f, -1.5f, 3.0f, 0.0f, 7.125f };
            string path = WriteBin("roundtrip.bin", samples);

            var reader = new BinFileReader();
            reader.Open(path);
            // LoadData returns the x increment and hands out the samples through the out
            // parameter.
            double xIncrement = reader.LoadData(out var data);
            reader.Close();

            Assert.Equal(XIncrement, xIncrement);
            Assert.Equal(samples, data);
            Assert.Equal(1, reader.NumberOfWaveForms);
        }

        [Fact]
        public void BinFileWithLongerBufferHeaderIsRead()
        {
            string path = Path.Combine(m_dir, "buffer16.bin");
            using (var w = new BinaryWriter(File.Create(path)))
            {
                // Hand-built file: the "AG10" characters, two ints (the second being the waveform
                // count), then a waveform header of 140 followed by four ints that give one buffer
                // of two points.
                w.Write("AG10".ToCharArray()); w.Write(0); w.Write(1);
                w.Write(140); w.Write(1); w.Write(1); w.Write(2); w.Write(1);
                w.Write(0f); w.Write(0.0); w.Write(XIncrement); w.Write(0.0); w.Write(0); w.Write(0);
                w.Write(new string(' ', 72).ToCharArray()); w.Write(0.0); w.Write(0u);
                // The buffer header declares 16 bytes: int, two shorts, int and the extra 0, which
                // is four more than the 12 in the next test. The reader must skip by the declared
                // size to reach 1.5f. The buffer size of 8 bytes covers two floats.
                w.Write(16); w.Write((short)1); w.Write((short)4); w.Write(8); w.Write(0);
                w.Write(1.5f); w.Write(-2.5f);
            }
            var reader = new BinFileReader();
            reader.Open(path);
            reader.LoadData(out var data);
            reader.Close();
            Assert.Equal(new[] { 1.5f, -2.5f }, data);
        }

        [Fact]
        public void BinFileWaveformAfterOneWithTwoBuffersIsRead()
        {
            string path = Path.Combine(m_dir, "twobuffers.bin");
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write("AG10".ToCharArray()); w.Write(0); w.Write(2);
                foreach (int buffers in new[] { 2, 1 })
                {
                    w.Write(140); w.Write(1); w.Write(buffers); w.Write(1); w.Write(1);
                    w.Write(0f); w.Write(0.0); w.Write(XIncrement); w.Write(0.0); w.Write(0); w.Write(0);
                    w.Write(new string(' ', 72).ToCharArray()); w.Write(0.0); w.Write(0u);
                    // The first waveform's two buffers hold 2f and 2.5f, and the second waveform's
                    // one buffer holds 1f. Because only 2f and then 1f come back, the reader must
                    // skip the second buffer to reach the next waveform.
                    for (int i = 0; i < buffers; i++) { w.Write(12); w.Write((short)1); w.Write((short)4); w.Write(4); w.Write(buffers + 0.5f * i); }
                }
            }
            var reader = new BinFileReader();
            reader.Open(path);
            reader.LoadData(out var first, 0);
            reader.LoadData(out var second, 1);
            reader.Close();
            Assert.Equal(new[] { 2f }, first);
            Assert.Equal(new[] { 1f }, second);
        }

        private string WriteM8000Ptrn(PatternFileM8000Header.SymbolEncoding encoding, params byte[][] body)
        {
            // The file is named after the encoding, and the body parts follow the header byte for
            // byte.
            string path = Path.Combine(m_dir, encoding + ".ptrn");
            using (var w = new BinaryWriter(File.Create(path)))
            {
                new PatternFileM8000Header { Format = encoding }.Write(w);
                foreach (var part in body) w.Write(part);
            }
            return path;
        }

        private static string LoadM8000(string path)
        {
            var reader = new PatternFileM8000Reader();
            reader.Open(new BinaryReader(File.OpenRead(path)));
            reader.LoadData(out var data);
            reader.Close();
            return data;
        }

        [Fact]
        public void M8000PatternFilesAreRead()
        {
            // With BIT encoding, the ASCII '0' and '1' characters are read back unchanged.
            Assert.Equal("0110101", LoadM8000(WriteM8000Ptrn(PatternFileM8000Header.SymbolEncoding.BIT, Encoding.ASCII.GetBytes("0110101"))));

            // Each record is 33 characters and is followed by the 3-byte 128/132 parameter array.
            // The result joins the records and drops the parameters.
            string record1 = "0011" + new string('1', 29), record2 = new string('0', 32) + "1";
            var parameters = new M8000Params().GetParameterArrayIn128_132Coding();
            string b128 = WriteM8000Ptrn(PatternFileM8000Header.SymbolEncoding.B128B132,
                Encoding.ASCII.GetBytes(record1), parameters, Encoding.ASCII.GetBytes(record2), parameters);
            Assert.Equal(record1 + record2, LoadM8000(b128));
        }

        [Fact]
        public void M8000PatternFileWithoutDataLineIsRefused()
        {
            string path = Path.Combine(m_dir, "nodata.ptrn");
            File.WriteAllText(path, "Version=M8000 1.0.0\nUse=8,BIT\nPack=0\n");
            // Wait(5000) throws AggregateException only if the task faults within five seconds. A
            // timeout instead returns false and fails the assertion, so a reader that never
            // returns does not hang the run.
            var load = System.Threading.Tasks.Task.Run(() => LoadM8000(path));
            Assert.Throws<AggregateException>(() => load.Wait(5000));
            Assert.IsType<FileLoadException>(load.Exception.InnerException);
        }

        [Fact]
        public void M8000ParamsGiveTheirArraysPerCoding()
        {
            var parameters = new M8000Params { StartOfFrame = true, Mask = true };
            // The bytes are the string's 8-bit groups read least significant first: 10001000 gives
            // 0x11 and 00010000 gives 0x08. Each coding keeps 3, 2 or 1 of them.
            Assert.Equal("100010000001000000000000", parameters.ToString());
            Assert.Equal(new byte[] { 0x11, 0x08, 0x00 }, parameters.GetParameterArrayIn128_132Coding());
            Assert.Equal(new byte[] { 0x11, 0x08 }, parameters.GetParameterArrayIn128_130Coding());
            Assert.Equal(new byte[] { 0x11 }, parameters.GetParameterArrayIn8b10bCoding());
        }

        [Fact]
        public void DumpsReachTheCallersWriter()
        {
            string path = WriteBin("dump.bin", new[] { 1f, 2f, 3f });
            var reader = new BinFileReader();
            reader.Open(path);
            reader.Dump();
            reader.Close();
            string readerDump = reader.Writer.ToString();
            // The dump holds the file name, the first two cookie characters, the point count and
            // the label right-aligned in 16 characters.
            Assert.Contains("file name<" + path + ">", readerDump);
            Assert.Contains("Cookie  <AG>", readerDump);
            Assert.Contains("nPoints  <3>", readerDump);
            Assert.Contains("waveformString  <           chan1>", readerDump);

            var writerDump = new StringWriter();
            using (var stream = new BinaryWriter(new MemoryStream()))
            {
                var writer = new BinFileWriter(stream);
                writer.Create(1);
                writer.WriteWaveForm(new[] { 1f, 2f }, XIncrement);
                writer.Dump(writerDump);
                // Dumping twice must print each line twice, so Dump only appends and leaves the
                // writer's state as it was.
                writer.Dump(writerDump);
            }
            Assert.Equal(2, Count(writerDump.ToString(), "WaveFormCount <1>"));
            Assert.Equal(2, Count(writerDump.ToString(), "nPoints  <2>"));

            var csv = new CsvFile();
            csv.Open(WriteCsv("dump.csv", new[] { 0f, 1f }));
            csv.Close();
            // The dump is taken after Close and still shows the header values, Points and Frame,
            // read at Open.
            csv.Dump();
            Assert.Contains("Points      <2>", csv.Writer.ToString());
            Assert.Contains("Frame       <scope>", csv.Writer.ToString());
        }

        [Fact]
        public void SymbolDumperWritesSymbolsToAFile()
        {
            string path = Path.Combine(m_dir, "symbols.txt");
            var payload = Enumerable.Range(0, 16).Select(i => (byte)i).ToArray();
            var ts1 = (byte[])payload.Clone();
            ts1[0] = 0x1E;
            // Init returns the dumper, so the calls chain. A payload starting with 0x1E is written
            // as a TS1 line and a DataBlock as a DATA line, each with its bit index.
            new SymbolDumper().Init(path).Dump(new DataBlock(payload, 42)).Dump(new OrderedSet(ts1, 174)).Close();

            Assert.Equal(new[] {
                " DATA:00,01,02,03,04,05,06,07,08,09,0a,0b,0c,0d,0e,0f @ bit index     42",
                "  TS1:1e,01,02,03,04,05,06,07,08,09,0a,0b,0c,0d,0e,0f @ bit index    174" }, File.ReadAllLines(path));
            // Dump without Init must raise NotImplementedException.
            Assert.Throws<NotImplementedException>(() => new SymbolDumper().Dump(new DataBlock(new byte[3], 0)));
        }
    }
}
