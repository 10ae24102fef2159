/*
 * Payload that save-layout subscribers fill with the serialized XML layout.
 */
namespace TelbeRen.FrameGeneratorWpfBase.Avalon.Events
{
    internal class SaveLayoutEventArgs
    {
        public string XmlLayout { get; set; }
    }
}
