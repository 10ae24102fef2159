/*
 * Exercises the SigTest wrapper from command-line text through configuration, result parsing, job
 * running and the WinForms pickers. Command lines are compared as exact strings. Configuration,
 * validation and jobs run against throwaway installations that MakeInstallation builds under
 * m_Root from the SigTest.exe in the test output folder. Job tests pair TestConfiguration with
 * TestProcessor, call Init, write a synthetic waveform from Waveform and read back the parsed
 * results. Picker tests use OnDialog, a WinForms timer, to act on modal dialogs while
 * TemplateQuery and InstallationDirectoryQuery block, and Dispose deletes both per-instance
 * folders afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Exceptions;
using TelbeRen.DormeDor.Instruments;
using Xunit;

/// <summary>
/// 011: command lines, configuration, raw results, jobs run by the SigTest stand-in, and the two pickers
/// (these need a display: run under xvfb-run -a).
/// </summary>
public class SigTestTests : IDisposable
{
    /// <summary>
    /// One unit interval of 62.5 ps is one bit at 16 Gb/s, the DataRate in the template
    /// MakeInstallation writes. Waveform uses it to turn jitter in seconds into samples, and the
    /// tests pass Ui / 8 as the sample spacing.
    /// </summary>
    const double Ui = 62.5e-12;
    /// <summary>
    /// A new GUID per test instance keeps the installations and result files of separate tests
    /// apart; Dispose removes the whole folder.
    /// </summary>
    readonly string m_Root = Path.Combine(Path.GetTempPath(), "SigTestTests", Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Passed to every TestProcessor as its application name; Dispose deletes the folder of this
    /// name under VFDirectories.Temp.
    /// </summary>
    readonly string m_ApplicationName = "SigTestTests" + Guid.NewGuid().ToString("N");

    public void Dispose()
    {
        VFFileSystem.DeleteDirectory(m_Root);
        VFFileSystem.DeleteDirectory(Path.Combine(VFDirectories.Temp, m_ApplicationName));
    }

    [Fact]
    public void CommandLines_ForSigTestAndPhoenix()
    {
        var product = SigTestCommandLineProduct.PCIe4RxCal();
        // The classic syntax, with the Phoenix flag false, leads with /SM and keeps the full
        // template file name. The trailing 2e-12 comes out as /Rj 2, a value in picoseconds, and
        // the fixed gain of -6 does not appear.
        Assert.Equal("/SM /s \"w.bin\" /t \"t.dat\" /o \"o.txt\" /Rj 2 /nf /e",
            SigTestCommandLine.SingleMeasurement(product, SigTestMeasurementParameters.MakeFixedCtleGain(-6), false, "w.bin", "t.dat", "o.txt", 2e-12, true));
        // With the Phoenix flag true the product name leads the line, the template loses its .dat
        // extension and the fixed CTLE gain becomes /a -6.5.
        Assert.Equal("PCIe 4_0 RXCal /s \"w.bin\" /t \"t\" /o \"o.txt\" /a -6.5",
            SigTestCommandLine.SingleMeasurement(product, SigTestMeasurementParameters.MakeFixedCtleGain(-6.5), true, "w.bin", "t.dat", "o.txt"));
        // A swept gain becomes /amin, /amax and /astep, in that order.
        Assert.Equal("PCIe 4_0 RXCal /s \"w.bin\" /t \"t\" /o \"o.txt\" /amin -12 /amax -4 /astep 0.5",
            SigTestCommandLine.SingleMeasurement(product, SigTestMeasurementParameters.MakeSweepedCtleGain(-12, -4, 0.5), true, "w.bin", "t.dat", "o.txt"));
        Assert.Equal("/s \"w.bin\" /t \"t.dat\" /o \"o.txt\" /nf", SigTestCommandLine.SingleMeasurementNoSilentMode("w.bin", "t.dat", "o.txt"));
        // Neither preset command line contains the waveform a.bin; the files are found through the
        // /d folder.
        Assert.Equal("/P /o \"o.txt\" /d \"d\" /s", SigTestCommandLine.PresetMeasurementPCIe3(true, "o.txt", "d", new[] { "a.bin" }));
        // The first argument false adds /SM, which the true in the PCIe 3 call above leaves out.
        // The unit interval appears as /ui 62.5, which is Ui in picoseconds.
        Assert.Equal("/SM /P_PCIe4 /ui 62.5 /o \"o.txt\" /d \"d\" /s", SigTestCommandLine.PresetMeasurementPCIe4(false, "o.txt", "d", new[] { "a.bin" }));
        // The template name follows the gain: 0 gives No_CTLE, -6.6 at 16G gives With_7dB_CTLE,
        // and 12 at 32G gives With_12dB_CTLE.
        Assert.Equal("PCIe 3_0 Preset_TestAC /t \"No_CTLE\" /fs /o \"o.txt\" /diff /d \"d\"",
            SigTestCommandLine.PresetACMeasurement8G(SigTestMeasurementParameters.MakeFixedCtleGain(0), "o.txt", "d"));
        Assert.Equal("PCIe 4_0 Preset_TestAC /t \"With_7dB_CTLE\" /fs /o \"o.txt\" /diff /d \"d\"",
            SigTestCommandLine.PresetACMeasurement16G(SigTestMeasurementParameters.MakeFixedCtleGain(-6.6), "o.txt", "d"));
        Assert.StartsWith("PCIe 5_0 Preset_TestAC /t \"With_12dB_CTLE\"", SigTestCommandLine.PresetACMeasurement32G(SigTestMeasurementParameters.MakeFixedCtleGain(12), "o.txt", "d"));
        // The PCIe 6 pulse-width jitter line uses the PCIe 5_0 product and the Optimize_CTLE
        // template; it is built only for Phoenix, as the next test shows.
        Assert.Equal("PCIe 5_0 PWJ_Test /s \"w.bin\" /t \"Optimize_CTLE\" /o \"o.txt\"", SigTestCommandLine.PulsewidthJitterMeasurementPCIe6(true, "o.txt", "w.bin"));
    }

    [Fact]
    public void CommandLines_OptionsATool_DoesNotTake_Throw()
    {
        // Asking for the pulse-width jitter measurement with the Phoenix flag false throws
        // NotSupportedException.
        Assert.Throws<NotSupportedException>(() => SigTestCommandLine.PulsewidthJitterMeasurementPCIe6(false, "o.txt", "w.bin"));
        var empty = SigTestMeasurementParameters.MakeEmpty();
        // An empty product in Phoenix mode is refused when random jitter is given, and the next
        // call shows the same with zero jitter and the last flag true.
        Assert.Throws<NotSupportedException>(() => SigTestCommandLine.SingleMeasurement(SigTestCommandLineProduct.EmptyProduct(), empty, true, "w.bin", "t", "o", 1e-12));
        Assert.Throws<NotSupportedException>(() => SigTestCommandLine.SingleMeasurement(SigTestCommandLineProduct.EmptyProduct(), empty, true, "w.bin", "t", "o", 0, true));
    }

    [Fact]
    public void Configuration_FindsTool_Version_Templates_AndValidates()
    {
        // Version is read from the installation rather than from requiredVersion: the Phoenix case
        // below passes 4.0.52 and gets 5.1.10.
        var config = new TestConfiguration(MakeInstallation("SigTest_4.0.52", "SigTest.exe"), "4.0.52");
        Assert.Equal("SigTest.exe", config.ExecutableName);
        // This writes the base class's static m_ExeNameOther. ExecutableName still gives
        // SigTest.exe, and the finally resets the field to empty so that later tests see no
        // leftover value.
        TestConfiguration.OtherExecutableName = "SigTestOther.exe";
        try { Assert.Equal("SigTest.exe", config.ExecutableName); } finally { TestConfiguration.OtherExecutableName = ""; }
        Assert.False(config.IsSigTestPhoenix);
        Assert.Equal("4.0.52", config.Version);
        // TemplatesFolder is the install directory, then templates, then the TechnologyFolder
        // override.
        Assert.Equal(Path.Combine(config.InstallDirectory, "templates", "PCIe_4_0"), config.TemplatesFolder);
        string message;
        Assert.True(new SigTestConfigurationValidator(config).Validate(out message));
        Assert.Equal("", message);

        // A newer required version is only a warning: Validate still returns true but fills in the
        // message.
        config.RequiredVersion.Value = "4.0.60";
        Assert.True(new SigTestConfigurationValidator(config).Validate(out message));
        Assert.Contains("Currently SigTest version 4.0.52 is used. Required SigTest version is 4.0.60", message);

        // A template file that does not exist fails validation, and the message gives its path
        // under TemplatesFolder.
        config.Template.Value = "Missing.dat";
        Assert.False(new SigTestConfigurationValidator(config).Validate(out message));
        Assert.Contains("Could not find Template <" + Path.Combine(config.TemplatesFolder, "Missing.dat") + ">", message);

        // SetToDefault puts Template back to RxCal.dat and Directory back to its empty default, so
        // the directory check fails with an empty <>.
        config.SetToDefault();
        Assert.Equal("RxCal.dat", config.Template.Value);
        Assert.False(new SigTestConfigurationValidator(config).Validate(out message));
        Assert.Contains("<> is not a valid SigTest installation directory.", message);

        // The Phoenix folder and executable name switch ExecutableName, IsSigTestPhoenix and
        // Version. AddTechnologyFolder returns RxCal.dat unchanged here.
        var phoenix = new TestConfiguration(MakeInstallation("SigTest Phoenix 5.1.10", "SigTestPhoenix.exe"), "4.0.52");
        Assert.Equal("SigTestPhoenix.exe", phoenix.ExecutableName);
        Assert.True(phoenix.IsSigTestPhoenix);
        Assert.Equal("5.1.10", phoenix.Version);
        Assert.Equal("RxCal.dat", phoenix.TemplateArgument);
    }

    [Fact]
    public void RawResults_FromSigTestAndPhoenixFiles()
    {
        string file = Path.Combine(Directory.CreateDirectory(m_Root).FullName, "results.txt");
        // Classic results are tab-separated: a blank first line, a header row, one value row, then
        // blank lines.
        File.WriteAllText(file, "\nEye Height (mV)\tSigTest Version\tTemplate\tPass / Fail\n390.5\t4.0.52\tRxCal.dat\tPass\n\n");
        // FromFile is handed the text that names the result file, here in quotes and followed by
        // CRLF, and still opens it.
        var results = SigTestRawResults.FromFile("\"" + file + "\"\r\n", false);
        // A Pass row gives return code 0, and the Fail row below gives -1.
        Assert.Equal(0, results.ReturnCode);
        // The second GetDouble argument scales the value: 390.5 mV times 1e-3 gives 0.3905.
        Assert.Equal(0.3905, results.GetDouble("Eye Height (mV)", 1e-3), 12);
        // A column whose text is not a number gives NaN, while a column name that is not in the
        // header throws VFException.
        Assert.True(double.IsNaN(results.GetDouble("Template")));
        Assert.Throws<VFException>(() => results.GetDouble("Eye Width (ps)"));

        // Phoenix results are comma-separated with a space after each comma, and both names and
        // values come back trimmed, as the lookup of 5.1.10 shows.
        File.WriteAllText(file, "Eye Height (mV), SigTest Version, Template, Pass / Fail\n12, 5.1.10, RxCal.dat, Fail\n");
        results = SigTestRawResults.FromFile(file, true);
        Assert.Equal("5.1.10", results["SigTest Version"]);
        Assert.Equal(-1, results.ReturnCode);
        // A result file that does not exist throws VFException.
        Assert.Throws<VFException>(() => SigTestRawResults.FromFile(file + ".missing", false));
    }

    [Fact]
    public void RawResults_VersionsWithMissingValue_ShiftValuesAfterPassFail()
    {
        string file = Path.Combine(Directory.CreateDirectory(m_Root).FullName, "results.txt");
        // The header has 40 names but the value row has only 39 values, with a version string at
        // index 36.
        var names = Enumerable.Range(0, 40).Select(i => "n" + i).ToArray();
        var values = Enumerable.Range(0, 39).Select(i => i == 36 ? "4.0.30" : "v" + i).ToArray();
        File.WriteAllLines(file, new[] { string.Join("\t", names), string.Join("\t", values) });
        // For this version one value is missing from the row: n37 reads invalid and each later
        // value moves one column right, so v37 lands under n38 and v38 under n39.
        var results = SigTestRawResults.FromFile(file, false);
        Assert.Equal("4.0.30", results["n36"]);
        Assert.Equal("invalid", results["n37"]);
        Assert.Equal("v38", results["n39"]);
    }

    [Fact]
    public void Jobs_Init_BuildsAPatchedWorkspacePerWorker()
    {
        string installation = MakeInstallation("SigTest_4.0.52", "SigTest.exe");
        // Two workers, a 600-second timeout and no required version.
        var processor = new TestProcessor(m_ApplicationName, new TestConfiguration(installation, null), 2, 600);
        processor.Init(true, Path.Combine(installation, "SigTest.exe"));
        for (int worker = 0; worker < 2; worker++)
        {
            string workspace = processor.GetWorkspaceDirectory(worker);
            Assert.True(File.Exists(Path.Combine(workspace, "templates", "PCIe_4_0", "RxCal.dat")));
            // The copied executable is read as UTF-8 text only to search for the embedded path.
            // Each worker's copy has SigTest replaced by SigTe plus a two-digit worker number, 7
            // characters either way, and no unpatched occurrence is left.
            string executable = Encoding.UTF8.GetString(File.ReadAllBytes(Path.Combine(workspace, "SigTest.exe")));
            Assert.Contains(@"Intel\SigTe0" + worker, executable);
            Assert.DoesNotContain(@"Intel\SigTest", executable);
        }
        // Pointing Init at a folder without the executable throws FileNotFoundException, whereas
        // the other job tests pass the installation folder itself and succeed.
        Assert.Throws<FileNotFoundException>(() => processor.Init(true, Path.Combine(installation, "templates")));
    }

    [Fact]
    public void Jobs_ExecuteJob_RunsTheToolOnTheWrittenWaveform()
    {
        var config = new TestConfiguration(MakeInstallation("SigTest_4.0.52", "SigTest.exe"), null);
        var processor = new TestProcessor(m_ApplicationName, config, 1, 600);
        processor.Init(true, config.InstallDirectory);
        // Samples spaced Ui / 8 apart match the 8 samples per unit interval that Waveform
        // produces; the call returns the path of the written file.
        string waveform = processor.WriteBinFileWithBasePath("jitter", Waveform(0.2, 3e-12), Ui / 8);

        var results = processor.ExecuteJob(new TestParameters { DataFileName = waveform });

        Assert.True(results.Success);
        // Amplitude 0.2 swings from -0.2 to +0.2, giving a 0.4 V (400 mV) eye. A jitter of 3 ps
        // moves edges both late and early, giving 6 ps total jitter.
        Assert.Equal(400, results.Raw.GetDouble("Eye Height (mV)"), 1);
        Assert.Equal(6, results.Raw.GetDouble("Total Jitter (ps)"), 1);
        Assert.Equal(0, results.Raw.ReturnCode);
        // Once the job has finished, neither the waveform nor the result file is left on disk.
        Assert.False(File.Exists(waveform));
        Assert.False(File.Exists(results.OutputFileName));
    }

    [Fact]
    public void Jobs_ASlowOutputHandler_StillGetsTheToolsLastLine()
    {
        var config = new TestConfiguration(MakeInstallation("SigTest_4.0.52", "SigTest.exe"), null);
        // Each output line is held for 300 ms before the base handler sees it, so lines are still
        // being handled after the tool may already have exited.
        var processor = new TestProcessor(m_ApplicationName, config, 1, 600) { LineDelay = 300 };
        processor.Init(true, config.InstallDirectory);
        string waveform = processor.WriteBinFileWithBasePath("slow", Waveform(0.2, 0), Ui / 8);

        // The result file's path, after "###", is the last line the tool writes before it exits.
        Assert.True(processor.ExecuteJob(new TestParameters { DataFileName = waveform }).Success);
    }

    [Fact]
    public void Jobs_EnqueuedOnSeveralWorkers_AllComeBack()
    {
        var config = new TestConfiguration(MakeInstallation("SigTest Phoenix 5.1.10", "SigTestPhoenix.exe"), null);
        var processor = new TestProcessor(m_ApplicationName, config, 2, 600);
        processor.Init(true, config.InstallDirectory);
        var amplitudes = new[] { 0.05, 0.1, 0.15, 0.2 };
        foreach (var amplitude in amplitudes)
        {
            string waveform = processor.WriteBinFileWithBasePathWithoutDate("amplitude" + amplitude, Waveform(amplitude, 0), Ui / 8);
            processor.EnqueueJob(new TestParameters { DataFileName = waveform, IsSigTestPhoenix = true, Amplitude = amplitude });
        }

        var heights = amplitudes.Select(a =>
        {
            var job = processor.GetFinishedJob();
            Assert.InRange(job.WorkerId, 0, 1);
            Assert.True(job.Result.Success);
            Assert.Equal(job.Parameter.Amplitude * 2000, job.Result.Raw.GetDouble("Eye Height (mV)"), 1);
            return job.Parameter.Amplitude;
        }).OrderBy(a => a).ToArray();
        Assert.Equal(amplitudes, heights);
    }

    [Fact]
    public void Jobs_RunPastTheTimeout_IsEnded()
    {
        var config = new TestConfiguration(MakeInstallation("SigTest_4.0.52", "SigTest.exe"), null);
        // A one-second timeout with the non-silent command line, so the job is expected to run
        // past the limit.
        var processor = new TestProcessor(m_ApplicationName, config, 1, 1) { Silent = false };
        processor.Init(true, config.InstallDirectory);
        string waveform = processor.WriteBinFileWithBasePath("timeout", Waveform(0.2, 0), Ui / 8);
        var watch = Stopwatch.StartNew();

        processor.ExecuteJob(new TestParameters { DataFileName = waveform });

        // The call must return no earlier than the 1 s timeout and well within 20 s.
        Assert.InRange(watch.Elapsed.TotalSeconds, 1, 20);
        string workspace = processor.GetWorkspaceDirectory(0);
        // Mono names every managed process mono-sgen, so the tool is found by its workspace in its command line.
        Func<bool> running = () => Directory.GetDirectories("/proc").Any(p =>
        {
            // A process can exit or deny access between listing and reading, so any read failure
            // counts as not running.
            try { return File.ReadAllText(Path.Combine(p, "cmdline")).Contains(workspace); } catch (Exception) { return false; }
        });
        // Allows up to 2 s, in 100 ms steps, for the ended process to leave /proc before
        // asserting.
        for (int i = 0; i < 20 && running(); i++) System.Threading.Thread.Sleep(100);
        Assert.False(running());
    }

    [Fact]
    public void Pickers_PutTheChosenPathIntoTheTextBox()
    {
        string installation = MakeInstallation("SigTest_4.0.52", "SigTest.exe");
        string templates = Path.Combine(installation, "templates", "PCIe_4_0");
        var textBox = new TextBox();
        // The timer acts inside the modal loop that TemplateQuery.Do runs: it types the full
        // template path into the editable ComboBox, the file name box, and presses Open.
        var user = OnDialog(form =>
        {
            form.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = Path.Combine(templates, "RxCal.dat");
            form.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
        });
        // The text box receives only the file name relative to the templates folder, not the full
        // path that was typed.
        TemplateQuery.Do(new VFString("Template", "RxCal.dat"), textBox, templates);
        user.Dispose();
        Assert.Equal("RxCal.dat", textBox.Text);

        // The first choice lacks the tool, so the picker asks again.
        var choices = new[] { Path.Combine(installation, "templates"), installation };
        int shown = 0;
        // Each folder dialog takes the next choice, and shown counts how many dialogs opened.
        user = OnDialog(form => ChooseFolder(form, choices[shown++]));
        // The pattern matches the folder name SigTest_4.0.52.
        InstallationDirectoryQuery.Do(textBox, "SigTest installation", @"^SigTest_\d+\.\d+\.\d+$");
        user.Dispose();
        // Two dialogs were shown: the templates folder was refused and the installation folder was
        // accepted.
        Assert.Equal(2, shown);
        Assert.Equal(installation, textBox.Text);
    }

    /// <summary>
    /// Acts as the user on each dialog that opens next.
    /// </summary>
    static Timer OnDialog(Action<Form> user)
    {
        // Ticks arrive on the UI thread through the message loop that a modal dialog keeps
        // running, so they fire while the picker call blocks.
        var timer = new Timer { Interval = 300 };
        timer.Tick += (s, e) =>
        {
            // The last modal form in OpenForms is taken to be the dialog that has just opened.
            var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (dialog != null && dialog.Visible)
            {
                // Stopping while user runs keeps a later tick from acting on the same dialog
                // before the action finishes; the restart then waits for the next dialog.
                timer.Stop();
                user(dialog);
                timer.Start();
            }
        };
        timer.Start();
        // The caller disposes the timer once the picker returns; until then it keeps acting on
        // every modal dialog that opens.
        return timer;
    }

    /// <summary>
    /// Opens the folder tree down to path, selects it and presses OK. Mono's tree nodes give their folder
    /// only as RealPath (public, on Mono's own node class); Mono's own path selection finds nothing below
    /// the My Computer root.
    /// </summary>
    static void ChooseFolder(Form dialog, string path)
    {
        var tree = dialog.Controls.OfType<TreeView>().First();
        Func<TreeNode, string> realPath = n => (string)n.GetType().GetProperty("RealPath").GetValue(n);
        TreeNode node = tree.Nodes[0];
        // Each pass goes one level deeper until the node's folder equals path.
        while (realPath(node) != path)
        {
            node.Expand();
            // Of the children, take the deepest one whose folder is path or an ancestor of it. The
            // added slashes stop /a/b from matching /a/bc; for path /tmp/x with children /tmp and
            // /home, /tmp is chosen.
            node = node.Nodes.Cast<TreeNode>().Where(n => !string.IsNullOrEmpty(realPath(n)) && (path + "/").StartsWith(realPath(n).TrimEnd('/') + "/"))
                .OrderBy(n => realPath(n).Length).Last();
        }
        tree.SelectedNode = node;
        dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
    }

    /// <summary>
    /// An installation of the stand-in tool in a new temporary folder, with one PCIe 4.0 template.
    /// </summary>
    string MakeInstallation(string folderName, string executableName)
    {
        string directory = Path.Combine(m_Root, folderName);
        Directory.CreateDirectory(Path.Combine(directory, "templates", "PCIe_4_0"));
        // SigTest.exe and the two libraries copied with it come from the test output folder, and
        // the executable is saved under the given name.
        string output = AppDomain.CurrentDomain.BaseDirectory;
        File.Copy(Path.Combine(output, "SigTest.exe"), Path.Combine(directory, executableName));
        foreach (var library in new[] { "TelbeRen.SerialDecode.dll", "TelbeRen.DormeDor.dll" })
        {
            File.Copy(Path.Combine(output, library), Path.Combine(directory, library));
        }
        // DataRate 16e9 matches Ui, and this template is the RxCal.dat the configuration defaults
        // to.
        File.WriteAllText(Path.Combine(directory, "templates", "PCIe_4_0", "RxCal.dat"), "DataRate=16e9\nMinEyeHeight=0.015\nMinEyeWidth=0.3\n");
        return directory;
    }

    /// <summary>
    /// Random NRZ bits of +-amplitude, 8 samples per unit interval, 0.3 UI linear edges; even edges come
    /// jitter late and odd ones jitter early, so the total jitter is twice jitter.
    /// </summary>
    static float[] Waveform(double amplitude, double jitter)
    {
        // The fixed seed 3 gives the same 400 bits, and so the same measured results, on every
        // run.
        var random = new Random(3);
        var levels = Enumerable.Range(0, 400).Select(i => random.Next(2) == 1 ? amplitude : -amplitude).ToArray();
        var data = new float[levels.Length * 8];
        for (int i = 0; i < data.Length; i++)
        {
            // k is the bit boundary nearest to sample i: samples 4 to 11 go with boundary 1 at
            // sample 8.
            int k = (i + 4) / 8;
            // Jitter is converted to samples by dividing by Ui and multiplying by 8: 3 ps gives
            // 0.384 samples, added on even boundaries and subtracted on odd ones.
            double edge = k * 8 + (k % 2 == 0 ? jitter : -jitter) / Ui * 8;
            // x runs from -0.5 to 0.5 across 2.4 samples (0.3 UI) around the edge and stays
            // clamped outside it.
            double x = Math.Max(-0.5, Math.Min(0.5, (i - edge) / 2.4));
            // At k = 0, and at k = 400 past the last bit, the clamped indices give before equal to
            // after, so the level stays flat.
            double before = levels[Math.Max(k - 1, 0)];
            double after = levels[Math.Min(k, levels.Length - 1)];
            // Linear blend: x = -0.5 gives the before level and x = 0.5 gives the after level.
            data[i] = (float)(before + (after - before) * (x + 0.5));
        }
        return data;
    }

    /// <summary>
    /// Gives the base configuration fixed settings with a single PCIe 4.0 template.
    /// </summary>
    class TestConfiguration : SigTestConfiguration
    {
        public TestConfiguration(string directory, string requiredVersion)
        {
            // Directory is created with an empty default and then set, which is why SetToDefault
            // returns it to empty.
            Directory = new VFString("Directory", "");
            Directory.Value = directory;
            RequiredVersion = new VFString("Required version", requiredVersion);
            Template = new VFString("Template", "RxCal.dat");
            Timeout = new VFString("Timeout", "600");
        }

        public VFString Template { get; }

        public override VFString[] Templates => new[] { Template };

        protected override string TechnologyFolder => "PCIe_4_0";

        public string TemplateArgument => AddTechnologyFolder(Template.Value);

        /// <summary>
        /// A write-only hook onto the base class's static m_ExeNameOther, shared by every
        /// configuration instance.
        /// </summary>
        public static string OtherExecutableName { set { m_ExeNameOther = value; } }
    }

    class TestParameters : ISigTestJobParameters
    {
        public string DataFileName { get; set; }
        public string OutputFileName { get; set; }
        public bool IsSigTestPhoenix { get; set; }
        public double Amplitude { get; set; }
    }

    class TestResults : ISigTestJobResults
    {
        public bool Success { get; set; }
        public string OutputFileName { get; set; }
        public bool IsSigTestPhoenix { get; set; }
        public SigTestRawResults Raw { get; set; }
    }

    /// <summary>
    /// Runs the copied tool through SigTestJobProcessor, overriding output handling, command-line
    /// choice and result parsing for the tests.
    /// </summary>
    class TestProcessor : SigTestJobProcessor<TestParameters, TestResults>
    {
        readonly TestConfiguration m_Config;

        public TestProcessor(string applicationName, TestConfiguration config, int workers, int timeoutSeconds)
            : base(applicationName, workers, timeoutSeconds)
        {
            m_Config = config;
        }

        public bool Silent { get; set; } = true;

        public int LineDelay { get; set; }

        protected override void OnOutputDataReceived(StringBuilder resultBuilder, StringBuilder outputBuilder, DataReceivedEventArgs e)
        {
            // Every output line waits LineDelay milliseconds before the base handler collects it.
            System.Threading.Thread.Sleep(LineDelay);
            base.OnOutputDataReceived(resultBuilder, outputBuilder, e);
        }

        public override string GetVersion() => m_Config.Version;

        protected override string GetSigTestParameters(TestParameters p, int workerId)
        {
            // When Silent is true, the SingleMeasurement syntax with empty measurement parameters
            // is used; otherwise the variant without silent mode is used.
            return Silent
                ? SigTestCommandLine.SingleMeasurement(SigTestCommandLineProduct.PCIe4RxCal(), SigTestMeasurementParameters.MakeEmpty(), p.IsSigTestPhoenix, p.DataFileName, m_Config.TemplateArgument, p.OutputFileName)
                : SigTestCommandLine.SingleMeasurementNoSilentMode(p.DataFileName, m_Config.TemplateArgument, p.OutputFileName);
        }

        protected override void ParseResults(TestResults results, string resultString)
        {
            // The text collected from the tool goes straight to FromFile, which throws if the file
            // cannot be read; if it returns, the job counts as successful.
            results.Raw = SigTestRawResults.FromFile(resultString, m_Config.IsSigTestPhoenix);
            results.Success = true;
        }
    }
}
