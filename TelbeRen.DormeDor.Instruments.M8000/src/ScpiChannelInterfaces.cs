/*
 * Declares the interfaces through which drivers reach the SCPI wrapper classes, such as
 * M819xAScpiChannel and M8041AScpiChannel. The interfaces with members give typed access to
 * parameters, queries and actions. The empty ones carry no members, so implementing one only adds
 * a type to a wrapper.
 */
using System;

namespace TelbeRen.DormeDor.Instruments
{
    // The SCPI wrappers' faces. The drivers hand them on; only the members they call are declared.

    public interface ISignalStateScpiChannel
    {
        /// <summary>
        /// In M819xAScpiChannel, each call of this function sends a fresh query.
        /// </summary>
        Func<bool> HasClockLoss { get; }
    }

    public interface IInputSignalStateScpiChannel { }

    /// <summary>
    /// An analyzer input: counters, error ratios, synchronisation, alignment with the status
    /// registers it ends on, and the captured pattern.
    /// </summary>
    public interface IDataInScpiChannel : ISignalStateScpiChannel, IInputSignalStateScpiChannel
    {
        IInstrumentParameter<Counters> BitCounter { get; }
        IInstrumentParameter<ErrorRatios> InstantaneousBitErrorRate { get; }
        Action SynchronizeOnce { get; }
        IInstrumentParameter<M8000SyncTypeE> SyncType { get; }
        IInstrumentParameterWithRange<double> SyncLossThreshold { get; }
        IInstrumentParameter<M8000SyncModeE> SyncMode { get; }
        IInstrumentParameter<double> EventStatusEnable { get; }
        IInstrumentParameter<int> EventStatusRegister { get; }
        Action OperationCompleteCommand { get; }
        IInstrumentParameter<int> StatusByte { get; }
        Action AutoAlignFull { get; }
        Action AutoAlignTime { get; }
        Action AutoAlignVoltage { get; }
        Action AutoAlignAbort { get; }
        IInstrumentParameterWithRange<double> AlignmentBerThreshold { get; }
        IInstrumentParameterWithRange<int> DataPackedBitsPerByte { get; }
        /// <summary>
        /// Get takes the three query arguments. ScpiParameter of this shape sends them
        /// comma-separated after the header and parses a comma-separated answer into the byte
        /// array.
        /// </summary>
        IInstrumentParameter<string, int, int, byte[]> DataPattern { get; }
        /// <summary>
        /// The public methods of M8000ScpiWrapperGroup satisfy these two. Writes made in between
        /// are collected by VFAgM8000 and sent joined by ";" with one error check. Reads still go
        /// out at once, and a second BeginTransaction drops whatever was collected.
        /// </summary>
        void BeginTransaction();
        void ExecuteTransaction();
    }

    public interface IInputEqualizationPresetsScpiChannel
    {
        /// <summary>
        /// M8041AScpiChannel implements this with a new property that uses the preset header
        /// ":INP:EQU:PRES:LEV".
        /// </summary>
        IInstrumentParameter<M8000InputEqualizationE> InputEqualization { get; }
    }

    /// <summary>
    /// Sinusoidal interference made of several sources (tones), each numbered from 1.
    /// </summary>
    public interface IMultitoneSinusoidalInterferenceScpiChannel
    {
        /// <summary>
        /// M819xAScpiChannel writes the source number into the header, so source 1 gives
        /// ":SOUR:INT:SIN1:STAT".
        /// </summary>
        IInstrumentParameter<bool> SinusoidalInterferenceStateFor(int source);
        IInstrumentParameterWithRange<double> SinusoidalInterferenceAmplitudeFor(int source);
        IInstrumentParameter<double> SinusoidalInterferenceFrequencyFor(int source);
    }

    /// <summary>
    /// These are marker interfaces with no members; M8041AScpiChannel and M819xAScpiChannel list
    /// several of them.
    /// </summary>
    public interface IAmplifierScpiChannel { }
    public interface IJitterScpiChannel { }
    public interface IRSscScpiChannel { }
    public interface ISRjScpiChannel { }
    public interface IF2JitterScpiChannel { }
    public interface IInterferenceSourceScpiChannel { }
    public interface IIsiScpiChannel { }
    public interface IDeEmphasisScpiChannel { }
    public interface IDeEmphasisPresetsScpiChannel { }
    public interface IDeEmphasisCorrectionChannel { }
    public interface IDeEmphasisLtssmScpiChannel { }
    public interface IDelayScpiChannel { }
    public interface IErrorInsertionScpiChannel { }
    public interface ISelectableLineCodingScpiChannel { }
    public interface IPam3ScpiChannel { }
    public interface IPam3OutScpiChannel { }
    public interface IPam4ScpiChannel { }
    public interface IPam4OutScpiChannel { }
    public interface IPam4InScpiChannel { }
    public interface IComparatorScpiChannel { }
    public interface IComparatorSensitivityScpiChannel { }
    public interface IComparatorSquelchThresholdScpiChannel { }
    public interface IComparatorTerminatedScpiChannel { }
    public interface IInputEqualizationIntegerScpiChannel { }
    public interface IAnalyzerClockScpiChannel { }
    public interface ICdrCustomizableScpiChannel { }
}
