/*
 * Holder of extra controls kept in a VFRow; Add takes an element and a relative size that defaults
 * to 100.
 */
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Interfaces;
using TelbeRen.DormeDor.Base.VFGroupContainer;

namespace TelbeRen.FrameGeneratorWpfBase.General
{
    public interface IAdditionalBottomControls
    {
        VFRow ControlsList { get; set; }
        void Add(IVFValueElement visualElement, double relativeSize = 100);
    }
}
