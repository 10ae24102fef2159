/*
 * Contract for a debug tool view model placed in the docking layout: a group container and value
 * element with permissions and visibility that owns a settings list. Load, reset and apply each
 * come as Pre, main and Post steps. Apply takes a CancellationToken so a caller can stop it, and
 * flags tell whether local apply or reset is allowed and whether a local task is running.
 */
using TelbeRen.FrameGeneratorWpfBase.Avalon.Interfaces;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Interfaces;
using System.Threading;

#nullable enable

namespace TelbeRen.FrameGeneratorWpfBase
{
    public interface IDebugToolViewModel : IVFGroupContainer, IVFValueElement, IVFPermissions, ILayoutDataContext
    {
        #region local actions

        bool IsEnabled { get; set; }
        bool CanApplyLocally { get; set; }
        bool IsLocalTaskInProgress { get; set; }
        VFObjectList SettingsList { get; }


        #region Load
        VFObjectList GetAdditionalSettingsToSave();
        void PreLoad();
        void LoadSettings();
        void PostLoad();
        #endregion

        #region Reset

        bool CanResetLocally { get; set; }
        void PreReset();
        void Reset();
        void PostReset();

        #endregion

        #region Apply

        void PreApply();
        void Apply(CancellationToken cancellationToken);
        void PostApply();
        #endregion

        #endregion

        void InitializeGUI();
    }
}
