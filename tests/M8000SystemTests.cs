/*
 * Provides M8000Bench, the fixture the M8000 tests share, along with system-level tests. The bench
 * builds a SimulatedM8000Instrument from a configuration string and connects a VFAgM8000 to its
 * VISA resource; disposing disconnects the system before disposing the simulator. The tests cover
 * module and channel creation online and offline, errors for unknown types, and option codes. They
 * also cover AWG output settings reached by reflection through Parameter<T>, sequence control,
 * SCPI wrapper channels, offline defaults, and instrument errors surfaced as exceptions.
 */
using System;
using System.Linq;
using M8000Simulator;
using TelbeRen.DormeDor.Instruments;
using Xunit;

/// <summary>
/// The M8000 system connected to the simulated instrument with a given module configuration.
/// </summary>
public sealed class M8000Bench : IDisposable
{
    public readonly SimulatedM8000Instrument Instrument;
    /// <summary>
    /// Created with the bench but unconnected until the constructor calls Connect.
    /// </summary>
    public readonly VFAgM8000 M8000 = new VFAgM8000();

    public M8000Bench(string configuration)
    {
        // The simulator must exist first, because Connect needs its VisaResource.
        Instrument = new SimulatedM8000Instrument(configuration);
        M8000.Connect(Instrument.VisaResource);
    }

    public T Channel<T>(string identifier) where T : VFAgM8000Channel
    {
        // Single throws when no channel, or more than one, has the identifier. The cast throws
        // when T does not fit the channel's class.
        return (T)M8000.Channels.Single(c => c.Identifier == identifier);
    }

    /// <summary>
    /// A channel's setting by property name, for channel classes that share names but no interface.
    /// </summary>
    public static IInstrumentParameter<T> Parameter<T>(object channel, string name)
    {
        // GetProperty returns null for a missing name, which makes this throw. The property value
        // must implement IInstrumentParameter<T> for exactly the T the caller gives.
        return (IInstrumentParameter<T>)channel.GetType().GetProperty(name).GetValue(channel);
    }

    public void Dispose()
    {
        // Disconnects while the simulator is still alive, then disposes the simulator.
        M8000.Disconnect();
        Instrument.Dispose();
    }
}

public class M8000SystemTests
{
    /// <summary>
    /// Joins "identifier:ClassName" for every channel in Channels order, so one string assertion
    /// checks both creation order and the class chosen for each channel.
    /// </summary>
    private static string ChannelList(VFAgM8000 system)
    {
        return string.Join(" ", system.Channels.Select(c => c.Identifier + ":" + c.GetType().Name));
    }

    [Fact]
    public void CreatesEachModuleTypeWithItsChannelsFromTheInstrument()
    {
        using (var bench = new M8000Bench("M1=M8041A,0A3:System,ClkGen,DataOut1,DataIn1,ClkOut;M2=M8062A,G32:ClkGen,DataIn,DataIn1,DataOut,ClnClkOut,MuxMode,ElectIdleIn,Simulation;" +
                                          "M3=M8054A,004:System,DataOut1;M4=M8194A:DataOut1,ClkGen,TrigIn,EventIn1,EventConfig;M5=M8195A:DataOut1;M6=M8196A:DataOut1"))
        {
            Assert.Equal(new[] { "M8041AModule", "M8062AModule", "M8054AModule", "M8194AModule", "M8195AModule", "M8196AModule" }, bench.M8000.Modules.Select(m => m.GetType().Name));
            // Some configured channels get no entry in Channels: M1.System, M1.DataOut1,
            // M2.DataIn1, M2.MuxMode, M2.ElectIdleIn and all of M4's channels except DataOut1.
            Assert.Equal("M1.ClkGen:M8041AClkGenChannel M1.DataIn1:M8041ADataInChannel M1.ClkOut:M8000ClkOutChannel " +
                         "M2.ClkGen:M8062AClkGenChannel M2.DataIn:M8062ADataInChannel M2.DataOut:M8062ADataOutChannel M2.ClnClkOut:VFAgM8000ClnClkOutChannelMux M2.Simulation:VFAgM8000SimulationChannel " +
                         "M3.System:M819xASystemChannel M3.DataOut1:M8054AOutChannel M4.DataOut1:M8194AOutChannel M5.DataOut1:M8195AOutChannel M6.DataOut1:M8196AOutChannel", ChannelList(bench.M8000));
            // Option codes follow the model after commas, so M3's "004" becomes its option list.
            // The serial number is supplied by the simulator.
            Assert.Equal(new[] { "004" }, bench.M8000.Modules[2].AvailableOptions);
            Assert.Equal("SIM-M3", (string)bench.M8000.Modules[2].InformationDetails["SerialNumber"]);
            Assert.StartsWith("TelbeRen,M8000 simulated instrument", bench.M8000.Identity);
        }
    }

