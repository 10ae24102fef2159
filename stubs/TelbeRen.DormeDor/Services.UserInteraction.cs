// Stand-in of the host framework's user interaction service (TelbeRen.DormeDor.Base.Services): the
// host shows a message box; this one writes the message to the standard error stream.
using System;
using TelbeRen.DormeDor.Base.UserInteraction;

namespace TelbeRen.DormeDor.Base
{
    public static partial class Services
    {
        public static partial class UserInteraction
        {
            public static void ShowMessage(string text, string caption, OptionsE options, IconE icon)
            {
                Console.Error.WriteLine(icon + " [" + caption + "] " + text + " (" + options + ")");
            }
        }
    }
}

namespace TelbeRen.DormeDor.Base.UserInteraction
{
    public enum OptionsE
    {
        Ok,
    }

    public enum IconE
    {
        Error,
    }
}
