/*
 * Wrapper for a COM test controller in which every method is extern with InternalCall, so the CLR
 * marshals the arguments and forwards each call to the COM object; no managed code runs. Test
 * duration, sampling interval and trickle time each get a setter, a getter and a limits query that
 * returns a minimum and maximum through two ref ints. Test mode has a setter and getter only, and
 * the remaining methods start, stop, wait on and read the state and times of a run. A failing
 * HRESULT from the server reaches the caller as an exception, not as a return value. Events come
 * through ITallalorTestControllerEvents, which ComSourceInterfaces names.
 */
namespace WelleZa
{
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("WelleZa.ITallalorTestControllerEvents\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("953033AC-6772-11D2-8031-0060B067166F")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    public partial class TallalorTestControllerClass : ITallalorTestController, TallalorTestController, WelleZa.ITallalorTestControllerEvents_Event
    {
        /// <summary>
        /// The enum crosses COM as its int value, so TALLALOR_TEST_CONTINUOUS arrives as 0 and
        /// TALLALOR_TEST_ONCE as 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743808)]
        public virtual extern void SetTestMode([System.Runtime.InteropServices.InAttribute()] ETallalorTestMode TestMode);

        /// <summary>
        /// The server's int is cast to ETallalorTestMode without a range check; a value other than
        /// 0 or 1 still casts and prints as a number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743809)]
        public virtual extern ETallalorTestMode GetTestMode();

        /// <summary>
        /// Takes whole seconds as a 32-bit int; GetTestDurationLimits reports the minimum and
        /// maximum the server gives.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743810)]
        public virtual extern void SetTestDuration([System.Runtime.InteropServices.InAttribute()] int Seconds);

        /// <summary>
        /// The value comes from the COM object on each call and is not cached in a managed field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743811)]
        public virtual extern int GetTestDuration();

        /// <summary>
        /// Both ref ints are in/out: C# requires them to be assigned before the call, and the
        /// minimum and maximum are read from them afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743812)]
        public virtual extern void GetTestDurationLimits([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.OutAttribute()] ref int pMinSeconds, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.OutAttribute()] ref int pMaxSeconds);

        /// <summary>
        /// Interval in whole seconds as an int; GetSamplingIntervalLimits gives the bounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743813)]
        public virtual extern void SetSamplingInterval([System.Runtime.InteropServices.InAttribute()] int Seconds);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743814)]
        public virtual extern int GetSamplingInterval();

        /// <summary>
        /// Same in/out contract as GetTestDurationLimits, with two ref ints filled with a minimum
        /// and a maximum.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743815)]
        public virtual extern void GetSamplingIntervalLimits([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.OutAttribute()] ref int pMinSeconds, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.OutAttribute()] ref int pMaxSeconds);

        /// <summary>
        /// Trickle time in whole seconds; GetTrickleTimeLimits gives the bounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743816)]
        public virtual extern void SetTrickleTime([System.Runtime.InteropServices.InAttribute()] int Seconds);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743817)]
        public virtual extern int GetTrickleTime();

        /// <summary>
        /// Fills pMinSeconds and pMaxSeconds like the other two limits methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743818)]
        public virtual extern void GetTrickleTimeLimits([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.OutAttribute()] ref int pMinSeconds, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.OutAttribute()] ref int pMaxSeconds);

        /// <summary>
        /// Returns void, so a failure comes back only as an exception raised from the server's
        /// HRESULT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743819)]
        public virtual extern void StartTest();

        /// <summary>
        /// Waiting for the run to end is a separate call, WaitUntilTestStops.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743820)]
        public virtual extern void StopTest();

        /// <summary>
        /// The calling thread blocks for as long as the COM call takes; on a UI thread that freezes
        /// the window until it returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743821)]
        public virtual extern void WaitUntilTestStops();

        /// <summary>
        /// The server's int is cast to ETallalorTestState: 0 stopped, 1 starting, 2 running, 3
        /// stopping.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743822)]
        public virtual extern ETallalorTestState GetTestState();

        /// <summary>
        /// Returned as a plain 32-bit int; nothing here converts it to a DateTime.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743823)]
        public virtual extern int GetStartTime();

        /// <summary>
        /// Also a plain int; no managed conversion to TimeSpan takes place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1610743824)]
        public virtual extern int GetElapsedTime();
    }
}
