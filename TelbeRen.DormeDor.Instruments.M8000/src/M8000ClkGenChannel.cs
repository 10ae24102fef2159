/*
 * Exposes one clock generator channel's settings (source, frequency, reference and multiplier
 * clock, spread-spectrum clocking) as thin calls onto the SCPI channel object held in
 * m_ScpiChannel. Data rate and frequency are the same value here, since each data-rate method
 * forwards to its frequency counterpart. Most setters send the value as is. The frequency and SSC
 * state setters first read the current value and skip the write when it already matches. The
 * up/down deviation setter checks the SSC type before sending both values in one transaction.
 */
using System;
using System.Linq;

using TelbeRen.DormeDor.Logging;
using TelbeRen.DormeDor.Base;

namespace TelbeRen.DormeDor.Instruments
{
    internal abstract class M8000ClkGenChannel : VFAgM8000Channel, IM8000ClkGenChannel
    {
        /// <summary>
        /// The constructor below does not assign this; a derived class must set it before any
        /// method here is called.
        /// </summary>
        protected M8000ClkGenScpiChannel m_ScpiChannel;

        protected M8000ClkGenChannel(M8000Module module, string identifier)
            : base(module, identifier)
        {
        }

        public M8000ClockSourceE GetSource()
        {
            return m_ScpiChannel.Source.Get();
        }
        public void SetSource(M8000ClockSourceE source)
        {
            m_ScpiChannel.Source.Set(source);
        }

        /// <summary>
        /// Returns the frequency unchanged, so a frequency of 8e9 is also reported as a data rate
        /// of 8e9 on this channel.
        /// </summary>
        public double GetDataRate()
        {
            return GetFrequency();
        }

        public double GetDataRateMin()
        {
            return GetFrequencyMin();
        }

        public double GetDataRateMax()
        {
            return GetFrequencyMax();
        }

        public void SetDataRate(double dataRate)
        {
            SetFrequency(dataRate);
        }
        public double GetFrequency()
        {
            return m_ScpiChannel.Frequency.Get();
        }

        public double GetFrequencyMin()
        {
            return m_ScpiChannel.Frequency.GetMin();
        }

        public double GetFrequencyMax()
        {
            return m_ScpiChannel.Frequency.GetMax();
        }

        /// <summary>
        /// Does nothing when disconnected or when the read-back value equals the request exactly.
        /// Otherwise it sends the value and waits for the system to report running, so callers can
        /// measure as soon as it returns.
        /// </summary>
        public void SetFrequency(double frequency)
        {
            if (!Connected)
                return;
            if (GetFrequency() == frequency)
                return;
            m_ScpiChannel.Frequency.Set(frequency);
            System.WaitForRunning();
        }

        public void SetRefClockFrequency(RefClkFrequencyE frequency)
        {
            m_ScpiChannel.RefClockFrequency.Set(frequency);
        }

        public void SetClkMultRefClockFrequency(double frequency)
        {
            m_ScpiChannel.ClockMultiplierRefClockFrequency.Set(frequency);
        }

        /// <summary>
        /// Accepts only whole numbers even though the parameter is a double: 4.0 is sent as 4,
        /// while 2.5 throws NotSupportedException before anything is sent.
        /// </summary>
        public void SetClkMultFrequencyDivider(double divider)
        {
            if (divider % 1.0 != 0)
                throw new NotSupportedException("Divider cannot be a decimal number");
            m_ScpiChannel.ClockMultiplierFrequencyDivider.Set((int)divider);
        }

        public void SetClkMultFrequencyMultiplier(int multiplier)
        {
            m_ScpiChannel.ClockMultiplierFrequencyMultiplier.Set(multiplier);
        }

        public void SetClkMultLoopBandwidth(M8000ClkMultLoopBandwidthE loopBandwidth)
        {
            m_ScpiChannel.ClockMultiplierLoopBandwidth.Set(loopBandwidth);
        }

        public virtual void DetectClkMultFrequency()
        {
            m_ScpiChannel.DetectClkMultiplierFrequency.Invoke();
        }

        public bool GetSscState()
        {
            return m_ScpiChannel.SscState.Get();
        }

        /// <summary>
        /// Reads the state first and sends nothing if it already matches.
        /// </summary>
        public void SetSscState(bool enable)
        {
            if (GetSscState() == enable)
                return;
            m_ScpiChannel.SscState.Set(enable);
        }

        public void SetSscDeviation(double deviationPercent)
        {
            m_ScpiChannel.SscDeviation.Set(deviationPercent);
        }

        /// <summary>
        /// The type check runs before the transaction opens, so a wrong SSC type throws with
        /// nothing sent; both deviations then go out together in one transaction.
        /// </summary>
        public void SetSscUpDownDeviation(double upDeviationPercent, double downDeviationPercent)
        {
            EnsureSscTypeAsymmetric();
            m_ScpiChannel.BeginTransaction();
            m_ScpiChannel.SscUpDeviation.Set(upDeviationPercent);
            m_ScpiChannel.SscDownDeviation.Set(downDeviationPercent);
            m_ScpiChannel.ExecuteTransaction();
        }

        /// <summary>
        /// Throws instead of switching the type, so changing the SSC type is left to the caller.
        /// </summary>
        private void EnsureSscTypeAsymmetric()
        {
            M8000SscTypeE current = GetSscType();
            M8000SscTypeE intended = M8000SscTypeE.ASYMmetric;
            if (current != intended)
            {
                throw new Exception(string.Format("Setting explicit up or down deviation would change SSC Type from {0} to {1}. ", current, intended) +
                                    string.Format("Please use SetSscDeviation(double) instead or enable SSC Type {0} first.", intended));
            }
        }

        public void SetSscFrequency(double frequency)
        {
            m_ScpiChannel.SscFrequency.Set(frequency);
        }

        public M8000SscTypeE GetSscType()
        {
            return m_ScpiChannel.SscType.Get();
        }

        public void SetSscType(M8000SscTypeE sscType)
        {
            m_ScpiChannel.SscType.Set(sscType);
        }

        public M8000SscProfileE GetSscProfile()
        {
            return m_ScpiChannel.SscProfile.Get();
        }

        public void SetSscProfile(M8000SscProfileE sscProfile)
        {
            m_ScpiChannel.SscProfile.Set(sscProfile);
        }

        public string GetSscArbitraryShape()
        {
            return m_ScpiChannel.SscArbitraryShape.Get();
        }

        public void SetSscArbitraryShape(string sscShapeFilePath)
        {
            m_ScpiChannel.SscArbitraryShape.Set(sscShapeFilePath);
        }
    }
}
