namespace WelleZa
{
    /// <summary>
    /// COM interface paired with TallalorTestSessionClass through CoClass, so that "new
    /// TallalorTestSession()" creates that class. Value 2 marks it as dispatch-only.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.CoClassAttribute(typeof(TallalorTestSessionClass))]
    [System.Runtime.InteropServices.GuidAttribute("3F113179-4BEA-11D2-8AE1-0060B067A57C")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface TallalorTestSession : WelleZa.ITallalorTestSession
    {
    }
}
