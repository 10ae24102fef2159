namespace WelleZa
{
    /// <summary>
    /// COM interface paired with its coclass, so that "new TallalorTestController()" creates a
    /// TallalorTestControllerClass instance.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(TallalorTestControllerClass))]
    [System.Runtime.InteropServices.GuidAttribute("953033AB-6772-11D2-8031-0060B067166F")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface TallalorTestController : ITallalorTestController
    {
    }
}
