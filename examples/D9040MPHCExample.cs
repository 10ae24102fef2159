/*
 * Loads the driver plug-in through PluginHost, prints its identity and points it at a TestApp that
 * answers the chosen identity. When Connect succeeds, it sends each prompt through the app and
 * prints the reply, while the driver's messages to the host go to the console.
 */
using System;
using System.IO;
using RemoteTestApp;
using TelbeRen.DormeDor.Base;

namespace Examples
{
    /// <summary>
    /// 002: loads the D9040MPHC plug-in as the host does, connects the driver to the stand-in test
    /// app, lets the app raise each prompt and prints the answer and what reached the host.
    /// </summary>
    static class D9040MPHCExample
    {
        public static int Run(string[] args)
        {
            // Prompts start after --identity and its value: with [--identity, X, p] first is 2,
            // but --identity on its own stays a prompt because first remains 0.
            int first = args.Length > 1 && args[0] == "--identity" ? 2 : 0;
            if (args.Length <= first)
            {
                Console.Error.WriteLine("d9040mphc [--identity <app identity answer>] <prompt> [prompt ...]");
                return 2;
            }
            string identity = first == 2 ? args[1] : "D9040MPHC MIPI M-PHY Test App";
            var driver = (VFDvdFramework)PluginHost.CreateInstance(
                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TelbeRen.DormeDor.Instruments.D9040MPHC.dll"));
            Console.WriteLine(driver.Name + " | " + driver.Model + " | " + driver.Company + " | app revision " + string.Join(", ", driver.SupportedRevisions));
            // Subscribed before Connect, so messages raised while connecting are printed too.
            driver.UserMessage += (src, message) => Console.WriteLine("host: " + message.Message);
            using (var app = new TestApp(identity))
            {
                driver.RemoteAddress = app.Address;
                if (!driver.Connect())
                {
                    // Returning here still disposes the app through the using block.
                    Console.WriteLine("refused: the app answers \"" + identity + "\"");
                    return 1;
                }
                Console.WriteLine("started \"" + app.StartedApplication + "\", it answers \"" + identity + "\"");
                for (int i = first; i < args.Length; i++)
                {
                    Console.WriteLine("\"" + args[i] + "\" -> " + app.RaiseUserMessage(args[i]));
                }
                driver.Disconnect();
            }
            return 0;
        }
    }
}
