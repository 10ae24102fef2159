/*
 * Exposes a DUT reset command and whether its control is shown.
 */
using Prism.Commands;

namespace TelbeRen.FrameGeneratorWpfBase.General
{
    public interface IDutInteraction
    {
        DelegateCommand ResetDUTCommand { get; }
        bool ResetDUTVisible { get; set; }
    }
}