    [Fact]
    public void CreatesModulesOfflineFromTheirOfflineData()
    {
        var system = new VFAgM8000();
        // Offline, the four models become M1 to M4 in argument order. M8054A and M8195A each get a
        // System channel plus DataOut1 to DataOut4, and the M8062A gets no Simulation channel.
        system.CreateOfflineModules("M8041A", "M8062A", "M8054A", "M8195A");

        Assert.False(system.Connected);
        Assert.Equal("M1.ClkGen:M8041AClkGenChannel M1.DataIn1:M8041ADataInChannel M1.ClkOut:M8000ClkOutChannel " +
                     "M2.ClkGen:M8062AClkGenChannel M2.DataIn:M8062ADataInChannel M2.DataOut:M8062ADataOutChannel M2.ClnClkOut:VFAgM8000ClnClkOutChannelMux " +
                     "M3.System:M819xASystemChannel M3.DataOut1:M8054AOutChannel M3.DataOut2:M8054AOutChannel M3.DataOut3:M8054AOutChannel M3.DataOut4:M8054AOutChannel " +
                     "M4.System:M819xASystemChannel M4.DataOut1:M8195AOutChannel M4.DataOut2:M8195AOutChannel M4.DataOut3:M8195AOutChannel M4.DataOut4:M8195AOutChannel", ChannelList(system));
        // Offline modules fill InformationDetails from their offline data, keyed by names such as
        // "Identifier" and "FriendlyName".
        Assert.Equal("M2", (string)system.Modules[1].InformationDetails["Identifier"]);
        Assert.Equal("M8054A Interference Source", (string)system.Modules[2].InformationDetails["FriendlyName"]);
        Assert.Equal("004", string.Join(",", system.Modules[2].AvailableOptions));
    }

    [Fact]
    public void UnknownChannelsAndModulesThrowAsTheCodeSays()
    {
        // ThrowsAny is used because only the message is pinned, not the exception type. An unknown
        // channel name and a known name the model does not support give different messages.
        Exception awg = Assert.ThrowsAny<Exception>(() => new M8000Bench("M1=M8195A:DataOut1,Marker1"));
        Assert.Equal("Unknown channel type 'M1.Marker1'", awg.Message);
        Exception mux = Assert.ThrowsAny<Exception>(() => new M8000Bench("M1=M8062A:ClkGen,RefClkOut"));
        Assert.Equal("Channel type 'M1.RefClkOut' is not supported by module type 'M8062A'", mux.Message);
        // An unknown model raises NotSupportedException both when read from the instrument and
        // when created offline.
        Assert.Throws<NotSupportedException>(() => new M8000Bench("M1=M9999A:ClkGen"));
        Assert.Throws<NotSupportedException>(() => new VFAgM8000().CreateOfflineModules("M9999A"));
    }

    [Fact]
    public void IsOptionInstalledFollowsTheOptionCodes()
    {
        using (var bench = new M8000Bench("M1=M8062A,G32,UA3,UED:ClkGen;M2=M8062A,DEM:ClkGen;M3=M8041A,UA4:ClkGen,DataIn1"))
        {
            M8000Module mux = bench.M8000.Modules[0];
            // Options are per module: M1's codes turn on three options but not Analyzer16G or
            // ClockRecovery, and M2's single code turns on AdjustableIsi.
            Assert.True(mux.IsOptionInstalled(M8000OptionE.Generator32G));
            Assert.True(mux.IsOptionInstalled(M8000OptionE.AnalyzerEqualization));
            Assert.True(mux.IsOptionInstalled(M8000OptionE.Analyzer32G));
            Assert.False(mux.IsOptionInstalled(M8000OptionE.Analyzer16G));
            Assert.False(mux.IsOptionInstalled(M8000OptionE.ClockRecovery));
            Assert.True(bench.M8000.Modules[1].IsOptionInstalled(M8000OptionE.AdjustableIsi));
            VFAgM8000Channel analyzer = bench.Channel<VFAgM8000Channel>("M3.DataIn1");
            // M3.DataIn1 reports ClockRecovery although M1 lacks it, so the channel's answer
            // follows its own module.
            Assert.True(analyzer.IsOptionInstalled(M8000OptionE.ClockRecovery));
            Assert.False(analyzer.IsOptionInstalled(M8000OptionE.AnalyzerEqualization));
        }
    }

