/*
 * Turns the command line into a setup config and lets APhyConnection build the connection setup
 * from the instrument files folder. It then prints each placed instrument and cable, followed by
 * the setup's description.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using APhyConnectionDiagrams;
using APhyConnectionDiagrams.Setup;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Drawing;

namespace Examples
{
    /// <summary>
    /// 001: the host's part: hands a setup config to APhyConnection and prints the placed
    /// instruments, the cables and the hookup steps it gets back.
    /// </summary>
    static class ConnectionDiagramExample
    {
        public static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("diagram <instrument-files folder> <config xml | CPort | DPort> [noscope]");
                return 2;
            }
            string config = args[1];
            // A port name such as CPort, in any case, builds a config whose ShowScope is off when
            // noscope appears among the arguments; anything else goes on unchanged as config XML.
            if (Enum.TryParse(args[1], true, out Port port))
            {
                config = new SetupConfig { Port = port, ShowScope = !args.Contains("noscope") }.ToString();
            }
            VFConnectionSetup setup = new APhyConnection(args[0]).CreateConnectionSetup(config);

            foreach (VFDrawingObject drawingObject in setup.DrawingObjects)
            {
                if (drawingObject is VFDrawingInstrument instrument)
                {
                    // Instruments that don't implement IDescribable are named by their type.
                    string name = (instrument as IDescribable)?.Description ?? instrument.GetType().Name;
                    Console.WriteLine("instrument " + name + " at " + Format(instrument.Location));
                }
                else if (drawingObject is VFConnection cable)
                {
                    Console.WriteLine("cable " + cable.From.Name + " -> " + cable.To.Name + ": "
                        + string.Join(" ", cable.Points.Select(Format)));
                }
            }
            Console.WriteLine(setup.Description);
            return 0;
        }

        private static string Format(PointF point)
        {
            // Uses invariant culture with at most two decimals, so (3.14159, 2) prints as (3.14,
            // 2).
            return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", point.X, point.Y);
        }
    }
}
