namespace WelleZa
{
    /// <summary>
    /// COM interface paired with its coclass, so that "new TallalorTestController()" creates a
    /// TallalorTestControllerClass instance. The interface type value 2 marks it as a dispatch-only
    /// interface.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(TallalorTestControllerClass))]
    [System.Runtime.InteropServices.GuidAttribute("953033AB-6772-11D2-8031-0060B067166F")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface TallalorTestController : ITallalorTestController
    {
    }
}
