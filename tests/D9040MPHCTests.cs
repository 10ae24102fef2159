/*
 * Tests load the D9040MPHC driver the way the host does, through the one VFComponent type in its
 * assembly, and then run it against TestApp remote applications. Connect accepts an app only by
 * its identity string. Prompts the app raises are either answered by the driver itself or handed
 * on to the host's UserMessage handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RemoteTestApp;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Instruments;
using Xunit;

public class D9040MPHCTests
{
    [Fact]
    public void HostLoadsThePlugInAndEachCallCreatesANewNamedDriver()
    {
        // Single fails when the assembly holds no VFComponent type or more than one, so adding a
        // second component type breaks this test.
        Type creator = typeof(D9040MPHC).Assembly.GetTypes().Single(t => typeof(VFComponent).IsAssignableFrom(t));
        var component = (VFComponent)Activator.CreateInstance(creator);
        var driver = (D9040MPHC)component.CreateInstance();

        Assert.Equal(new[] { "MIPI M PHY D9040MPHC", "D9040MPHC", "Keysight Technologies" }, new[] { driver.Name, driver.Model, driver.Company });
        Assert.Equal(new[] { "2.40.0.0" }, driver.SupportedRevisions);
        Assert.NotSame(driver, component.CreateInstance());
    }

    [Fact]
    public void ConnectsOnlyToAnAppWhoseIdentityHoldsMPhy()
    {
        using (var app = new TestApp("D9040MPHC MIPI M-PHY Test App 2.40"))
        using (var other = new TestApp("MIPI D-PHY Test App"))
        {
            var driver = new D9040MPHC { RemoteAddress = app.Address };
            Assert.True(driver.Connect());
            // The app records the application the driver started, which is its identity without
            // the trailing version.
            Assert.Equal("D9040MPHC MIPI M-PHY Test App", app.StartedApplication);
            driver.Disconnect();

            driver.RemoteAddress = other.Address;
            Assert.False(driver.Connect());
        }
    }

    [Fact]
    public void CalibrationCompleteIsAnsweredOkAndOtherPromptsReachTheHost()
    {
        var reachedHost = new List<string>();
        var driver = new D9040MPHC();
        driver.UserMessage += (src, args) => reachedHost.Add(args.Message);
        using (var app = new TestApp("M-PHY"))
        {
            driver.RemoteAddress = app.Address;
            Assert.True(driver.Connect());

            // Only the first prompt is answered by the driver. The second reaches the host, whose
            // handler only records it and gives no answer, so it comes back as Cancel.
            Assert.Equal("OK", app.RaiseUserMessage("Lane 0: Calibration complete."));
            Assert.Equal("Cancel", app.RaiseUserMessage("calibration complete"));
            driver.Disconnect();
        }
        Assert.Equal(new[] { "calibration complete" }, reachedHost);
    }
}
