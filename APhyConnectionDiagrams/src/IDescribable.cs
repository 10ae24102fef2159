namespace APhyConnectionDiagrams
{
    /// <summary>
    /// A drawing element that names itself to the user.
    /// </summary>
    public interface IDescribable
    {
        string Description { get; }
    }
}
