/*
 * Tests drive the data-in channel of an M8041A module through M8000Bench, which pairs the driver
 * with a scripted instrument. SetValue gives the answers that queries on a channel address get in
 * turn, GetValue reads back what a command set, Lines records every line sent, Busy keeps
 * operations from completing and Refuse rejects one setting. Analyzer builds each bench with its
 * clock at 1 GHz, and every test disposes the bench through using. The assertions fix the SCPI
 * each call sends and how answers become results.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelbeRen.DormeDor.Instruments;
using Xunit;

public class M8000AnalyzerTests
{
    /// <summary>
    /// Module M1 is an M8041A with 0A3 after its model and channels ClkGen and DataIn1. The
    /// equalization test adds an M2 without 0A3.
    /// </summary>
    private const string Configuration = "M1=M8041A,0A3:ClkGen,DataIn1";
    /// <summary>
    /// Fills the last four fields of a bit-counter answer with 9.91E37, so the answer carries no
    /// symbol or frame counts.
    /// </summary>
    private const string NoSymbolsOrFrames = "9.91E37,9.91E37,9.91E37,9.91E37";

    private static M8000Bench Analyzer(out M8000DataInChannel channel)
    {
        var bench = new M8000Bench(Configuration);
        // Bit counts are checked against this frequency: elapsed seconds times 1e9 gives the bits
        // expected.
        bench.Instrument.SetValue(":SOUR:FREQ", "M1.ClkGen", "1E9");
        channel = bench.Channel<M8000DataInChannel>("M1.DataIn1");
        return bench;
    }

    [Fact]
    public void CountersSinceTheLastResetAreTheDifferenceOfTheInstrumentsCounters()
    {
        M8000DataInChannel channel;
        using (var bench = Analyzer(out channel))
        {
            // ResetErrorCounter takes the first answer as its baseline, and the calls below read
            // the later ones.
            bench.Instrument.SetValue(":FETCH:BCO", "M1.DataIn1",
                "10,1000,10,500,500,4,6,500,5,9.91E37,9.91E37",
                "11,1000001000,110,500000500,500000500,50,60,500000500,55,9.91E37,9.91E37",
                "11,1000001000,110,500000500,500000500,50,60,500000500,55,9.91E37,9.91E37",
                "21,3000001000,110,1500000500,1500000500,50,60,1500000500,55,9.91E37,9.91E37");
            double received, errors;
            channel.ResetErrorCounter();
            channel.GetBitCountersSinceLastReset(out received, out errors);
            // Received bits are 1000001000 - 1000 = 1e9 and errors are 110 - 10 = 100, both
            // counted from the reset baseline.
            Assert.Equal(1e9, received);
            Assert.Equal(100, errors);
            channel.GetSymbolCountersSinceLastReset(out received, out errors);
            Assert.Equal(5e8, received);
            Assert.Equal(50, errors);
            // The answer carries no frame counts (9.91E37), so there is nothing to give and the
            // call throws.
            Assert.Throws<InvalidOperationException>(() => channel.GetFrameCountersSinceLastReset(out received, out errors));

            // 11 s at 1 GHz against 3e9 counted bits: the counters have become invalid.
            channel.GetBitCountersSinceLastReset(out received, out errors);
            // Invalid counters come back as the 11e9 expected bits, with half of them, 5.5e9,
            // counted as errors.
            Assert.Equal(11e9, received);
            Assert.Equal(5.5e9, errors);
            channel.GetBerCounters(out received, out errors);
            // GetBerCounters gives the instrument's raw totals, not differences from the reset.
            Assert.Equal(3000001000, received);
            Assert.Equal(110, errors);
        }
    }

    [Fact]
    public void DataIsReceivedWhileTheBitCounterRuns()
    {
        M8000DataInChannel channel;
        using (var bench = Analyzer(out channel))
        {
            bench.Instrument.SetValue(":FETCH:BCO", "M1.DataIn1", "1,0,0,0,0,0,0," + NoSymbolsOrFrames, "1.5,500000000,0,0,0,0,0," + NoSymbolsOrFrames);
            // Between the two answers the counter moves from 0 to 5e8 bits in 0.5 s, which is 1
            // GHz. Only the first call reports data received.
            Assert.True(channel.IsDataReceived());
            Assert.False(channel.IsDataReceived());
        }
    }

    [Fact]
    public void InstantaneousErrorRatiosCountAMissingRatioAsOne()
    {
        M8000DataInChannel channel;
        using (var bench = Analyzer(out channel))
        {
            bench.Instrument.SetValue(":FETCH:IBER", "M1.DataIn1", "1E-6,9.91E37,2E-3");
            // The three IBER fields are the bit, symbol and frame ratios in that order, and
            // 9.91E37 in the symbol place is read as a ratio of 1.
            Assert.Equal(1e-6, channel.GetInstantaneousBer());
            Assert.Equal(1.0, channel.GetInstantaneousSer());
            Assert.Equal(2e-3, channel.GetInstantaneousFer());
        }
    }

    [Fact]
    public void SynchronizationIsSetAndWaitedFor()
    {
        M8000DataInChannel channel;
        using (var bench = Analyzer(out channel))
        {
            channel.SetSyncType(M8000SyncTypeE.AUTO);
            channel.SetSyncMode(M8000SyncModeE.NORMal);
            channel.SetSyncLossThreshold(1e-3);
            channel.SynchronizeOnce();
            Assert.Equal("AUTO", bench.Instrument.GetValue(":DATA:SYNC:TYPE", "M1.DataIn1"));
            Assert.Equal("NORMal", bench.Instrument.GetValue(":DATA:SYNC:MODE", "M1.DataIn1"));
            // Enum members go out by their names as written, so NORMal keeps its mixed case, and
            // 1e-3 is sent as 0.001.
            Assert.Equal("0.001", bench.Instrument.GetValue(":DATA:SYNC:THR", "M1.DataIn1"));
            Assert.Contains(":DATA:SYNC:ONCE 'M1.DataIn1'", bench.Instrument.Lines);

            bench.Instrument.Busy = true;
            // While Busy holds the operation incomplete, SynchronizeOnce waits and then gives up
            // with TimeoutException.
            Assert.Throws<TimeoutException>(() => channel.SynchronizeOnce());
            // The late end of that synchronization is not taken for the completion of the next wait.
            bench.Instrument.Busy = false;
            bench.Instrument.Busy = true;
            Assert.Throws<TimeoutException>(() => bench.M8000.WaitForOperationComplete(TimeSpan.FromMilliseconds(200)));
        }
    }

    [Fact]
    public void AutoAlignGivesTheStateTheInstrumentEndsIn()
    {
        M8000DataInChannel channel;
        using (var bench = Analyzer(out channel))
        {
            // An answer of 0 lets the alignment start. The next test shows that 1 fails it before
            // any :INP:ALIG command is sent.
            bench.Instrument.SetValue(":STAT:INST:CLOS", "M1.DataIn1", "0");
            bench.Instrument.SetValue(":FETCH:IBER", "M1.DataIn1", "1E-9,9.91E37,9.91E37");
            // The same two counter answers, moving 5e8 bits in 0.5 s, are queued again before each
            // AutoAlign call.
            Func<string[]> runningCounters = () => new[] { "1,0,0,0,0,0,0," + NoSymbolsOrFrames, "1.5,500000000,0,0,0,0,0," + NoSymbolsOrFrames };

            bench.Instrument.SetValue(":FETCH:BCO", "M1.DataIn1", runningCounters());
            // With an instantaneous BER of 1E-9 the default alignment succeeds. Its command ends
            // with *ESE 1;*OPC so that the instrument flags completion.
            Assert.Equal(M8000AutoAlignStateE.Successful, channel.AutoAlign(TimeSpan.FromSeconds(5)));
            Assert.Contains(":INP:ALIG:EYE:AUTO 'M1.DataIn1';*ESE 1;*OPC", bench.Instrument.Lines);

            bench.Instrument.SetValue(":FETCH:IBER", "M1.DataIn1", "0.3,9.91E37,9.91E37");
            bench.Instrument.SetValue(":FETCH:BCO", "M1.DataIn1", runningCounters());
            // A BER of 0.3 gives Failed, and the Voltage type sends ACEN instead of AUTO.
            Assert.Equal(M8000AutoAlignStateE.Failed, channel.AutoAlign(TimeSpan.FromSeconds(5), null, M8000AlignTypeE.Voltage));
            Assert.Contains(":INP:ALIG:EYE:ACEN 'M1.DataIn1';*ESE 1;*OPC", bench.Instrument.Lines);

            bench.Instrument.Busy = true;
            bench.Instrument.SetValue(":FETCH:BCO", "M1.DataIn1", runningCounters());
            // With Busy held past the 200 ms timeout, AutoAlign sends ABOR and reports Aborted.
            // The Time type sends TCEN.
            Assert.Equal(M8000AutoAlignStateE.Aborted, channel.AutoAlign(TimeSpan.FromMilliseconds(200), null, M8000AlignTypeE.Time));
            Assert.Contains(":INP:ALIG:EYE:TCEN 'M1.DataIn1';*ESE 1;*OPC", bench.Instrument.Lines);
            Assert.Contains(":INP:ALIG:EYE:ABOR 'M1.DataIn1'", bench.Instrument.Lines);
            // IsAlignmentInProgress follows the instrument's Busy state rather than the result
            // AutoAlign returned.
            Assert.True(channel.IsAlignmentInProgress());
            bench.Instrument.Busy = false;
            Assert.False(channel.IsAlignmentInProgress());
        }
    }

    [Fact]
    public void AutoAlignFailsWithoutStartingOnClockLossAndStopsOnAbort()
    {
        M8000DataInChannel channel;
        using (var bench = Analyzer(out channel))
        {
            bench.Instrument.SetValue(":STAT:INST:CLOS", "M1.DataIn1", "1");
            Assert.Equal(M8000AutoAlignStateE.Failed, channel.AutoAlign(TimeSpan.FromSeconds(5)));
            Assert.DoesNotContain(bench.Instrument.Lines, l => l.StartsWith(":INP:ALIG"));

            bench.Instrument.SetValue(":STAT:INST:CLOS", "M1.DataIn1", "0");
            bench.Instrument.SetValue(":FETCH:BCO", "M1.DataIn1", "1,0,0,0,0,0,0," + NoSymbolsOrFrames, "1.5,500000000,0,0,0,0,0," + NoSymbolsOrFrames);
            bench.Instrument.Busy = true;
            // An abort callback that returns true while Busy is set gives Aborted and an ABOR
            // command.
            Assert.Equal(M8000AutoAlignStateE.Aborted, channel.AutoAlign(TimeSpan.FromSeconds(30), () => true));
            Assert.Contains(":INP:ALIG:EYE:ABOR 'M1.DataIn1'", bench.Instrument.Lines);

            channel.SetAlignBerThreshold(1e-4);
            Assert.Equal("0.0001", bench.Instrument.GetValue(":INP:ALIG:EYE:THR", "M1.DataIn1"));
        }
    }

    [Fact]
    public void CaptureReturnsTheBitsOfTheCapturedData()
    {
        M8000DataInChannel channel;
        using (var bench = Analyzer(out channel))
        {
            bench.Instrument.SetValue(":ACQ:RST", "M1.DataIn1", "1", "0");
            bench.Instrument.SetValue(":DATA:PATT:IDAT", "shared:capture", "204,51");
            bench.Instrument.SetValue(":ACQ:CAPT:ERR", "M1.DataIn1", "\"M1.DataIn1\",12");
            bench.Instrument.SetValue(":ACQ:CAPT:DEPT", "M1.DataIn1", "\"M1.DataIn1\",2048");
            channel.SetCaptureMode(CaptureModeE.TRIGger);

            // Capture sets :ACQ:SOUR, :ACQ:DEPT and :ACQ:HOLD, saves the capture to
            // shared:capture, sets packing 8 and reads 2048 entries from offset 0. The returned
            // bits come from the IDAT answer.
            Assert.Equal("10100101", channel.Capture(2048, 16));
            Assert.Equal("TRIGger", bench.Instrument.GetValue(":ACQ:SOUR", "M1.DataIn1"));
            Assert.Equal("2048", bench.Instrument.GetValue(":ACQ:DEPT", "M1.DataIn1"));
            Assert.Equal("16", bench.Instrument.GetValue(":ACQ:HOLD", "M1.DataIn1"));
            Assert.Contains(":ACQ:SAVE 'M1.DataIn1',\"shared:capture\",1", bench.Instrument.Lines);
            Assert.Equal("8", bench.Instrument.GetValue(":DATA:PATT:PACK", ""));
            Assert.Contains(":DATA:PATT:IDAT? \"shared:capture\",0,2048", bench.Instrument.Lines);
            // The error and depth answers name the channel before the number. A plain 12 without
            // the name is refused below.
            Assert.Equal(12, channel.GetCaptureErrorCount());
            Assert.Equal(2048, channel.GetCapturedDepth());

            bench.Instrument.SetValue(":ACQ:CAPT:ERR", "M1.DataIn1", "12");
            Assert.Throws<Exception>(() => channel.GetCaptureErrorCount());
            Assert.Throws<Exception>(() => channel.SetCaptureTriggerPattern("1010"));
        }
    }

    [Fact]
    public async Task AbortEndsARunningCapture()
    {
        M8000DataInChannel channel;
        using (var bench = Analyzer(out channel))
        {
            bench.Instrument.SetValue(":ACQ:RST", "M1.DataIn1", "1");
            // The capture runs on another thread, and the sleep lets it start before Abort sends
            // :ACQ:STOP.
            Task<string> capture = Task.Run(() => channel.Capture(1024, 0));
            Thread.Sleep(300);
            channel.Abort();
            // An aborted capture returns the text No Error found in place of captured bits.
            Assert.Equal("No Error found", await capture);
            Assert.Contains(":ACQ:STOP 'M1.DataIn1'", bench.Instrument.Lines);
        }
    }

    [Fact]
    public void M8041AInputEqualizationPresetsAreProbedAndSet()
    {
        using (var bench = new M8000Bench(Configuration + ";M2=M8041A:ClkGen,DataIn1"))
        {
            // The same channel object is cast to the equalization and CDR interfaces, so the
            // M8041A channel class has to implement both.
            var analyzer = (IM8000InputEqualization)bench.Channel<VFAgM8000Channel>("M1.DataIn1");
            var cdr = (IM8000CdrCustomizable)analyzer;
            bench.Instrument.SetValue(":INP:EQU:PRES:LEV", "M1.DataIn1", "EQN2");
            bench.Instrument.Refuse(":INP:EQU:PRES:LEV", "M1.DataIn1", "EQN10");

            // With EQN10 refused, the count comes out as 4, and EQN2, the level set before the
            // count, is back in place afterwards.
            Assert.Equal(4, analyzer.GetNumberOfInputEqualizationPresets());
            Assert.Equal("EQN2", bench.Instrument.GetValue(":INP:EQU:PRES:LEV", "M1.DataIn1"));
            // At 16e9 the list is OFF followed by the four presets. M2, with no 0A3 after its
            // model, offers only OFF.
            Assert.Equal(new[] { "OFF", "EQN1", "EQN2", "EQN3", "EQN4" }, analyzer.GetAvailableInputEqualizationPresets(16e9));
            analyzer.SetInputEqualization("EQN3", 16e9);
            Assert.Equal("EQN3", bench.Instrument.GetValue(":INP:EQU:PRES:LEV", "M1.DataIn1"));
            Assert.Equal(new[] { "OFF" }, ((IM8000InputEqualization)bench.Channel<VFAgM8000Channel>("M2.DataIn1")).GetAvailableInputEqualizationPresets());

            ((IM8000Cdr)analyzer).SetInputCdrState(true);
            cdr.SetInputCdrSecondOrderPeaking(0.5);
            Assert.Equal("1", bench.Instrument.GetValue(":INP:CDR:STAT", "M1.DataIn1"));
            Assert.Equal("0.5", bench.Instrument.GetValue(":INP:CDR:SEC:PEAK", "M1.DataIn1"));
            Assert.Throws<NotSupportedException>(() => cdr.SetInputCdrSecondOrderLoopSelection(M8000CdrLoopSelectionE.Loop1));
        }
        var offline = new VFAgM8000();
        offline.CreateOfflineModules("M8041A");
        // An offline M8041A channel, with no instrument behind it, reports 10 presets.
        Assert.Equal(10, ((IM8000InputEqualization)offline.Channels[1]).GetNumberOfInputEqualizationPresets());
    }
}
