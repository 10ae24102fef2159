/*
 * Exposes clock generator settings as SCPI parameters and commands bound to a channel identifier.
 * Each property read builds a new parameter object from the wrapper's System, its Identifier and a
 * fixed command path, so this class keeps no values and every read or write goes through that
 * object. Frequency and the M8062A data rate use the range-carrying parameter type, and the
 * multiplier detection is handed out as an Action with no arguments.
 */
using System;

namespace TelbeRen.DormeDor.Instruments
{
    /// <summary>
    /// Clock generator wrapper: source, frequency, reference clock, clock multiplier and SSC.
    /// </summary>
    internal class M8000ClkGenScpiChannel : M8000ScpiWrapperGroup
    {
        public M8000ClkGenScpiChannel(VFAgM8000 system, string identifier) : base(system, identifier) { }

        /// <summary>
        /// Like the divider, multiplier, SscState and SscArbitraryShape, this one passes a fourth
        /// value of the parameter's own type to the parameter object; the other settings pass none.
        /// </summary>
        public IInstrumentParameter<M8000ClockSourceE> Source => new ScpiParameterWithIdentifier<M8000ClockSourceE>(System, Identifier, ":SOUR:CLOC:SOUR", M8000ClockSourceE.INTernal);
        public IInstrumentParameterWithRange<double> Frequency => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:FREQ");
        public IInstrumentParameter<RefClkFrequencyE> RefClockFrequency => new ScpiParameterWithIdentifier<RefClkFrequencyE>(System, Identifier, ":SOUR:ROSC:FREQ");

        /// <summary>
        /// Clock multiplier settings sit under :SOUR:CMUL; divider and multiplier are whole numbers
        /// here.
        /// </summary>
        public IInstrumentParameter<double> ClockMultiplierRefClockFrequency => new ScpiParameterWithIdentifier<double>(System, Identifier, ":SOUR:CMUL:REF:FREQ");
        public IInstrumentParameter<int> ClockMultiplierFrequencyDivider => new ScpiParameterWithIdentifier<int>(System, Identifier, ":SOUR:CMUL:DIV", 1);
        public IInstrumentParameter<int> ClockMultiplierFrequencyMultiplier => new ScpiParameterWithIdentifier<int>(System, Identifier, ":SOUR:CMUL:MULT", 1);
        public IInstrumentParameter<M8000ClkMultLoopBandwidthE> ClockMultiplierLoopBandwidth => new ScpiParameterWithIdentifier<M8000ClkMultLoopBandwidthE>(System, Identifier, ":SOUR:CMUL:LBAN");
        /// <summary>
        /// Returned as an Action with no arguments; the caller invokes it to run the detection
        /// command.
        /// </summary>
        public Action DetectClkMultiplierFrequency => ScpiCommandWithIdentifier.GetInstance(System, Identifier, ":SOUR:CMUL:DET");

        public IInstrumentParameter<bool> SscState => new ScpiParameterWithIdentifier<bool>(System, Identifier, ":SOUR:SSC:STAT", false);
        public IInstrumentParameter<double> SscDeviation => new ScpiParameterWithIdentifier<double>(System, Identifier, ":SOUR:SSC:DEV");
        /// <summary>
        /// Up and down deviation have their own command paths beside the single :SOUR:SSC:DEV, for
        /// a deviation that differs in each direction.
        /// </summary>
        public IInstrumentParameter<double> SscUpDeviation => new ScpiParameterWithIdentifier<double>(System, Identifier, ":SOUR:SSC:DEV:UP");
        public IInstrumentParameter<double> SscDownDeviation => new ScpiParameterWithIdentifier<double>(System, Identifier, ":SOUR:SSC:DEV:DOWN");
        public IInstrumentParameter<double> SscFrequency => new ScpiParameterWithIdentifier<double>(System, Identifier, ":SOUR:SSC:FREQ");
        public IInstrumentParameter<M8000SscTypeE> SscType => new ScpiParameterWithIdentifier<M8000SscTypeE>(System, Identifier, ":SOUR:SSC:TYPE");
        public IInstrumentParameter<M8000SscProfileE> SscProfile => new ScpiParameterWithIdentifier<M8000SscProfileE>(System, Identifier, ":SOUR:SSC:PROF");
        public IInstrumentParameter<string> SscArbitraryShape => new ScpiParameterWithIdentifier<string>(System, Identifier, ":SOUR:SSC:ARB:FILE", "");
    }

    /// <summary>
    /// The M8062A's own clock setting: its data rate.
    /// </summary>
    internal class M8062AClkGenScpiChannel : M8000ScpiWrapperGroup
    {
        /// <summary>
        /// Holds only a data rate, under :SOUR:DRAT, with a range like Frequency above; it is a
        /// wrapper group of its own, apart from M8000ClkGenScpiChannel.
        /// </summary>
        public M8062AClkGenScpiChannel(VFAgM8000 system, string identifier) : base(system, identifier) { }

        public IInstrumentParameterWithRange<double> DataRate => new ScpiParameterWithRangeAndIdentifier<double>(System, Identifier, ":SOUR:DRAT");
    }
}
