using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Instruments;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels.Connections
{
	public partial class AwgConnectionViewModel
	{
		#region Controls
		/// <summary>
		/// Fills the dialog from the saved connection, shows the HiSLIP fields that the number of
		/// lanes and the AWG mode require and draws the matching connection diagram.
		/// </summary>
		private void InitializeAllControls()
		{
			// The license is checked before the saved settings are loaded, as in the other
			// connection setups.
			_ConnectionManager.CheckLicense();
			// Without the MultiCore feature only MIPI mode is offered, the mode that
			// LoadSettingFromConnectionConfig forces then.
			if (!VFFeatureManager.Instance.FeatureAvailable(VFFeatureE.MultiCore))
			{
				AwgModesList.SetVisibleEnumValues(new AwgChannelModeE[] { AwgChannelModeE.MIPI });
			}
			LoadSettingFromConnectionConfig();
			ToggleHislipControlGroupVisibility();
			UpdateConnectionDiagram();
		}

		/// <summary>
		/// A changed AWG mode changes the HiSLIP fields that are required and the diagram, in the
		/// same order as a changed number of lanes.
		/// </summary>
		void ExecuteAwgModesSelectionChangedCommand()
		{
			ToggleHislipControlGroupVisibility();
			UpdateConnectionDiagram();
		}
		#endregion // Controls
	}
}
