/*
 * Bindable message strip holding text, a command collection and a CanContinue delegate. Each
 * setter raises a change notification only when the new value differs.
 */
using TelbeRen.DormeDor.Base.VFParameter;
using TelbeRen.DormeDor.Base.VFParameter.Interfaces;
using Prism.Mvvm;
using System;
using System.Collections.ObjectModel;

namespace TelbeRen.FrameGeneratorWpfBase.General.MessageBox
{
	public class CustomMessageStrip : BindableBase, IMessageStrip
	{
		#region Fields
		private ObservableCollection<IVFCommand> m_VFCommands = new ObservableCollection<IVFCommand>();
		/// <summary>
		/// May stay null; nothing here invokes it, so any caller reading CanContinue must handle a
		/// missing delegate.
		/// </summary>
		private Func<bool> m_CanContinue;
		private string m_Text;
		#endregion

		public Func<bool> CanContinue
		{
			get { return m_CanContinue; }
			set { SetProperty(ref m_CanContinue, value, nameof(CanContinue)); }
		}
		#region Properties
		public string Text
		{
			get { return m_Text; }
			set { SetProperty(ref m_Text, value, nameof(Text)); }
		}
		public ObservableCollection<IVFCommand> VFCommands
		{
			get { return m_VFCommands; }
			set { SetProperty(ref m_VFCommands, value, nameof(VFCommands)); }
		}
        #endregion
    }
}
