/*
 * Reads error counters and error ratios from a data input channel, runs the instrument's auto
 * alignment, and captures a stretch of received bits as a string of '0' and '1' characters. The
 * counter methods share one stored baseline, m_StartCounters. ResetErrorCounter sets it, and the
 * bit, symbol and frame readers report differences against it, replacing them with a
 * timestamp-based estimate when the counts look stale. IsDataReceived and AutoAlign both reset
 * that baseline as a side effect. Alignment is started with its command plus *OPC in one
 * transaction, then polled through the status byte and event status register until it is done,
 * timed out or aborted.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using TelbeRen.DormeDor.Logging;
using TelbeRen.DormeDor.Base;

namespace TelbeRen.DormeDor.Instruments
{
    public abstract class M8000DataInChannel : VFAgM8000InChannel, IVFCapture, IM8000InputSignalState, IM8000SignalState
    {
        /// <summary>
        /// Ratio below which GetAlignState counts an alignment as successful; SER is compared when
        /// reported, otherwise BER.
        /// </summary>
        private const double m_BerThresholdForStatusEval = 0.2;

        #region Fields


        /// <summary>
        /// Counter snapshot that the SinceLastReset methods subtract from; null until the first
        /// reset or the first counter read.
        /// </summary>
        private Counters m_StartCounters;

        /// <summary>
        /// Built only on first access to CaptureScpiChannel, so a channel that never captures
        /// creates no capture channel object.
        /// </summary>
        private readonly Lazy<M8000CaptureScpiChannel> m_CaptureScpiChannel;

        /// <summary>
        /// Set by Abort and polled by Capture's wait loop under m_AbortLock.
        /// </summary>
        private bool m_Abort;

        /// <summary>
        /// -1 means the count has not been determined yet; a derived class caches its result here.
        /// </summary>
        protected int m_NumberOfInputEqualizationPresets = -1;

        #endregion

        #region Properties
        protected abstract IDataInScpiChannel ScpiChannel { get; }

        public ISignalStateScpiChannel SignalStateScpiChannel
        {
            get { return ScpiChannel; }
        }
        public IInputSignalStateScpiChannel InputSignalStateScpiChannel
        {
            get { return ScpiChannel; }
        }

        private M8000CaptureScpiChannel CaptureScpiChannel
        {
            get { return m_CaptureScpiChannel.Value; }
        }
        #endregion

        #region Constructors

        public M8000DataInChannel(M8000Module module, string identifier)
            : base(module, identifier)
        {
            // The factory reads System and Identifier when the value is first needed, not at
            // construction time.
            m_CaptureScpiChannel = new Lazy<M8000CaptureScpiChannel>(() => new M8000CaptureScpiChannel(System, Identifier));
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Resets the shared baseline, waits 500 ms and reports whether any bits were counted in
        /// that time, so any caller's earlier baseline is lost.
        /// </summary>
        public bool IsDataReceived()
        {
            ResetErrorCounter();
            Thread.Sleep(500);
            double counter, errors;
            GetBitCountersSinceLastReset(out counter, out errors);
            return (counter!=0);
        }

        public void ResetErrorCounter()
        {
            m_StartCounters = GetCounters();
        }

        /// <summary>
        /// Returns counts since the last ResetErrorCounter. The elapsed timestamp times the system
        /// frequency gives the bits that should have arrived. If that exceeds the counted bits by
        /// more than 20 %, the estimate replaces the count and errors become half of it, a ratio of
        /// 0.5. Example: 1 s at 1e9 expects 1e9 bits; a count of 5e8 is below 6e8, so the result
        /// becomes 1e9 received and 5e8 errors. When disconnected, it reports 1e12 bits and no
        /// errors.
        /// </summary>
        public void GetBitCountersSinceLastReset(out double receivedCounter, out double errorCounter)
        {
            if (Connected)
            {
                Counters curCounters = GetCounters();
                // A first call without a reset starts from the counters just read, so it yields
                // zero counts.
                if (m_StartCounters==null)
                    m_StartCounters = curCounters;

                receivedCounter = curCounters.CountedBits - m_StartCounters.CountedBits;
                errorCounter = curCounters.ErroneousBits - m_StartCounters.ErroneousBits;


                double diffTime = curCounters.TimeStamp - m_StartCounters.TimeStamp;
                //if counting too long, counters have become invalid
                double freq = System.GetFrequency();
                double countedBitsByTimestamp = Math.Round(diffTime * freq, MidpointRounding.AwayFromZero);
                if (countedBitsByTimestamp > receivedCounter * 1.2)
                {
                    receivedCounter = countedBitsByTimestamp;
                    errorCounter = receivedCounter / 2;
                }
            }
            else
            {
                receivedCounter = 1e12;
                errorCounter = 0;
            }
        }

        /// <summary>
        /// Same scheme as the bit reader, but for symbols, after CheckCounters throws if the
        /// instrument reports no symbol count. The staleness test still compares bits. When it
        /// fires, the bit estimate is scaled by the cumulative symbols-per-bit ratio of the current
        /// reading. Example: 5e9 symbols over 1e10 bits gives 0.5, so 2e9 expected bits become 1e9
        /// symbols with 5e8 errors.
        /// </summary>
        public void GetSymbolCountersSinceLastReset(out double receivedCounter, out double errorCounter)
        {
            if (Connected)
            {
                Counters curCounters = GetCounters();
                CheckCounters("SER", curCounters.ComparedSymbols);

                if (m_StartCounters == null)
                    m_StartCounters = curCounters;

                receivedCounter = curCounters.ComparedSymbols.Value - m_StartCounters.ComparedSymbols.Value;
                errorCounter = curCounters.ErroredSymbols.Value - m_StartCounters.ErroredSymbols.Value;

                double countedBits = curCounters.CountedBits - m_StartCounters.CountedBits;

                double diffTime = curCounters.TimeStamp - m_StartCounters.TimeStamp;
                //if counting too long, counters have become invalid
                double freq = System.GetFrequency();
                double countedBitsByTimestamp = Math.Round(diffTime * freq, MidpointRounding.AwayFromZero);
                if (countedBitsByTimestamp > countedBits * 1.2)
                {
                    double correctionFactor = 1.0;
                    // With a zero symbol count the factor stays 1.0, so the bit estimate is used
                    // directly.
                    if (curCounters.ComparedSymbols.Value != 0)
                        correctionFactor = curCounters.ComparedSymbols.Value / curCounters.CountedBits;

                    receivedCounter = correctionFactor * countedBitsByTimestamp;
                    errorCounter = receivedCounter / 2;
                }
            }
            else
            {
                receivedCounter = 1e12;
                errorCounter = 0;
            }
        }

        /// <summary>
        /// Frame version of the same scheme, scaled by the frames-per-bit ratio of the current
        /// reading; it throws through CheckCounters when no frame count is available.
        /// </summary>
        public void GetFrameCountersSinceLastReset(out double receivedCounter, out double errorCounter)
        {
            if (Connected)
            {
                Counters curCounters = GetCounters();
                CheckCounters("FER", curCounters.Frames);

                if (m_StartCounters == null)
                    m_StartCounters = curCounters;

                receivedCounter = curCounters.Frames.Value - m_StartCounters.Frames.Value;
                errorCounter = curCounters.ErroredFrames.Value - m_StartCounters.ErroredFrames.Value;

                double countedBits = curCounters.CountedBits - m_StartCounters.CountedBits;

                double diffTime = curCounters.TimeStamp - m_StartCounters.TimeStamp;
                //if counting too long, counters have become invalid
                double freq = System.GetFrequency();
                double countedBitsByTimestamp = Math.Round(diffTime * freq, MidpointRounding.AwayFromZero);
                if (countedBitsByTimestamp > countedBits * 1.2)
                {
                    double correctionFactor = 1.0;
                    if (curCounters.Frames.Value != 0)
                        correctionFactor = curCounters.Frames.Value / curCounters.CountedBits;

                    receivedCounter = correctionFactor * countedBitsByTimestamp;
                    errorCounter = receivedCounter / 2;
                }
            }
            else
            {
                receivedCounter = 1e12;
                errorCounter = 0;
            }
        }

        /// <summary>
        /// The mode name only feeds the message; a null counter aborts the read with
        /// InvalidOperationException.
        /// </summary>
        private void CheckCounters(string errorRatioMode, double? counter)
        {
            if (!counter.HasValue)
            {
                throw new InvalidOperationException("Reading " + errorRatioMode + " counters is not possible in the current system's state. Please check if valid pattern sequences are defined!");
            }
        }

        public Counters GetCounters()
        {
            if (!Connected)
                return Counters.Default();
            return ScpiChannel.BitCounter.Get();
        }

        /// <summary>
        /// Totals from the instrument's own counting, not differences against m_StartCounters:
        /// counted ones plus zeros, and erroneous ones plus zeros.
        /// </summary>
        public void GetBerCounters(out double bitCounter, out double errorCounter)
        {
            Counters counters = GetCounters();
            bitCounter = counters.Counted1s + counters.Counted0s;
            errorCounter = counters.Erroneous1s + counters.Erroneous0s;
        }

        public ErrorRatios GetInstantaneousErrorRatios()
        {
            if (!Connected)
                return ErrorRatios.Default();
            return ScpiChannel.InstantaneousBitErrorRate.Get();
        }

        public double GetInstantaneousBer()
        {
            return GetInstantaneousErrorRatios().BitErrorRatio;
        }

        /// <summary>
        /// A missing frame ratio is reported as 1.0, the worst value; the SER method below does the
        /// same.
        /// </summary>
        public double GetInstantaneousFer()
        {
            return GetInstantaneousErrorRatios().FrameErrorRatio ?? 1.0;
        }

        public double GetInstantaneousSer()
        {
            return GetInstantaneousErrorRatios().SymbolErrorRatio ?? 1.0;
        }


        /// <summary>
        /// Gives the wait for operation complete a one-second limit after triggering
        /// synchronization.
        /// </summary>
        public void SynchronizeOnce()
        {
            ScpiChannel.SynchronizeOnce.Invoke();
            System.WaitForOperationComplete(TimeSpan.FromSeconds(1));
        }

        public void SetSyncType(M8000SyncTypeE syncType)
        {
            ScpiChannel.SyncType.Set(syncType);
        }

        public void SetSyncLossThreshold(double syncLossThreshold)
        {
            ScpiChannel.SyncLossThreshold.Set(syncLossThreshold);
        }

        public void SetSyncMode(M8000SyncModeE syncMode)
        {
            ScpiChannel.SyncMode.Set(syncMode);
        }

        /// <summary>
        /// Runs auto alignment and waits until it has finished, timed out or was aborted. 
        /// A faster way to auto align is to USE protocol related scripts instead.
        /// </summary>
        /// <param name="timeout">Maximum time to wait for the alignment to finish</param>
        /// <param name="abort">Function that returns True in order to abort alignment. Cancel should just trigger the request for cancallation, not actually wait for the cancellation to take place. Cancellation will be awaited in this method.</param>
        /// <returns>M8000AutoAlignStateE type value</returns>
        public M8000AutoAlignStateE AutoAlign(TimeSpan timeout, Func<bool> abort = null, M8000AlignTypeE alignType = M8000AlignTypeE.Full)
        {
            // When disconnected, alignment counts as successful and no command is sent.
            if (!Connected)
                return M8000AutoAlignStateE.Successful;
            if (abort == null)
            {
                abort = () => { return false; };
            }
            VFLogger.Instance.Internal("Align start");
            try
            {
                // Both pre-checks must pass before any alignment command goes out: about one
                // second without clock loss, and bits counted within 500 ms.
                if (!IsAnalyzerRunningStable())
                {
                    VFLogger.Instance.Internal("Align stopped because the analyzer was not running");
                    return M8000AutoAlignStateE.Failed;
                }
                if (!IsDataReceived())
                {
                    VFLogger.Instance.Internal("Align stopped because no data was received");
                    return M8000AutoAlignStateE.Failed;
                }
                VFLogger.Instance.Internal("Align pre-checks done");
                // The deadline is fixed before starting, so time spent in StartAlign and in each
                // GetAlignState call counts against the timeout; each call sleeps at least 50 ms
                // and sometimes 300 ms more.
                DateTime timeToAbort = DateTime.Now + timeout;
                StartAlign(alignType);
                Thread.Sleep(TimeSpan.FromMilliseconds(50));
                M8000AutoAlignStateE alignState = GetAlignState();
                while (alignState == M8000AutoAlignStateE.InProgress)
                {
                    if (DateTime.Now > timeToAbort || abort())
                    {
                        // After the abort command, the state is read once more and discarded, and
                        // the result is forced to Aborted whatever the instrument reports.
                        StopAlign();
                        Thread.Sleep(TimeSpan.FromMilliseconds(100));
                        GetAlignState();
                        alignState = M8000AutoAlignStateE.Aborted;
                        break;
                    }
                    alignState = GetAlignState();
                }
                // The baseline is reset after alignment so later counter reads cover only the
                // aligned state.
                Thread.Sleep(TimeSpan.FromMilliseconds(100));
                ResetErrorCounter();
                VFLogger.Instance.Internal("Align end");
                return alignState;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the pre-checks, is logged and reported as
                // Failed rather than thrown.
                VFLogger.Instance.Internal("Align failed with exception: " + ex.ToString());
                return M8000AutoAlignStateE.Failed;
            }
        }

        /// <summary>
        /// DataIn or M8041A need to be running for the required time.
        /// </summary>
        /// <returns></returns>
        public bool IsAnalyzerRunningStable()
        {
            if (!Connected)
                return false;
            // 50 checks spaced 20 ms apart take roughly one second, and any clock loss seen
            // returns false at once.
            for (int i = 0; i < 50; i++)
            {
                if (this.IsClockLoss())
                    return false;
                Thread.Sleep(TimeSpan.FromMilliseconds(20));
            }
            return true;
        }

        /// <summary>
        /// Once alignment is no longer in progress, the result is judged from the instantaneous
        /// ratio. For example, an SER of 0.05 gives Successful and 0.3 gives Failed; BER is used
        /// when no SER is reported.
        /// </summary>
        public M8000AutoAlignStateE GetAlignState()
        {
            if (!Connected)
                return M8000AutoAlignStateE.Successful;
            Thread.Sleep(TimeSpan.FromMilliseconds(50)); //This happens so fast sometimes...
            if (IsAlignmentInProgress())
                return M8000AutoAlignStateE.InProgress;
            Thread.Sleep(TimeSpan.FromMilliseconds(300));//Wait to ensure no error is present anymore
            ErrorRatios errRatios = GetInstantaneousErrorRatios();
            double ser = 0.0;
            if (errRatios.SymbolErrorRatio.HasValue)
            {
                ser = errRatios.SymbolErrorRatio.Value;
            }
            else
            {
                ser = errRatios.BitErrorRatio;
            }
            if (ser < m_BerThresholdForStatusEval)
                return M8000AutoAlignStateE.Successful;
            return M8000AutoAlignStateE.Failed;
        }

        public void StartAlign(M8000AlignTypeE alignType)
        {
            ScpiChannel.EventStatusRegister.Get(); //Clear event status port
            ScpiChannel.BeginTransaction();
            // An align type outside these three cases sends no align command, but the completion
            // handshake below is still sent.
            switch (alignType)
            {
                case M8000AlignTypeE.Full:
                    ScpiChannel.AutoAlignFull.Invoke();
                    break;
                case M8000AlignTypeE.Time:
                    ScpiChannel.AutoAlignTime.Invoke();
                    break;
                case M8000AlignTypeE.Voltage:
                    ScpiChannel.AutoAlignVoltage.Invoke();
                    break;
            }
            // Enabling only bit 0 of the event status register and queuing *OPC means the summary
            // bit checked in IsAlignmentInProgress is set only once the queued commands have
            // finished.
            ScpiChannel.EventStatusEnable.Set(1);
            ScpiChannel.OperationCompleteCommand.Invoke();
            ScpiChannel.ExecuteTransaction();
        }

        public void StopAlign()
        {
            ScpiChannel.AutoAlignAbort.Invoke();
        }

        /// <summary>
        /// Reports completion only when the status byte's event summary bit (0x20) and the event
        /// status register's operation-complete bit (0x1) are both set; otherwise alignment counts
        /// as in progress. When disconnected, it returns false.
        /// </summary>
        public bool IsAlignmentInProgress()
        {
            bool alignCompleted = false;
            if (!Connected)
                return false;
            if ((ScpiChannel.StatusByte.Get() & 0x20) == 0x20)
            {
                alignCompleted = ((ScpiChannel.EventStatusRegister.Get() & 0x1)==0x1);
            }
            return !alignCompleted;
        }

        public void SetAlignBerThreshold(double berThreshold)
        {
            ScpiChannel.AlignmentBerThreshold.Set(berThreshold);
        }


        public void SetCaptureMode(CaptureModeE mode)
        {
            CaptureScpiChannel.AcquisitionSource.Set(mode);
        }

        public void SetCaptureTriggerPattern(string pattern)
        {
            throw new Exception("Capture on Pattern not supported by M8000 DataIn.");
        }

        private static readonly object m_AbortLock = new object();

        /// <summary>
        /// Returns an empty string when disconnected. It returns "No Error found" when aborted or
        /// when the capture is still busy after 50 one-second polls, about 50 s.
        /// </summary>
        public string Capture(int length, int holdoff)
        {
            if (!Connected)
                return "";
            // The lock is shared by all channels; the abort flag is per channel, so Abort ends
            // only this channel's capture.
            lock (m_AbortLock)
            {
                m_Abort = false;
            }
            CaptureScpiChannel.AcquisitionDepth.Set(length);
            CaptureScpiChannel.AcquisitionHoldoff.Set(holdoff);
            CaptureScpiChannel.Start.Invoke();
            int count = 0;
            int run;
            do
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(1000)); //according to HW, new data can be expected every 1000 ms - however, it takes more to be reported as finished...
                lock (m_AbortLock)
                {
                    if (m_Abort)
                    {
                        CaptureScpiChannel.Stop.Invoke();
                        return "No Error found";
                    }
                }
                run = CaptureScpiChannel.RunStatus.Get();
                count++;
            } while (count != 50 && run == 1); //1 => busy
            if (run == 1)
            {
                CaptureScpiChannel.Stop.Invoke();
                return "No Error found";
            }
            // The capture is saved to an instrument-side location and read back with 8 bits packed
            // into each returned byte.
            CaptureScpiChannel.Save.Invoke(Identifier, "shared:capture", true);
            ScpiChannel.DataPackedBitsPerByte.Set(8);
            byte[] dataBitSequence = ScpiChannel.DataPattern.Get("shared:capture", 0, length);
            StringBuilder outBits = new StringBuilder();
            // Each byte yields four characters, taken from bits 7, 5, 3 and 1; for example 0xA0
            // (10100000) gives "1100".
            for (int i = 0; i < dataBitSequence.Length; i++)
            {
                int m = 0x80;
                for (int j = 0; j < 8; j = j + 2)
                {
                    if ((dataBitSequence[i] & m) == 0)
                    {
                        outBits.Append("0");
                    }
                    else
                    {
                        outBits.Append("1");
                    }
                    m = m >> 2;
                }
            }
            return outBits.ToString();
        }

        public void Abort()
        {
            lock (m_AbortLock)
            {
                m_Abort = true;
            }
        }

        /// <summary>
        /// The reply must have exactly two fields, and the second is parsed as the count; any other
        /// shape throws. GetCapturedDepth below works the same way.
        /// </summary>
        public int GetCaptureErrorCount()
        {
            string[] errorString = CaptureScpiChannel.CapturedErrorRate.Get();
            if (errorString.Length != 2) { throw new Exception("The query result was not expected!"); }
            return Int32.Parse(errorString[1]);
        }

        public int GetCapturedDepth()
        { 
            string[] capturedDepth = CaptureScpiChannel.CapturedDepth.Get();
            if (capturedDepth.Length != 2){throw new Exception("The query result was not expected!");}
            return Int32.Parse(capturedDepth[1]); 
        }

        #endregion
    }
}
