/*
 * Draws the cabling for one test setup and writes the matching step-by-step instructions.
 * AddConnections chooses the C-port or D-port wiring from config.Port. Each path fetches the
 * groups it needs from config by SetupConstants keys, adds colored, smoothed connections to
 * m_DrawingObjects, and appends rich-text instruction lines to m_DescriptionBuilder. Waypoints are
 * computed from the points' FinalLocation values as they stand when AddConnections runs.
 */
using APhyConnectionDiagrams.CustomerDevices;
using APhyConnectionDiagrams.Instruments;
using APhyConnectionDiagrams.Setup;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Drawing;
using System.Drawing;
using System.Linq;

namespace APhyConnectionDiagrams.Groups
{
    internal class SetupGroup : Group
    {
        /// <summary>
        /// Supplies the port choice, the ShowScope flag and every group the wiring reads.
        /// </summary>
        private readonly SetupConfig config;

        internal SetupGroup(SetupConfig config)
        {
            this.config = config;
        }

        /// <summary>
        /// Adds the wiring for exactly one port. Any other Port value, such as an integer cast to
        /// Port, throws VFOutOfRangeException before any connection is added.
        /// </summary>
        public override void AddConnections()
        {
            switch (config.Port)
            {
                case Port.CPort:
                    AddCPortConnections();
                    break;
                case Port.DPort:
                    AddDPortConnections();
                    break;
                default:
                    throw new VFOutOfRangeException("Unknown Port value");
            }
        }


        /// <summary>
        /// Each GetGroup key must resolve to a group of the requested type. The scope group is
        /// fetched only when ShowScope is true.
        /// </summary>
        private void AddCPortConnections()
        {
            GeneratorGroup generator = config.GetGroup<GeneratorGroup>(SetupConstants.Generator);
            JigGroup jig1 = config.GetGroup<JigGroup>(SetupConstants.Jig1);
            DutGroup dut = config.GetGroup<DutGroup>(SetupConstants.Dut);
            LinkPartnerGroup linkPartner = config.GetGroup<LinkPartnerGroup>(SetupConstants.LinkPartner);
            AdapterGroup adapter1 = config.GetGroup<AdapterGroup>(SetupConstants.Adapter1);
            AdapterGroup adapter2 = config.GetGroup<AdapterGroup>(SetupConstants.Adapter2);

            if (config.ShowScope)
            {
                ScopeGroup scope = config.GetGroup<ScopeGroup>(SetupConstants.Scope);

                // Sends the generator's negative D1 output to the scope's first terminal. One
                // waypoint at the generator's X and the terminal's Y gives the line a single
                // corner.
                VFConnection PulseToScope = m_DrawingObjects.AddConnection(generator.Data1Outputs.Negative, scope.Terminals[0].Positive);
                PointF next = generator.Data1Outputs.Negative.FinalLocation;
                PulseToScope.AddPointAt(next.X, scope.Terminals[0].Positive.FinalLocation.Y, 0b0010);

                PulseToScope.LineColor = Color.SlateBlue;
                PulseToScope.Smooth = true;
                PulseToScope.LineWidth = 4;
            }

            VFConnection PulseToJig1 = m_DrawingObjects.AddConnection(generator.Data1Outputs.Positive, jig1.Noise.Positive);
            PointF mid = generator.Data1Outputs.Positive.FinalLocation;
            // Two waypoints, both at 0.9 of the jig noise point's Y, sit first at the generator
            // output's X and then at the jig point's X, so the middle stretch stays level. With a
            // jig Y of 400, both waypoints sit at Y 360.
            PulseToJig1.AddPointAt(mid.X, jig1.Noise.Positive.FinalLocation.Y * 0.9f, 0b0010);
            PointF f = jig1.Noise.Positive.FinalLocation;
            PulseToJig1.AddPointAt(f.X, jig1.Noise.Positive.FinalLocation.Y * 0.9f, 0b0010);
            PulseToJig1.LineColor = Color.SlateBlue;
            PulseToJig1.Smooth = true;
            PulseToJig1.LineWidth = 4;

            // Runs from adapter 2's input to the link partner's Tx+. The waypoint is 20 units left
            // of the adapter input, so X 800 gives 780, at 0.9 of the Tx+ Y.
            VFConnection JigToLinkPartner = m_DrawingObjects.AddConnection(adapter2.In.Positive, linkPartner.Tx.Positive);
            PointF f2 = adapter2.In.Positive.FinalLocation;
            JigToLinkPartner.AddPointAt(f2.X - 20, linkPartner.Tx.Positive.FinalLocation.Y * 0.9f, 0b0010);
            JigToLinkPartner.LineColor = Color.Teal;
            JigToLinkPartner.Smooth = true;
            JigToLinkPartner.LineWidth = 4;

            // Runs from adapter 1's output to the DUT's Rx+. The waypoint is 500 units right of
            // the adapter output, so X 300 gives 800, at 0.9 of the Rx+ Y.
            VFConnection JigToDut = m_DrawingObjects.AddConnection(adapter1.Out.Positive, dut.Rx.Positive);
            PointF f3 = adapter1.Out.Positive.FinalLocation;
            JigToDut.AddPointAt(f3.X + 500, dut.Rx.Positive.FinalLocation.Y * 0.9f, 0b0010);
            JigToDut.LineColor = Color.Teal;
            JigToDut.Smooth = true;
            JigToDut.LineWidth = 4;


            // The instruction lines use rich-text escapes and {\b ...} bold groups, and they are
            // appended in this order.
            string GenToJig = "\\'95 Connect {\\b D1+}  from the generator to the jig {\\b Noise} ";
            m_DescriptionBuilder.AppendLineNeutral(GenToJig);
            string jigToAdapt1 = "\\'95 Connect the adapter {\\b 1} output to the jig {\\b Output}";
            m_DescriptionBuilder.AppendLineNeutral(jigToAdapt1);
            string jigToAdapt2 = "\\'95 Connect the adapter {\\b 2} output to the jig {\\b Data}";
            m_DescriptionBuilder.AppendLineNeutral(jigToAdapt2);
            string Adapt1ToDut = "\\'95 Connect the adapter {\\b 1} output  to the DUT {\\b Rx+ } ";
            m_DescriptionBuilder.AppendLineNeutral(Adapt1ToDut);
            string Adapt2ToLinkp = "\\'95 Connect the adapter {\\b 2} input  to the Link partner {\\b Tx+}";
            m_DescriptionBuilder.AppendLineNeutral(Adapt2ToLinkp);
        }

