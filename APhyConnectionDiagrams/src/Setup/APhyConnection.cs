/*
 * Implements IVFConnectionProvider by parsing a connection string into a SetupConfig and handing
 * it to one SetupCreator built from the instrument folder.
 */
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Sequence;

namespace APhyConnectionDiagrams.Setup
{
    public class APhyConnection : IVFConnectionProvider
    {
        private readonly SetupCreator m_SetupCreator;

        public APhyConnection(string instrumentFilesFolder)
        {
            m_SetupCreator = new SetupCreator(instrumentFilesFolder);
        }

        public VFConnectionSetup CreateConnectionSetup(string connection)
        {
            // If the string does not deserialize, this throws a SerializationException.
            var config = SetupConfig.FromString(connection);

            return m_SetupCreator.CreateConnectionSetup(config);
        }
    }
}
