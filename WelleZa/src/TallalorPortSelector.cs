namespace WelleZa
{
    /// <summary>
    /// Coclass interface of TallalorPortSelectorClass. Its IID is not in these files, so it is
    /// declared without ComImport and CoClass; it only joins the class to ITallalorPortSelector.
    /// </summary>
    public interface TallalorPortSelector : ITallalorPortSelector
    {
    }
}
