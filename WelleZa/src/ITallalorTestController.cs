/*
 * Declares the dual, dispatchable COM interface that configures and runs a test. It has get/set
 * pairs for mode, duration, sampling interval and trickle time, and limit queries for the three
 * timed settings. It also has start, stop and wait calls and queries for state and times, all
 * passing ints or enums.
 */
namespace WelleZa
{
    using System.Runtime.InteropServices;

    [ComImport(), Guid("953033AD-6772-11D2-8031-0060B067166F"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
    public interface ITallalorTestController
    {
        /// <summary>
        /// Keep these members in order with their DispIds: the order sets each call's vtable slot,
        /// and the DispId sets its identity through dispatch.
        /// </summary>
        [DispId(1610743808)]
        void SetTestMode([In] ETallalorTestMode TestMode);
        [DispId(1610743809)]
        ETallalorTestMode GetTestMode();
        [DispId(1610743810)]
        void SetTestDuration([In] int Seconds);
        [DispId(1610743811)]
        int GetTestDuration();
        /// <summary>
        /// Both bounds are [In, Out] by ref, so the caller's values are marshalled in and the
        /// object's values are written back, giving the range as a pair in one call.
        /// </summary>
        [DispId(1610743812)]
        void GetTestDurationLimits([In, Out] ref int pMinSeconds, [In, Out] ref int pMaxSeconds);
        [DispId(1610743813)]
        void SetSamplingInterval([In] int Seconds);
        [DispId(1610743814)]
        int GetSamplingInterval();
        [DispId(1610743815)]
        void GetSamplingIntervalLimits([In, Out] ref int pMinSeconds, [In, Out] ref int pMaxSeconds);
        [DispId(1610743816)]
        void SetTrickleTime([In] int Seconds);
        [DispId(1610743817)]
        int GetTrickleTime();
        [DispId(1610743818)]
        void GetTrickleTimeLimits([In, Out] ref int pMinSeconds, [In, Out] ref int pMaxSeconds);
        [DispId(1610743819)]
        void StartTest();
        [DispId(1610743820)]
        void StopTest();
        [DispId(1610743821)]
        void WaitUntilTestStops();
        [DispId(1610743822)]
        ETallalorTestState GetTestState();
        [DispId(1610743823)]
        int GetStartTime();
        [DispId(1610743824)]
        int GetElapsedTime();
    }
}
