/*
 * Data-context contract for docked content, adding a settable visibility flag to change
 * notification.
 */
using TelbeRen.DormeDor.Base.Interfaces;
using System.ComponentModel;

namespace TelbeRen.FrameGeneratorWpfBase.Avalon.Interfaces
{
    public interface ILayoutDataContext : INotifyPropertyChanged, IVFValueElement
    {
        bool IsVisible { get; set; }
    }
}
