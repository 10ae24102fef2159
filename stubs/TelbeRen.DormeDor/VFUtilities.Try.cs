// Stand-in of the host framework's helpers (TelbeRen.DormeDor.Base.VFUtilities): retry of an action.
using System;
using System.Threading;

namespace TelbeRen.DormeDor.Base
{
    public static partial class VFUtilities
    {
        /// <summary>
        /// Runs action until it does not throw, at most count times, waiting delay between the tries;
        /// the last try's exception is thrown on.
        /// </summary>
        public static void Try(int count, TimeSpan delay, Action action)
        {
            for (int i = 1; ; i++)
            {
                try
                {
                    action();
                    return;
                }
                catch (Exception) when (i < count)
                {
                    Thread.Sleep(delay);
                }
            }
        }
    }
}
