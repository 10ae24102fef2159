/*
 * Names the two adapter kinds, AE6962A and MiniFixture, as choices.
 */
namespace APhyConnectionDiagrams.Setup
{
    public enum Adapter
    {
        AE6962A,
        MiniFixture

    }
}
