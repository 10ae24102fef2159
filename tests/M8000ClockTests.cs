/*
 * Tests the clock generator and mux behaviour of VFAgM8000 against the simulated M8000 instrument.
 * Most tests build an M8000Bench from a configuration string and seed instrument values with
 * SetValue. They then drive channel or module methods and check two things: the SCPI lines the
 * driver sent (Lines) and the values the simulator stored (GetValue). The M8062A cases need
 * ":CONF:MINT" to link the mux to the M8041A data module M1, because the mux clock generator then
 * writes several settings through M1.ClkGen. One test runs fully offline, with no instrument.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelbeRen.DormeDor.Instruments;
using Xunit;

public class M8000ClockTests
{
    /// <summary>
    /// Each module is written as identifier=model and, after a colon, its channel names, with
    /// modules separated by semicolons. Here M2 is the M8062A that the mux tests pair with M1.
    /// </summary>
    private const string BertWithMux = "M1=M8041A:ClkGen,DataIn1,ClkOut;M2=M8062A:ClkGen,DataIn,DataOut,ClnClkOut";

    [Fact]
    public void ClockGeneratorSetsSourceFrequencyReferenceAndMultiplier()
    {
        using (var bench = new M8000Bench("M1=M8041A:ClkGen"))
        {
            var clock = (IM8000ClkGenChannel)bench.Channel<VFAgM8000Channel>("M1.ClkGen");
            // Seeds a frequency of 8E9 before anything is set, so later read-backs show whether
            // the driver replaced it.
            bench.Instrument.SetValue(":SOUR:FREQ", "M1.ClkGen", "8E9");
            clock.SetSource(M8000ClockSourceE.EXTernal);
            clock.SetDataRate(16e9);
            clock.SetRefClockFrequency(RefClkFrequencyE.REF100);
            clock.SetClkMultRefClockFrequency(100e6);
            clock.SetClkMultFrequencyDivider(4.0);
            clock.SetClkMultFrequencyMultiplier(160);
            clock.SetClkMultLoopBandwidth(M8000ClkMultLoopBandwidthE.HIGH);
            clock.DetectClkMultFrequency();

            Assert.Equal(M8000ClockSourceE.EXTernal, clock.GetSource());
            // GetFrequency reports the 16e9 given to SetDataRate, not the seeded 8E9.
            Assert.Equal(16e9, clock.GetFrequency());
            // At least one of the setters above must send "*OPC", the operation-complete wait.
            Assert.Contains(bench.Instrument.Lines, l => l == "*OPC");
            Assert.Equal("REF100", bench.Instrument.GetValue(":SOUR:ROSC:FREQ", "M1.ClkGen"));
            // The simulator stores the text the driver sent, so these strings pin the number
            // format. 100e6 arrives as "100000000" with no exponent, and the divider 4.0 arrives
            // as "4".
            Assert.Equal("100000000", bench.Instrument.GetValue(":SOUR:CMUL:REF:FREQ", "M1.ClkGen"));
            Assert.Equal("4", bench.Instrument.GetValue(":SOUR:CMUL:DIV", "M1.ClkGen"));
            Assert.Equal("160", bench.Instrument.GetValue(":SOUR:CMUL:MULT", "M1.ClkGen"));
            Assert.Equal("HIGH", bench.Instrument.GetValue(":SOUR:CMUL:LBAN", "M1.ClkGen"));
            Assert.Contains(":SOUR:CMUL:DET 'M1.ClkGen'", bench.Instrument.Lines);
            // The same setter that accepted 4.0 must raise NotSupportedException for 2.5.
            Assert.Throws<NotSupportedException>(() => clock.SetClkMultFrequencyDivider(2.5));

            // Setting the frequency the channel already reports must add exactly one line to the
            // log.
            int sent = bench.Instrument.Lines.Length;
            clock.SetFrequency(16e9);
            Assert.Equal(sent + 1, bench.Instrument.Lines.Length);
        }
    }

    [Fact]
    public async Task AFrequencyChangeWaitsUntilTheInstrumentRunsAgain()
    {
        using (var bench = new M8000Bench("M1=M8041A:ClkGen"))
        {
            var clock = (IM8000ClkGenChannel)bench.Channel<VFAgM8000Channel>("M1.ClkGen");
            bench.Instrument.SetValue(":SOUR:FREQ", "M1.ClkGen", "8E9");
            // With Running false the simulator reports the instrument as stopped. SetFrequency
            // runs on a pool thread so the test can watch it stay blocked.
            bench.Instrument.Running = false;
            Task change = Task.Run(() => clock.SetFrequency(6e9));
            Thread.Sleep(300);
            // After 300 ms the change must still be pending. The test relies on Running turning
            // true for the awaited task to finish.
            Assert.False(change.IsCompleted);
            bench.Instrument.Running = true;
            await change;
            // The run-state query in the log shows how the wait learned that the instrument runs
            // again.
            Assert.Contains(":STAT:INST:RUN?", bench.Instrument.Lines);
        }
    }

    [Fact]
    public void ClockGeneratorSetsSsc()
    {
        using (var bench = new M8000Bench("M1=M8041A:ClkGen"))
        {
            var clock = (IM8000ClkGenChannel)bench.Channel<VFAgM8000Channel>("M1.ClkGen");
            // The state is seeded off, so the first SetSscState(true) is a real change and the
            // second is a repeat.
            bench.Instrument.SetValue(":SOUR:SSC:STAT", "M1.ClkGen", "0");
            clock.SetSscState(true);
            clock.SetSscState(true);
            clock.SetSscDeviation(0.5);
            clock.SetSscFrequency(33e3);
            clock.SetSscProfile(M8000SscProfileE.ARBitrary);
            clock.SetSscArbitraryShape("ssc.csv");
            clock.SetSscType(M8000SscTypeE.DOWN);
            // Under type DOWN, up/down deviations are refused, and the message names the switch
            // needed, from DOWN to ASYMmetric.
            Exception notAsymmetric = Assert.ThrowsAny<Exception>(() => clock.SetSscUpDownDeviation(0.3, 0.2));
            Assert.Contains("from DOWN to ASYMmetric", notAsymmetric.Message);
            clock.SetSscType(M8000SscTypeE.ASYMmetric);
            clock.SetSscUpDownDeviation(0.3, 0.2);

            // The state command appears only once, so the repeated SetSscState(true) sends no
            // second write.
            Assert.Single(bench.Instrument.Lines, ":SOUR:SSC:STAT 'M1.ClkGen',1");
            Assert.True(clock.GetSscState());
            Assert.Equal("0.5", bench.Instrument.GetValue(":SOUR:SSC:DEV", "M1.ClkGen"));
            Assert.Equal("33000", bench.Instrument.GetValue(":SOUR:SSC:FREQ", "M1.ClkGen"));
            Assert.Equal(M8000SscProfileE.ARBitrary, clock.GetSscProfile());
            Assert.Equal("ssc.csv", clock.GetSscArbitraryShape());
            Assert.Equal(M8000SscTypeE.ASYMmetric, clock.GetSscType());
            // The up and down deviations go out together in one line joined by ';'.
            Assert.Contains(":SOUR:SSC:DEV:UP 'M1.ClkGen',0.3;:SOUR:SSC:DEV:DOWN 'M1.ClkGen',0.2", bench.Instrument.Lines);
        }
    }

    [Fact]
    public void M8062AClockGeneratorWorksThroughTheDataModulesClockGenerator()
    {
        using (var bench = new M8000Bench(BertWithMux))
        {
            // Links mux M2 to data module M1 through the mux-mode value: the mode, the quoted
            // module identifier and the quoted VISA resource.
            bench.Instrument.SetValue(":CONF:MINT", "M2.MuxMode", "BOTH,\"M1\",\"TCPIP0::127.0.0.1::5025::SOCKET\"");
            bench.Instrument.SetValue(":SOUR:FREQ", "M1.ClkGen", "8E9");
            bench.Instrument.SetValue(":SOUR:DRAT", "M2.ClkGen", "16E9");
            bench.Instrument.SetValue(":SOUR:CLOC:SOUR", "M1.ClkGen", "INTernal");
            // The clock is taken from ActiveChannels, where mux channels appear only while the mux
            // is enabled.
            var clock = (IM8000ClkGenChannel)bench.M8000.ActiveChannels.Single(c => c.Identifier == "M2.ClkGen");

            clock.SetDataRate(32e9);
            // With the internal source, the data rate is written on the mux's own clock generator,
            // M2.ClkGen.
            Assert.Equal("32000000000", bench.Instrument.GetValue(":SOUR:DRAT", "M2.ClkGen"));
            clock.SetSource(M8000ClockSourceE.EXTernal);
            clock.SetDataRate(20e9);
            // Once the source is external, the source and rate go to M1.ClkGen. 20e9 at the mux
            // becomes 10e9 there, and GetFrequency reads that 10e9 back.
            Assert.Equal("EXTernal", bench.Instrument.GetValue(":SOUR:CLOC:SOUR", "M1.ClkGen"));
            Assert.Equal("10000000000", bench.Instrument.GetValue(":SOUR:FREQ", "M1.ClkGen"));
            Assert.Equal(10e9, clock.GetFrequency());
            // The data module runs at half the mux's rate: reference x 5 / 6 where the mux asks for x 5 / 3.
            clock.SetClkMultFrequencyDivider(3);
            clock.SetClkMultFrequencyMultiplier(5);
            Assert.Equal("6", bench.Instrument.GetValue(":SOUR:CMUL:DIV", "M1.ClkGen"));
            Assert.Equal("5", bench.Instrument.GetValue(":SOUR:CMUL:MULT", "M1.ClkGen"));
        }
    }

    [Fact]
    public void MuxIsEnabledAndReportsItsDataModule()
    {
        using (var bench = new M8000Bench(BertWithMux))
        {
            var mux = (M8062AModule)bench.M8000.Modules[1];
            // Mode NONE with empty strings leaves the mux disabled, with an empty data module
            // identifier and none of its channels active.
            bench.Instrument.SetValue(":CONF:MINT", "M2.MuxMode", "NONE,\"\",\"\"");
            Assert.False(mux.IsMuxEnabled());
            Assert.Equal("", mux.GetCorrespondingM8041AModuleIdentifier());
            Assert.DoesNotContain(bench.M8000.ActiveChannels, c => c.Module == mux);

            mux.EnableMux(true);
            // Enabling sends ":GRO:DEL:ALL" and writes mode BOTH. The simulator then holds only
            // "BOTH", so the next line reseeds the full value for GetMuxStatus to parse.
            Assert.Contains(":GRO:DEL:ALL", bench.Instrument.Lines);
            Assert.Equal("BOTH", bench.Instrument.GetValue(":CONF:MINT", "M2.MuxMode"));
            bench.Instrument.SetValue(":CONF:MINT", "M2.MuxMode", "BOTH,\"M1\",\"TCPIP0::127.0.0.1::5025::SOCKET\"");
            M8000MuxStatus status = mux.GetMuxStatus();
            Assert.Equal(M8000MuxModeE.BOTH, status.Mode);
            Assert.Equal("TCPIP0::127.0.0.1::5025::SOCKET", status.VisaResource);
            Assert.Equal("M1", mux.GetCorrespondingM8041AModuleIdentifier());
            // The four mux channels now appear, in the order the configuration lists them.
            Assert.Equal(new[] { "M2.ClkGen", "M2.DataIn", "M2.DataOut", "M2.ClnClkOut" },
                         bench.M8000.ActiveChannels.Where(c => c.Module == mux).Select(c => c.Identifier));

            int sent = bench.Instrument.Lines.Length;
            mux.EnableMux(true);
            // Enabling an already enabled mux sends only queries: every line added after `sent`
            // contains '?'.
            Assert.All(bench.Instrument.Lines.Skip(sent), l => Assert.Contains("?", l));
            mux.EnableMux(false);
            Assert.Equal("NONe", bench.Instrument.GetValue(":CONF:MINT", "M2.MuxMode"));
        }
    }

    [Fact]
    public void OfflineMuxFollowsEnableMuxAndLinksTheClockGenerators()
    {
        var system = new VFAgM8000();
        system.CreateOfflineModules("M8041A", "M8062A");
        var mux = (M8062AModule)system.Modules[1];
        // Offline, only M8041A's three channels are active until the mux is enabled.
        Assert.Equal(3, system.ActiveChannels.Count);
        mux.EnableMux(true);
        Assert.True(mux.IsMuxEnabled());
        Assert.Equal("M1", mux.GetCorrespondingM8041AModuleIdentifier());
        var clock = (M8062AClkGenChannel)system.ActiveChannels.Single(c => c.Identifier == "M2.ClkGen");
        // Offline enabling pairs M2 with M1 and links the very M1.ClkGen object (Assert.Same), not
        // a copy.
        Assert.Same(system.Channels[0], clock.DataModuleClkGenChannel);
    }

    [Fact]
    public void ClockOutputDividersReachTheInstrument()
    {
        using (var bench = new M8000Bench(BertWithMux))
        {
            // The M8041A clock output takes an enum divider and the mux clean clock output takes
            // an integer. OperationComplete must return true after both.
            bench.Channel<M8000ClkOutChannel>("M1.ClkOut").SetClkOutputDivider(M8000ClkOutputDividerE.DIV1);
            bench.Channel<VFAgM8000ClnClkOutChannelMux>("M2.ClnClkOut").SetClkOutputDivider(4);
            Assert.True(bench.M8000.OperationComplete());
            Assert.Equal("DIV1", bench.Instrument.GetValue(":OUTP:DIV", "M1.ClkOut"));
            Assert.Equal("4", bench.Instrument.GetValue(":OUTP:DIV", "M2.ClnClkOut"));
        }
    }
}
