using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Interfaces;

namespace TelbeRen.FrameGeneratorWpfBase.General
{
    /// <summary>
    /// Extra controls kept in one row; relativeSize defaults to 100.
    /// </summary>
    public interface IAdditionalBottomControls
    {
        VFGroupContainer.VFRow ControlsList { get; set; }
        void Add(IVFValueElement visualElement, double relativeSize = 100);
    }
}
