// Stand-in of the message arguments of the test app's remote interface: the text of a user message
// that the app raises, and the response that the app gets back.
using System;
using System.Windows.Forms;

namespace Keysight.DigitalTestApps.Framework.Remote
{
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }

        public DialogResult Response { get; set; }
    }
}
