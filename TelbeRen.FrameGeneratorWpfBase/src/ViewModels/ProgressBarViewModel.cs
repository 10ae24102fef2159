/*
 * Drives a shared progress bar. Callers add increments to a running total, and the value and
 * colour reach the bound properties through Progress<T> reporters, which post to the
 * synchronization context captured during construction. The text is set directly, so it can change
 * before the posted value arrives. Severity selects a primary and secondary brush from application
 * resources. ResetProgress sets the range before a run, and CompleteProgress fills the bar and
 * rewinds the running total.
 */
using System;
using Prism.Mvvm;
using System.Windows;
using System.Windows.Media;
using TelbeRen.DormeDor.Logging;
using TelbeRen.WpfUtilities.Services;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels
{
    public class ProgressBarViewModel : BindableBase, IProgressBar
    {
        #region Fields

        /// <summary>
        /// These reporters post bar values and severities, and their callbacks run asynchronously
        /// on the captured context.
        /// </summary>
        private readonly IProgress<double> m_ProgressReporter;
        private readonly IProgress<VFLogSeverityE> m_SeverityReporter;
        /// <summary>
        /// Running total behind UpdateProgress. It can differ from ProgressBarValue, which changes
        /// only when a posted report runs.
        /// </summary>
        private double m_CurrentProgress;

        private double m_ProgressBarValue;
        private Brush m_ProgressPrimaryBarColor;
        private Brush m_ProgressBarSecondaryColor;
        private string m_ProgressBarText = "";
        private double m_ProgressBarMin;
        private double m_ProgressBarMax = 100;

        #endregion Fields

        #region Properties

        public double ProgressBarValue
        {
            get => m_ProgressBarValue;
            set => SetProperty(ref m_ProgressBarValue, value);
        }

        public Brush ProgressBarPrimaryColor
        {
            get => m_ProgressPrimaryBarColor;
            set => SetProperty(ref m_ProgressPrimaryBarColor, value);
        }
        public Brush ProgressBarSecondaryColor
        {
            get => m_ProgressBarSecondaryColor;
            set => SetProperty(ref m_ProgressBarSecondaryColor, value);
        }

        public string ProgressBarText
        {
            get => m_ProgressBarText;
            set => SetProperty(ref m_ProgressBarText, value);
        }

        public double ProgressBarMin
        {
            get => m_ProgressBarMin;
            private set => SetProperty(ref m_ProgressBarMin, value);
        }

        public double ProgressBarMax
        {
            get => m_ProgressBarMax;
            private set => SetProperty(ref m_ProgressBarMax, value);
        }

        #endregion Properties

        #region Ctor

        public ProgressBarViewModel()
        {
            m_ProgressReporter = new Progress<double>(RefreshGui);
            m_SeverityReporter = new Progress<VFLogSeverityE>(UpdateColor);
            // Called directly rather than through the reporter, so the Information brushes are set
            // as soon as construction finishes.
            UpdateColor(VFLogSeverityE.Information); // default Color
        }

        #endregion

        #region Methods

        private void RefreshGui(double progressValue)
        {
            ProgressBarValue = progressValue;
        }

        private void UpdateColor(VFLogSeverityE severity)
        {
            // Warning and Critical each get their own pair of brushes; every other severity falls
            // back to the blue and green pair.
            switch (severity)
            {
                case VFLogSeverityE.Warning:
                    ProgressBarPrimaryColor = (Brush) Application.Current.Resources["TelbeRenOrange"];
                    ProgressBarSecondaryColor = (Brush) Application.Current.Resources["WarningOrange"];
                    break;
                case VFLogSeverityE.Critical:
                    ProgressBarPrimaryColor = (Brush) Application.Current.Resources["TelbeRenRed"];
                    ProgressBarSecondaryColor = (Brush) Application.Current.Resources["CriticalRed"];
                    break;
                default:
                    ProgressBarPrimaryColor = (Brush) Application.Current.Resources["TelbeRenBlue"];
                    ProgressBarSecondaryColor = (Brush) Application.Current.Resources["InfoGreen"];
                    break;
            }
        }

        #endregion

        #region IProgressBar

        public void UpdateProgress(double progressIncrement, string text = null, bool reportPercentage = true)
        {
            // The total is capped at ProgressBarMax but not at the minimum. For example, with max
            // 100, a total of 95 plus an increment of 10 gives 100.
            m_CurrentProgress += progressIncrement;
            if (m_CurrentProgress > ProgressBarMax)
            {
                m_CurrentProgress = ProgressBarMax;
            }
            m_ProgressReporter?.Report(m_CurrentProgress);
            // The percentage is the total divided by max and ignores min. With text "Saving" and a
            // total of 50 out of 100, it reads "Saving 50%", with spacing depending on culture.
            // When no percentage is reported, null text becomes empty.
            ProgressBarText = reportPercentage ? $@"{text} {m_CurrentProgress / ProgressBarMax:P0}" : text ?? "";
        }

        public void ResetProgress(double? max = null, double min = 0)
        {
            // Min and max change only when max is given; a min passed on its own is ignored.
            if (max.HasValue)
            {
                ProgressBarMin = min;
                ProgressBarMax = max.Value;
            }
            m_CurrentProgress = ProgressBarMin;
            m_ProgressReporter.Report(m_CurrentProgress);
            // Also returns the colours to the Information pair.
            m_SeverityReporter?.Report(VFLogSeverityE.Information);
            ProgressBarText = "";
        }

        public void CompleteProgress()
        {
            // The running total rewinds to min while the bar is shown full, so the next
            // UpdateProgress counts from min again.
            m_CurrentProgress = ProgressBarMin;
            m_ProgressReporter.Report(ProgressBarMax);
            ProgressBarText = "Completed";
        }

        /// <summary>
        /// Posts through the reporter, so the colour changes asynchronously.
        /// </summary>
        public void UpdateSeverity(VFLogSeverityE severity)
        {
            m_SeverityReporter?.Report(severity);
        }

        #endregion
    }
}
