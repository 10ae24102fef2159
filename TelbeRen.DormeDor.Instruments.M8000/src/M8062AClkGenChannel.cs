/*
 * Presents a clock generator channel that reads its data rate from its own SCPI channel, and sets
 * it there when the clock source is internal. Source, frequency, multiplier and SSC calls are all
 * forwarded to a separate clock generator channel of the data module. That channel is set through
 * DataModuleClkGenChannel and must be assigned before any forwarding method is used. When the
 * source is not internal, a data rate becomes a data-module frequency of half its value. The
 * multiplier divider is doubled on the way through.
 */
using TelbeRen.DormeDor.Logging;
using TelbeRen.DormeDor.Base;

namespace TelbeRen.DormeDor.Instruments
{
    internal class M8062AClkGenChannel : VFAgM8000Channel, IM8000ClkGenChannel
    {
        private readonly M8062AClkGenScpiChannel m_ScpiChannel;
        /// <summary>
        /// Null until assigned through the property, and every forwarding method dereferences it.
        /// </summary>
        private M8041AClkGenChannel m_DataModuleClkGenChannel;

        internal M8062AClkGenChannel(M8000Module module, string identifier)
            : base(module, identifier)
        {
            m_ScpiChannel = new M8062AClkGenScpiChannel(System, identifier);
        }

        internal M8041AClkGenChannel DataModuleClkGenChannel
        {
            get { return m_DataModuleClkGenChannel; }
            set { m_DataModuleClkGenChannel = value; }
        }
        
        public M8000ClockSourceE GetSource()
        {
            return DataModuleClkGenChannel.GetSource();
        }

        public void SetSource(M8000ClockSourceE source)
        {
            DataModuleClkGenChannel.SetSource(source);
        }
        
        /// <summary>
        /// Always read from this module's own channel, whichever clock source is selected.
        /// </summary>
        public double GetDataRate()
        {
            return m_ScpiChannel.DataRate.Get();
        }

        public double GetDataRateMin()
        {
            return m_ScpiChannel.DataRate.GetMin();
        }

        public double GetDataRateMax()
        {
            return m_ScpiChannel.DataRate.GetMax();
        }

        /// <summary>
        /// The source check itself goes through the data module channel. With the internal source,
        /// an exactly equal current rate sends nothing; otherwise the rate is sent and the call
        /// waits for the system to report running. With any other source, 32e9 becomes a
        /// data-module frequency of 16e9, and that channel applies its own equality check and wait.
        /// </summary>
        public void SetDataRate(double dataRate)
        {
            if (!Connected)
                return;
            if (GetSource()==M8000ClockSourceE.INTernal)
            {
                if (GetDataRate() == dataRate)
                    return;
                m_ScpiChannel.DataRate.Set(dataRate);
                System.WaitForRunning();
            }
            else
            {
                DataModuleClkGenChannel.SetFrequency(dataRate/2.0);
            }

        }
        /// <summary>
        /// Frequency comes from the data module, so it is not tied to GetDataRate, which reads this
        /// module.
        /// </summary>
        public double GetFrequency()
        {
            return DataModuleClkGenChannel.GetFrequency();
        }

        public double GetFrequencyMin()
        {
            return DataModuleClkGenChannel.GetFrequencyMin();
        }

        public double GetFrequencyMax()
        {
            return DataModuleClkGenChannel.GetFrequencyMax();
        }

        public void SetFrequency(double frequency)
        {
            DataModuleClkGenChannel.SetFrequency(frequency);
        }

        public void SetRefClockFrequency(RefClkFrequencyE frequency)
        {
            DataModuleClkGenChannel.SetRefClockFrequency(frequency);
        }

        public void SetClkMultRefClockFrequency(double frequency)
        {
            DataModuleClkGenChannel.SetClkMultRefClockFrequency(frequency);
        }

        /// <summary>
        /// Doubles before forwarding, so 3 becomes 6. The data module channel rejects only a
        /// fractional result, so 2.5 passes as 5.
        /// </summary>
        public void SetClkMultFrequencyDivider(double divider)
        {
            DataModuleClkGenChannel.SetClkMultFrequencyDivider(divider*2.0);
        }

        public void SetClkMultFrequencyMultiplier(int multiplier)
        {
            // Sent unchanged, because the doubled divider already gives the halved clock.
            DataModuleClkGenChannel.SetClkMultFrequencyMultiplier(multiplier);
        }

        public void SetClkMultLoopBandwidth(M8000ClkMultLoopBandwidthE loopBandwidth)
        {
            DataModuleClkGenChannel.SetClkMultLoopBandwidth(loopBandwidth);

        }

        public void DetectClkMultFrequency()
        {
            DataModuleClkGenChannel.DetectClkMultFrequency();

        }

        public bool GetSscState()
        {
            return DataModuleClkGenChannel.GetSscState();
        }

        public void SetSscState(bool enable)
        {
            DataModuleClkGenChannel.SetSscState(enable);
                
        }

        public void SetSscDeviation(double deviationPercent)
        {
            DataModuleClkGenChannel.SetSscDeviation(deviationPercent);
        }

        public void SetSscUpDownDeviation(double upDeviationPercent, double downDeviationPercent)
        {
            DataModuleClkGenChannel.SetSscUpDownDeviation(upDeviationPercent, downDeviationPercent);
        }

        public void SetSscFrequency(double frequency)
        {
            DataModuleClkGenChannel.SetSscFrequency(frequency);
        }

        public M8000SscTypeE GetSscType()
        {
            return DataModuleClkGenChannel.GetSscType();
        }

        public void SetSscType(M8000SscTypeE sscType)
        {
            DataModuleClkGenChannel.SetSscType(sscType);
        }

        public M8000SscProfileE GetSscProfile()
        {
            return DataModuleClkGenChannel.GetSscProfile();
        }

        public void SetSscProfile(M8000SscProfileE sscProfile)
        {
            DataModuleClkGenChannel.SetSscProfile(sscProfile);
        }

        public string GetSscArbitraryShape()
        {
            return DataModuleClkGenChannel.GetSscArbitraryShape();
        }

        public void SetSscArbitraryShape(string sscShapeFilePath)
        {
            DataModuleClkGenChannel.SetSscArbitraryShape(sscShapeFilePath);
        }
    }
}
