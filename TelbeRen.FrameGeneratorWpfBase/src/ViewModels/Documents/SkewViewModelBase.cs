/*
 * Abstract tab document named "Skew" with twelve VF-typed values, one for each of four channels on
 * each of three modules, assigned by derived classes. Unlike the other documents here, its
 * constructor subscribes to events: a completed disconnect calls HideLocalApply, and a
 * properties-update trigger calls InitializeGUI.
 */
using TelbeRen.FrameGeneratorWpfBase.General;
using TelbeRen.FrameGeneratorWpfBase.Events;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Interfaces;
using TelbeRen.DormeDor.Instruments;
using TelbeRen.WpfUtilities.Events;
using Prism.Events;
using System;
using System.Collections.ObjectModel;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels.Documents
{
	public abstract class SkewViewModelBase : TabDocumentViewModelBase
	{
		#region Properties
		public VFValue AwgMod1Channel1 { get; set; }
		public VFValue AwgMod1Channel2 { get; set; }
		public VFValue AwgMod1Channel3 { get; set; }
		public VFValue AwgMod1Channel4 { get; set; }

		public VFValue AwgMod2Channel1 { get; set; }
		public VFValue AwgMod2Channel2 { get; set; }
		public VFValue AwgMod2Channel3 { get; set; }
		public VFValue AwgMod2Channel4 { get; set; }

		public VFValue AwgMod3Channel1 { get; set; }
		public VFValue AwgMod3Channel2 { get; set; }
		public VFValue AwgMod3Channel3 { get; set; }
		public VFValue AwgMod3Channel4 { get; set; }
		#endregion
		#region Constructor
		public SkewViewModelBase(IEventAggregator ea) : base(ea)
		{
			Name = "Skew";
			// The AWG connection view model publishes this event only after Disconnect reports
			// success, so HideLocalApply runs only after a successful disconnect.
			ea.GetEvent<DisconnectCompletedEvent>().Subscribe(this.HideLocalApply);
			ea.GetEvent<TriggerPropertiesUpdateEvent>().Subscribe(this.InitializeGUI);

			CanApplyLocally = false;
			CanResetLocally = true;
			
			ValueElements = new ObservableCollection<IVFValueElement>();
		}
		#endregion
	}
}
