namespace WelleZa
{
    /// <summary>
    /// COM interface paired with TallalorTestSessionClass through CoClass, so that "new
    /// TallalorTestSession()" creates that class.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(TallalorTestSessionClass))]
    [System.Runtime.InteropServices.GuidAttribute("3F113179-4BEA-11D2-8AE1-0060B067A57C")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface TallalorTestSession : WelleZa.ITallalorTestSession
    {
    }
}
