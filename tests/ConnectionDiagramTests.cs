using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using APhyConnectionDiagrams;
using APhyConnectionDiagrams.Channel;
using APhyConnectionDiagrams.Setup;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Drawing;
using Xunit;

/// <summary>
/// 001: setups built from the shipped .vfi files, as the host asks for them. Expected places are
/// (group position + .vfi point at the group's scale) x 0.7, the final scale of the drawing.
/// </summary>
public class ConnectionDiagramTests
{
    private static readonly string InstrumentFiles = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "InstrumentFiles");

    private static VFConnectionSetup Create(Port port, bool showScope)
    {
        string config = new SetupConfig { Port = port, ShowScope = showScope }.ToString();
        return new APhyConnection(InstrumentFiles).CreateConnectionSetup(config);
    }

    private static void AssertPoints(IEnumerable<PointF> actual, params float[] xy)
    {
        PointF[] points = actual.ToArray();
        Assert.Equal(xy.Length / 2, points.Length);
        for (int i = 0; i < points.Length; i++)
        {
            Assert.Equal(xy[2 * i], points[i].X, 3);
            Assert.Equal(xy[2 * i + 1], points[i].Y, 3);
        }
    }

    [Fact]
    public void CPortWithScopePlacesInstrumentsAndDrawsCables()
    {
        VFConnectionSetup setup = Create(Port.CPort, showScope: true);

        // Jig at (425 - 30, 400 - 30); scope at (600, 125), both at their file's width.
        Jig jig = setup.DrawingObjects.OfType<Jig>().Single();
        Assert.Equal(new PointF(276.5f, 259f), jig.Location);
        var scope = setup.DrawingObjects.OfType<VFDrawingInstrument>().Single(i => (i as IDescribable)?.Description == "Oscilloscope");
        Assert.Equal(420f, scope.Location.X, 3);
        Assert.Equal(87.5f, scope.Location.Y, 3);

        VFConnection[] cables = setup.DrawingObjects.OfType<VFConnection>().ToArray();
        Assert.Equal(4, cables.Length);
        // D1- (460, 100) down to the height of scope Channel 1 (600 + 60, 125 + 170), then across.
        AssertPoints(cables[0].Points, 322, 70, 322, 206.5f, 462, 206.5f);
        // D1+ (420, 100) to jig Noise (395 + 80, 370 + 10), bending at 0.9 of the Noise height.
        AssertPoints(cables[1].Points, 294, 70, 294, 239.4f, 332.5f, 239.4f, 332.5f, 266);
        // Adapter 1 Out (540 + 70, 493 + 20) to DUT Rx+ (772 + 30, 630 + 20) through (610 + 500, 0.9 x 650).
        AssertPoints(cables[3].Points, 427, 359.1f, 777, 409.5f, 561.4f, 455);
        Assert.Equal(Color.Teal, cables[3].LineColor);

        Assert.StartsWith("{\\rtf1", setup.Description);
        Assert.Contains("\\'95 Connect {\\b D1+}  from the generator to the jig {\\b Noise} \\par", setup.Description);
        Assert.Contains("Link partner {\\b Tx+}", setup.Description);
    }

    [Fact]
    public void CPortWithoutScopeLeavesScopeAndItsCableOut()
    {
        VFConnectionSetup setup = Create(Port.CPort, showScope: false);

        Assert.DoesNotContain(setup.DrawingObjects, o => (o as IDescribable)?.Description == "Oscilloscope");
        Assert.Equal(new[] { new PointF(378f, 345.1f), new PointF(227.5f, 345.1f) },
            setup.DrawingObjects.OfType<AE6962A>().Select(a => a.Location));
        VFConnection[] cables = setup.DrawingObjects.OfType<VFConnection>().ToArray();
        Assert.Equal(new[] { "DataCh1-Out", "In", "Out" }, cables.Select(c => c.From.Name));
        // Adapter 2 In (325 + 10, 513) to link partner Tx+ (26 + 170, 630 + 20), bending 20 left of adapter 2 In.
        AssertPoints(cables[1].Points, 234.5f, 359.1f, 220.5f, 409.5f, 137.2f, 455);
    }

    [Fact]
    public void DPortPlacesTwoJigsAndTurnedMiniFixtures()
    {
        VFConnectionSetup setup = Create(Port.DPort, showScope: true);

        Assert.Equal(new[] { new PointF(276.5f, 259f), new PointF(276.5f, 119f) },
            setup.DrawingObjects.OfType<Jig>().Select(j => j.Location));
        Assert.DoesNotContain(setup.DrawingObjects, o => o is AE6962A);
        VFConnection[] cables = setup.DrawingObjects.OfType<VFConnection>().ToArray();
        Assert.Equal(8, cables.Length);
        // Mini fixture 2 at (100, 350), turned over: SMA P (180, 20) lands at (20, 60); to jig 1 Data (395 + 20, 170 + 90).
        AssertPoints(cables[1].Points, 84, 287, 290.5f, 182);
        // Mini fixture 1 eNet (720 + 180, 350 + 40) to DUT Rx+ through (900 + 450, 0.9 x 650).
        AssertPoints(cables[4].Points, 630, 273, 945, 409.5f, 561.4f, 455);
        // D1- to jig 2 Noise, dashed.
        AssertPoints(cables[7].Points, 322, 70, 322, 239.4f, 332.5f, 266);
        Assert.Equal(DashStyle.Dash, cables[7].DashStyle);
        Assert.Contains("mini fixture 2 {\\b eNet} to the dut", setup.Description);
    }

    [Fact]
    public void BadConfigStringAndUnknownPortAreRefused()
    {
        Assert.Throws<SerializationException>(() => new APhyConnection(InstrumentFiles).CreateConnectionSetup("<SetupConfig><Port>EPort</Port></SetupConfig>"));
        Assert.Throws<VFOutOfRangeException>(() => new SetupCreator(InstrumentFiles).CreateConnectionSetup(new SetupConfig { Port = (Port)2 }));
    }
}
