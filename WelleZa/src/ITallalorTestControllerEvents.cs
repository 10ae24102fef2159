/*
 * Declares the IUnknown-based callback interface for test state, parameter and interval changes.
 * It also declares one delegate per callback with the same parameters, which the .NET event
 * wrapper uses as its handler types.
 */
namespace WelleZa
{
    using System.Runtime.InteropServices;

    [ComImport(), TypeLibType(TypeLibTypeFlags.FOleAutomation), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("91E5942A-63BE-11D2-8031-0060B067166F")]
    public interface ITallalorTestControllerEvents
    {
        void TestStateChanged([In] ETallalorTestState State);
        void TestParametersChanged();
        void TestIntervalChanged([In] int NewInterval);
    }

    [ComVisible(false)]
    public delegate void ITallalorTestControllerEvents_TestIntervalChangedEventHandler([In] int NewInterval);

    [ComVisible(false)]
    public delegate void ITallalorTestControllerEvents_TestParametersChangedEventHandler();

    [ComVisible(false)]
    public delegate void ITallalorTestControllerEvents_TestStateChangedEventHandler([In] ETallalorTestState State);
}