    [Fact]
    public void AwgOutputChannelsSetInterferenceCouplingAndMemoryOnTheInstrument()
    {
        using (var bench = new M8000Bench("M1=M8054A:DataOut1;M2=M8194A:DataOut1;M3=M8195A:DataOut1;M4=M8196A:DataOut1"))
        {
            // The same set-and-read cycle runs for each of the four AWG-type channel classes.
            foreach (VFAgM8000Channel channel in bench.M8000.Channels)
            {
                M8000Bench.Parameter<M8000MultiChannelCouplingE>(channel, "ChannelCoupling").Set(M8000MultiChannelCouplingE.ON);
                M8000Bench.Parameter<bool>(channel, "RandomInterferenceOutputState").Set(true);
                M8000Bench.Parameter<InterferenceMode>(channel, "RandomInterferenceMode").Set(InterferenceMode.CMODe);
                M8000Bench.Parameter<double>(channel, "RandomInterferenceAmplitude").Set(0.125);
                M8000Bench.Parameter<M8000CrestFactorUnitE>(channel, "RandomInterferenceCrestFactorUnit").Set(M8000CrestFactorUnitE.LINear);
                // CouplingModule is also read by reflection and cast to
                // IM8000ConfigurableMemoryModule.
                var memory = (IM8000ConfigurableMemoryModule)channel.GetType().GetProperty("CouplingModule").GetValue(channel);
                memory.MemoryConfiguration.Set(M8000MemoryConfigurationE.EXTended);

                Assert.Equal("ON", bench.Instrument.GetValue(":INST:COUP", channel.Identifier));
                Assert.Equal("1", bench.Instrument.GetValue(":SOUR:INT:RAND:STAT", channel.Identifier));
                Assert.Equal("CMODe", bench.Instrument.GetValue(":SOUR:INT:RAND:MODE", channel.Identifier));
                Assert.Equal("0.125", bench.Instrument.GetValue(":SOUR:INT:RAND:AMPL", channel.Identifier));
                // The memory configuration is stored under the module identifier, while the other
                // settings are stored under the channel identifier.
                Assert.Equal("EXTended", bench.Instrument.GetValue(":INST:MEM:CONF", channel.Module.Identifier));
                Assert.Equal(M8000MultiChannelCouplingE.ON, M8000Bench.Parameter<M8000MultiChannelCouplingE>(channel, "ChannelCoupling").Get());
                Assert.True(M8000Bench.Parameter<bool>(channel, "RandomInterferenceOutputState").Get());
                Assert.Equal(InterferenceMode.CMODe, M8000Bench.Parameter<InterferenceMode>(channel, "RandomInterferenceMode").Get());
                Assert.Equal(0.125, M8000Bench.Parameter<double>(channel, "RandomInterferenceAmplitude").Get());
                Assert.Equal(M8000CrestFactorUnitE.LINear, M8000Bench.Parameter<M8000CrestFactorUnitE>(channel, "RandomInterferenceCrestFactorUnit").Get());
                Assert.Equal(M8000MemoryConfigurationE.EXTended, memory.MemoryConfiguration.Get());
            }
        }
    }