        /// <summary>
        /// Wires both jigs, both mini fixtures, the generator, the DUT and the link partner. No
        /// scope is drawn on this path even when ShowScope is true.
        /// </summary>
        private void AddDPortConnections() {
            GeneratorGroup generator = config.GetGroup<GeneratorGroup>(SetupConstants.Generator);
            JigGroup jig1 = config.GetGroup<JigGroup>(SetupConstants.Jig1);
            DutGroup dut = config.GetGroup<DutGroup>(SetupConstants.Dut);
            LinkPartnerGroup linkPartner = config.GetGroup<LinkPartnerGroup>(SetupConstants.LinkPartner);
            JigGroup jig2 = config.GetGroup<JigGroup>(SetupConstants.Jig2);
            MiniFixtureGroup miniF1 = config.GetGroup<MiniFixtureGroup>(SetupConstants.MiniFixture1);
            MiniFixtureGroup miniF2 = config.GetGroup<MiniFixtureGroup>(SetupConstants.MiniFixture2);


            VFConnection PulseToJig1 = m_DrawingObjects.AddConnection(generator.Data1Outputs.Positive, jig1.Noise.Positive);
            PointF mid = generator.Data1Outputs.Negative.FinalLocation;
            // The waypoint takes its X from the negative D1 output and its Y from the jig noise
            // point itself, so the last leg is level with the target.
            PulseToJig1.AddPointAt(mid.X, jig1.Noise.Positive.FinalLocation.Y , 0b0010);
            PulseToJig1.LineColor = Color.SlateBlue;
            PulseToJig1.Smooth = true;
            PulseToJig1.LineWidth = 4;

            // These variable names and the text steps below number the mini fixtures the other
            // way round from the groups: mini fixture 1 is miniF2, mini fixture 2 is miniF1.
            VFConnection miniF1ToJig1 = m_DrawingObjects.AddConnection(miniF2.SMA_P.Positive, jig1.Data.Positive);
            miniF1ToJig1.LineColor = Color.SlateBlue;
            miniF1ToJig1.Smooth = true;
            miniF1ToJig1.LineWidth = 4;

            // The four SMA-to-jig connections get no waypoints, only the shared color, smoothing
            // and width.
            VFConnection miniF1ToJig2 = m_DrawingObjects.AddConnection(miniF2.SMA_N.Positive, jig2.Data.Positive);
            miniF1ToJig2.LineColor = Color.SlateBlue;
            miniF1ToJig2.Smooth = true;
            miniF1ToJig2.LineWidth = 4;

            // Runs from mini fixture 1's eNet to the link partner's Tx+, turning at the eNet X and
            // 0.9 of the Tx+ Y. A Tx+ Y of 250 puts the waypoint at Y 225.
            VFConnection jigToLinkP = m_DrawingObjects.AddConnection(miniF2.eNet.Positive, linkPartner.Tx.Positive);
            PointF mid2 = miniF2.eNet.Positive.FinalLocation;
            jigToLinkP.AddPointAt(mid2.X, linkPartner.Tx.Positive.FinalLocation.Y * 0.9f, 0b0010);
            jigToLinkP.LineColor = Color.Teal;
            jigToLinkP.Smooth = true;
            jigToLinkP.LineWidth = 4;

            VFConnection jigToDut = m_DrawingObjects.AddConnection(miniF1.eNet.Positive, dut.Rx.Positive);
            PointF f3 = miniF1.eNet.Positive.FinalLocation;
            // The waypoint is 450 units right of mini fixture 2's eNet point, so X 200 gives 650,
            // at 0.9 of the Rx+ Y.
            jigToDut.AddPointAt(f3.X + 450, dut.Rx.Positive.FinalLocation.Y * 0.9f, 0b0010);
            jigToDut.LineColor = Color.Teal;
            jigToDut.Smooth = true;
            jigToDut.LineWidth = 4;

            VFConnection miniF2ToJig1 = m_DrawingObjects.AddConnection(miniF1.SMA_P.Positive, jig1.Out.Positive);
            miniF2ToJig1.LineColor = Color.SlateBlue;
            miniF2ToJig1.Smooth = true;
            miniF2ToJig1.LineWidth = 4;

            VFConnection miniF2ToJig2 = m_DrawingObjects.AddConnection(miniF1.SMA_N.Positive, jig2.Out.Positive);
            miniF2ToJig2.LineColor = Color.SlateBlue;
            miniF2ToJig2.Smooth = true;
            miniF2ToJig2.LineWidth = 4;

            // Runs from generator D1- to jig 2's noise input, with one waypoint at the D1- X and
            // 0.9 of the jig point's Y.
            VFConnection PulseToJig2 = m_DrawingObjects.AddConnection(generator.Data1Outputs.Negative, jig2.Noise.Positive);
            PointF mid1 = generator.Data1Outputs.Negative.FinalLocation;
            PulseToJig2.AddPointAt(mid1.X, jig2.Noise.Positive.FinalLocation.Y * 0.9f, 0b0010);
            PulseToJig2.LineColor = Color.SlateBlue;
            PulseToJig2.Smooth = true;
            // This is the only dashed connection in the file, which sets the D1- route apart from
            // the D1+ route.
            PulseToJig2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            PulseToJig2.LineWidth = 4;


            // Eight instruction lines follow in a fixed order. Their mini fixture numbers match
            // the note above the SMA connections.
            string GenToJig1 = "\\'95 Connect {\\b D1+}  from the generator to the jig 1 {\\b Noise} ";
            m_DescriptionBuilder.AppendLineNeutral(GenToJig1);
            string GenToJig2 = "\\'95 Connect {\\b D1-}  from the generator to the jig 2 {\\b Noise} ";
            m_DescriptionBuilder.AppendLineNeutral(GenToJig2);
            string miniF1ToJig1Text = "\\'95 Connect from the mini fixture 1 {\\b SMA P} to the jig 1 {\\b Data}";
            m_DescriptionBuilder.AppendLineNeutral(miniF1ToJig1Text);
            string miniF1ToJig2Text = "\\'95 Connect from the mini fixture 1 {\\b SMA N}  to the jig 2 {\\b Data}";
            m_DescriptionBuilder.AppendLineNeutral(miniF1ToJig2Text);
            string miniF2ToJig1Text = "\\'95 Connect from the mini fixture 2 {\\b SMA P} to the jig 1 {\\b Output}";
            m_DescriptionBuilder.AppendLineNeutral(miniF2ToJig1Text);
            string miniF2ToJig2Text = "\\'95 Connect from the mini fixture 2 {\\b SMA N} to the jig 2 {\\b Output}";
            m_DescriptionBuilder.AppendLineNeutral(miniF2ToJig2Text);
            string jigToLinkPText = "\\'95 Connect from the mini fixture 1 {\\b eNet} to the link partner {\\b Tx+}";
            m_DescriptionBuilder.AppendLineNeutral(jigToLinkPText);
            string jigToDutText = "\\'95 Connect from the mini fixture 2 {\\b eNet} to the dut {\\b Rx+}";
            m_DescriptionBuilder.AppendLineNeutral(jigToDutText);
        }
    }
}
