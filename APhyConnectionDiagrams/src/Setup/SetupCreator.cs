/*
 * Builds the complete connection diagram. The generator, first jig, DUT and link partner groups
 * are built on every call; CPort adds two adapters and an optional scope, and DPort adds a second
 * jig and two mini fixtures. Each group is constructed, placed and connected in that order, then
 * registered in the config by name and its drawing objects collected. Finally the combined list is
 * scaled and wrapped in a VFConnectionSetup together with a text description.
 */
using System.Drawing;
using APhyConnectionDiagrams.Groups;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Drawing;

namespace APhyConnectionDiagrams.Setup
{
    public class SetupCreator
    {
        /// <summary>
        /// Bold 12-point Calibri, created once per process as a static field.
        /// </summary>
        public static readonly Font SmallFont = new Font(new Font("Calibri", 12f), FontStyle.Bold);

        public string RootFolder { get; }

        public SetupCreator(string rootFolder)
        {
            RootFolder = rootFolder;
        }

        /// <summary>
        /// Uses a fresh config: Port is left at its enum default value and ShowScope is true.
        /// </summary>
        public VFConnectionSetup CreateConnectionSetup()
        {
            return CreateConnectionSetup(new SetupConfig());
        }

        public VFConnectionSetup CreateConnectionSetup(SetupConfig config)
        {
            var objectList = new VFDrawingObjectList();

            var generatorGroup = new GeneratorGroup(RootFolder);
            generatorGroup.PlaceElements();
            generatorGroup.AddConnections();

            // The CPort groups go into objectList here, before any shared group, so in the final
            // list their objects come first.
            if (config.Port == Port.CPort)
            {
                AddCPortDrawingObjects(config, objectList);
            }

            // Jig 1 goes at y 400 for CPort and y 200 otherwise; in DPort the second jig takes y
            // 400 at the same x. After the 30-unit offset, a CPort jig 1 is drawn at (395, 370).
            var jig1Group = new JigGroup(RootFolder, x: 425, y: config.Port == Port.CPort ? 400 : 200);
            jig1Group.PlaceElements();
            jig1Group.AddConnections();

            // If Port is neither CPort nor DPort, neither branch runs and only the shared groups
            // appear.
            if (config.Port == Port.DPort)
            {
                AddDPortDrawingObjects(config, objectList);
            }

            var dutGroup = new DutGroup(RootFolder);
            dutGroup.PlaceElements();
            dutGroup.AddConnections();

            var linkPartnerGroup = new LinkPartnerGroup(RootFolder);
            linkPartnerGroup.PlaceElements();
            linkPartnerGroup.AddConnections();

            // The port-specific groups were registered inside the helpers, and this registers the
            // four shared ones. Because names cannot repeat, a given config can be passed to this
            // method only once; a second call throws ArgumentException.
            config.AddGroup(SetupConstants.Jig1, jig1Group)
                .AddGroup(SetupConstants.LinkPartner, linkPartnerGroup)
                .AddGroup(SetupConstants.Generator, generatorGroup)
                .AddGroup(SetupConstants.Dut, dutGroup);

            // SetupGroup receives the config only after every group for this port has been
            // registered in it.
            var setupGroup = new SetupGroup(config);
            setupGroup.AddConnections();

            // The description starts with the generator's connection instructions and is then
            // passed to SetupGroup.AddDescription before it is turned into text.
            var description = new DescriptionBuilder();
            description.Append(generatorGroup.ConnectionInstructions);
            setupGroup.AddDescription(description);

            // The shared groups' objects are appended after any port-specific objects added
            // earlier, and the SetupGroup's objects come last.
            objectList.AddObjects(generatorGroup.DrawingObjects);
            objectList.AddObjects(jig1Group.DrawingObjects);
            objectList.AddObjects(dutGroup.DrawingObjects);
            objectList.AddObjects(linkPartnerGroup.DrawingObjects);
            objectList.AddObjects(setupGroup.DrawingObjects);

            // Applied once to the combined list, after every group has been placed in unscaled
            // coordinates.
            objectList.Scale(0.7f);

            var connectionSetup = new VFConnectionSetup();
            connectionSetup.SetObjects(objectList.DrawingObjects);
            connectionSetup.Description = description.ToString();

            return connectionSetup;
        }

        /// <summary>
        /// Adapter 1 goes at x 540 with flip false, which rotates and mirrors it, and adapter 2
        /// goes at x 325 with flip true, which leaves it untransformed.
        /// </summary>
        private void AddCPortDrawingObjects(SetupConfig config, VFDrawingObjectList objectList)
        {
            var adapter1Group = new AdapterGroup(RootFolder, x: 540, flip: false);
            adapter1Group.PlaceElements();
            adapter1Group.AddConnections();
            config.AddGroup(SetupConstants.Adapter1, adapter1Group);
            objectList.AddObjects(adapter1Group.DrawingObjects);

            var adapter2Group = new AdapterGroup(RootFolder, x: 325, flip: true);
            adapter2Group.PlaceElements();
            adapter2Group.AddConnections();
            config.AddGroup(SetupConstants.Adapter2, adapter2Group);
            objectList.AddObjects(adapter2Group.DrawingObjects);

            // When ShowScope is false, the scope is neither drawn nor registered, so GetGroup with
            // SetupConstants.Scope would throw KeyNotFoundException.
            if (config.ShowScope)
            {
                var scopeGroup = new ScopeGroup(RootFolder);
                scopeGroup.PlaceElements();
                scopeGroup.AddConnections();
                objectList.AddObjects(scopeGroup.DrawingObjects);
                config.AddGroup(SetupConstants.Scope, scopeGroup);
            }
        }

        /// <summary>
        /// Jig 2 goes at (425, 400), mini fixture 1 at x 720 in the default orientation, and mini
        /// fixture 2 at x 100 flipped. ShowScope has no effect on this path.
        /// </summary>
        private void AddDPortDrawingObjects(SetupConfig config, VFDrawingObjectList objectList)
        {
            var jig2Group = new JigGroup(RootFolder, x: 425, y: 400);
            jig2Group.PlaceElements();
            jig2Group.AddConnections();
            objectList.AddObjects(jig2Group.DrawingObjects);
            config.AddGroup(SetupConstants.Jig2, jig2Group);

            var minifixture1Group = new MiniFixtureGroup(RootFolder, x: 720, flip: false);
            minifixture1Group.PlaceElements();
            minifixture1Group.AddConnections();
            objectList.AddObjects(minifixture1Group.DrawingObjects);
            config.AddGroup(SetupConstants.MiniFixture1, minifixture1Group);

            var minifixture2Group = new MiniFixtureGroup(RootFolder, x: 100, flip: true);
            minifixture2Group.PlaceElements();
            minifixture2Group.AddConnections();
            objectList.AddObjects(minifixture2Group.DrawingObjects);
            config.AddGroup(SetupConstants.MiniFixture2, minifixture2Group);
        }
    }
}
