/*
 * Base view model for a reset command and a bool that controls whether it is shown. The command
 * runs the virtual ResetDutAction, which does nothing here, so derived classes supply the actual
 * reset.
 */
using TelbeRen.DormeDor.Logging;
using Prism.Commands;
using Prism.Mvvm;

namespace TelbeRen.FrameGeneratorWpfBase.General
{
	public class DutInteractionControlBase : BindableBase, IDutInteraction
	{
		#region Constructors
		public DutInteractionControlBase()
		{
			ResetDUTCommand = new DelegateCommand(ResetDutAction);
		}
		#endregion

		#region Properties
		private bool m_ResetDUTVisible;
		public DelegateCommand ResetDUTCommand { get; }
		public bool ResetDUTVisible
		{
			get { return m_ResetDUTVisible; }
			set { SetProperty(ref m_ResetDUTVisible, value, nameof(ResetDUTVisible)); }
		}
		#endregion

		#region Methods
		protected virtual void ResetDutAction()
		{
			
		}
		#endregion
	}
}
