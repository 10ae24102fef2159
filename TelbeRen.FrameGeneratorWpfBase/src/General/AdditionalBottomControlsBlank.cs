/*
 * Default holder for bottom controls with one VFRow. Add forwards each element and its relative
 * size to that row, and replacing ControlsList raises a change notification for bindings.
 */
using TelbeRen.DormeDor.Base.Interfaces;
using TelbeRen.DormeDor.Base.VFGroupContainer;
using Prism.Mvvm;

namespace TelbeRen.FrameGeneratorWpfBase.General
{
	public class AdditionalBottomControlsBlank : BindableBase, IAdditionalBottomControls
	{
		#region Fields
		private VFRow controlsList = new VFRow();
		#endregion

		#region Properties
		public VFRow ControlsList
		{
			get { return controlsList; }
            set { SetProperty(ref controlsList , value , nameof(ControlsList)); }
		}
		#endregion

		#region Methods
		public void Add(IVFValueElement visualElement, double relativeSize = 100)
        {
			ControlsList.Add(visualElement, relativeSize);
		}
		#endregion
	}
}
