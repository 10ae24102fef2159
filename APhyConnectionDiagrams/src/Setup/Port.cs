/*
 * Selects the wiring in SetupGroup.AddConnections, where only CPort and DPort are handled.
 */
namespace APhyConnectionDiagrams.Setup
{
    public enum Port
    {
        CPort,
        DPort
    }
}