    [Fact]
    public void M8195AModulatedClockSscAndForceEventReachTheInstrument()
    {
        using (var bench = new M8000Bench("M1=M8195A:DataOut1"))
        {
            var channel = bench.Channel<M8195AOutChannel>("M1.DataOut1");
            channel.ModulatedClockCarrierFrequency.Set(8e9);
            // A negative deviation must reach the instrument as "-0.005".
            channel.SscDeviation.Set(-0.005);
            channel.ModulatedClockCustomShapeFile1.Set(@"C:\shapes\ssc 1.csv");
            channel.ForceEvent();

            Assert.Equal("8000000000", bench.Instrument.GetValue(":SOUR:MCL:FREQ", "M1.DataOut1"));
            Assert.Equal("-0.005", bench.Instrument.GetValue(":SOUR:SSC:DEV", "M1.DataOut1"));
            // The path reaches the instrument wrapped in double quotes, backslashes and space
            // unchanged.
            Assert.Equal("\"C:\\shapes\\ssc 1.csv\"", bench.Instrument.GetValue(":SOUR:MCL:CUST:FILE1", "M1.DataOut1"));
            Assert.Contains(":TRIG:EVEN:FORC 'M1.DataOut1'", bench.Instrument.Lines);
        }
    }

    [Fact]
    public void SinusoidalInterferenceSourcesAreSetEachOnItsOwn()
    {
        using (var bench = new M8000Bench("M1=M8054A:DataOut1"))
        {
            var channel = bench.Channel<M8054AOutChannel>("M1.DataOut1");
            // Seeds limits for source 2's amplitude, which GetMax later reports as 0.4.
            bench.Instrument.SetRange(":SOUR:INT:SIN2:AMPL", "M1.DataOut1", 0, 0.4);
            channel.SinusoidalInterferenceSource1.State.Set(true);
            channel.SinusoidalInterferenceSource1.Frequency.Set(2.1e9);
            channel.SinusoidalInterferenceSource2.Frequency.Set(100e6);
            channel.SinusoidalInterferenceSource2.Amplitude.Set(0.05);

            // Each interference source writes its own SIN1 or SIN2 commands, and setting one
            // leaves the other's values alone.
            Assert.Equal("1", bench.Instrument.GetValue(":SOUR:INT:SIN1:STAT", "M1.DataOut1"));
            Assert.Equal("2100000000", bench.Instrument.GetValue(":SOUR:INT:SIN1:FREQ", "M1.DataOut1"));
            Assert.Equal("100000000", bench.Instrument.GetValue(":SOUR:INT:SIN2:FREQ", "M1.DataOut1"));
            Assert.Equal(2.1e9, channel.SinusoidalInterferenceSource1.Frequency.Get());
            Assert.Equal(0.05, channel.SinusoidalInterferenceSource2.Amplitude.Get());
            Assert.Equal(0.4, channel.SinusoidalInterferenceSource2.Amplitude.GetMax());
        }
    }

    [Fact]
    public void SequenceBlockNumberIsQueriedAndTheSequenceRestarted()
    {
        var offline = new VFAgM8000();
        offline.CreateOfflineModules("M8195A", "M8041A");
        // Offline, Channels[1] is M1.DataOut1, since the M8195A gets a System channel first. It
        // reports block 1 and can restart, while the last channel, M2's ClkOut, cannot.
        Assert.Equal(1, offline.Channels[1].GetCurrentSequenceBlockNumber());
        Assert.True(offline.Channels[1].CanRestartSequence);
        Assert.False(offline.Channels.Last().CanRestartSequence);

        using (var bench = new M8000Bench("M1=M8195A:DataOut1"))
        {
            var channel = bench.Channel<M8195AOutChannel>("M1.DataOut1");
            // The block number comes from the simulator's seeded value, not from anything the
            // driver set.
            bench.Instrument.SetValue(":DATA:SEQ:BLOC:IDEN", "M1.DataOut1", "3");
            Assert.Equal(3, channel.GetCurrentSequenceBlockNumber());
            channel.RestartSequence();
            Assert.True(bench.M8000.OperationComplete());
            Assert.Contains(":DATA:SEQ:REST:IDEN 'M1.DataOut1'", bench.Instrument.Lines);
        }
    }

