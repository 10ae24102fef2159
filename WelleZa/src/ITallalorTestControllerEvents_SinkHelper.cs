/*
 * Routes three test-controller callbacks to three public delegate fields: a state change, a
 * parameters-changed notice with no data, and an interval change. Each method checks its field for
 * null first, so an unassigned handler turns the callback into a no-op instead of a
 * NullReferenceException.
 */
using System.Runtime.InteropServices;

namespace WelleZa
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class ITallalorTestControllerEvents_SinkHelper : ITallalorTestControllerEvents
    {
        public ITallalorTestControllerEvents_TestStateChangedEventHandler m_TestStateChangedDelegate;
        public ITallalorTestControllerEvents_TestParametersChangedEventHandler m_TestParametersChangedDelegate;
        public ITallalorTestControllerEvents_TestIntervalChangedEventHandler m_TestIntervalChangedDelegate;

        /// <summary>
        /// Zero from the constructor; this class never reads or updates it.
        /// </summary>
        public int m_dwCookie;

        public void TestStateChanged(ETallalorTestState state)
        {
            if (m_TestStateChangedDelegate != null)
            {
                m_TestStateChangedDelegate.Invoke(state);
                return;
            }
        }

        public void TestParametersChanged()
        {
            if (m_TestParametersChangedDelegate != null)
            {
                // Carries no arguments, so the handler learns only that parameters changed, not
                // which ones or their values.
                m_TestParametersChangedDelegate.Invoke();
                return;
            }
        }

        public void TestIntervalChanged(int interval)
        {
            if (m_TestIntervalChangedDelegate != null)
            {
                // The interval is forwarded as given with no range check here, so zero or negative
                // values reach the handler unchanged.
                m_TestIntervalChangedDelegate.Invoke(interval);
                return;
            }
        }

        internal ITallalorTestControllerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_TestStateChangedDelegate = null;
            m_TestParametersChangedDelegate = null;
            m_TestIntervalChangedDelegate = null;
        }
    }
}