    [Fact]
    public void WrappersSetAndReadBackEachKindOfSetting()
    {
        using (var bench = new M8000Bench("M1=M8041A:ClkGen"))
        {
            // The wrappers address channels by identifier string, although the configuration only
            // lists M1.ClkGen. The simulator stores values under these identifiers anyway.
            var generator = new M8045AScpiChannel(bench.M8000, "M2.DataOut1");
            // Limits are seeded before setting, so GetMin and GetMax return 0.1 and 1.2 from the
            // simulator.
            bench.Instrument.SetRange(":SOUR:VOLT:AMPL", "M2.DataOut1", 0.1, 1.2);
            generator.OutputState.Set(true);
            generator.DeEmphasisPresetRegisterValueOnly.Set(7);
            generator.Amplitude.Set(0.75);
            generator.OutputPolarity.Set(M8000PolarityE.INVerted);
            // The custom symbol mapping is set and read back as a plain string.
            generator.CustomSymbolMapping.Set("00, 10, 01, 11");

            Assert.Equal("INVerted", bench.Instrument.GetValue(":OUTP:POL", "M2.DataOut1"));
            Assert.True(generator.OutputState.Get());
            Assert.Equal(7, generator.DeEmphasisPresetRegisterValueOnly.Get());
            Assert.Equal(0.75, generator.Amplitude.Get());
            Assert.Equal(0.1, generator.Amplitude.GetMin());
            Assert.Equal(1.2, generator.Amplitude.GetMax());
            Assert.Equal(M8000PolarityE.INVerted, generator.OutputPolarity.Get());
            Assert.Equal("00, 10, 01, 11", generator.CustomSymbolMapping.Get());

            var analyzer = new M8046AScpiChannel(bench.M8000, "M3.DataIn1");
            analyzer.InputPolarity.Set(M8000PolarityE.INVerted);
            analyzer.SyncLossThreshold.Set(1e-3);
            Assert.Equal(M8000PolarityE.INVerted, analyzer.InputPolarity.Get());
            Assert.Equal(1e-3, analyzer.SyncLossThreshold.Get());

            var redriver = new M8047AScpiChannel(bench.M8000, "M4.DataIn1");
            // Seeds the boost limit read back through GetMax at 31.
            bench.Instrument.SetRange(":M8047:INP:EQU:BOOS1", "M4.DataIn1", 0, 31);
            redriver.EqualizationBoost1.Set(12);
            redriver.EqualizationDcGain.Set(RedriverInputEqualizationDcGainE.HIGH);
            Assert.Equal(12, redriver.EqualizationBoost1.Get());
            Assert.Equal(31, redriver.EqualizationBoost1.GetMax());
            Assert.Equal(RedriverInputEqualizationDcGainE.HIGH, redriver.EqualizationDcGain.Get());
        }
    }

    [Fact]
    public void OfflineSettingsGiveTheirDefaultsAndLimits()
    {
        // With an unconnected system, Set has no effect: Get gives 0 and not 0.75. The limits and
        // defaults below are the wrapper's offline values.
        var generator = new M8045AScpiChannel(new VFAgM8000(), "M2.DataOut1");
        generator.Amplitude.Set(0.75);
        Assert.Equal(0, generator.Amplitude.Get());
        Assert.Equal(0.05, generator.Amplitude.GetMin());
        Assert.Equal(0.9, generator.Amplitude.GetMax());
        Assert.Equal(M8000PolarityE.NORMal, generator.OutputPolarity.Get());
        Assert.Equal("00, 01, 10, 11", generator.CustomSymbolMapping.Get());
    }

    [Fact]
    public void InstrumentErrorsAreThrown()
    {
        using (var bench = new M8000Bench("M1=M8054A:DataOut1"))
        {
            var channel = bench.Channel<M8054AOutChannel>("M1.DataOut1");
            bench.Instrument.SetRange(":SOUR:INT:RAND:AMPL", "M1.DataOut1", 0, 0.5);
            // 0.5 sits exactly at the seeded maximum and is accepted.
            channel.RandomInterferenceAmplitude.Set(0.5);

            // 0.6 is refused with an InvalidOperationException carrying the instrument's error
            // number, and the earlier 0.5 stays in place.
            var refused = Assert.Throws<InvalidOperationException>(() => channel.RandomInterferenceAmplitude.Set(0.6));
            Assert.Contains("-222", refused.Message);
            Assert.Equal(0.5, channel.RandomInterferenceAmplitude.Get());
            // Reading the unseeded sinusoidal frequency also throws, with a different error number
            // in the message.
            var unknown = Assert.Throws<InvalidOperationException>(() => channel.SinusoidalInterferenceFrequency.Get());
            Assert.Contains("-113", unknown.Message);
        }
    }
}
