/*
 * Abstract tab document named "Jitter" with two groups of settings. Each group has an enable flag,
 * a lane choice and an amplitude, and the first group also has a frequency. The properties are
 * protected, so only derived classes can create, bind or read them. The constructor allows local
 * reset only and starts an empty value-element collection.
 */
using TelbeRen.FrameGeneratorWpfBase.General;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Interfaces;
using TelbeRen.DormeDor.Base.Parameters;
using TelbeRen.DormeDor.Instruments;
using Prism.Events;
using System.Collections.ObjectModel;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels.Documents
{
	public abstract class JitterViewModelBase : TabDocumentViewModelBase
	{
		#region Properties
		// Sub Frequency
		protected VFBoolean SJ_Enabled { get; set; }
		protected VFEnum<LaneTypeE> SJ_Lane { get; set; }
		protected VFValue SJ_Amplitude { get; set; }
		protected VFValue SJ_Frequency { get; set; }

		//  Burst
		protected VFBoolean BUJ_Enabled { get; set; }
		protected VFEnum<LaneTypeE> BUJ_Lane { get; set; }
		protected VFValue BUJ_Amplitude { get; set; }
		#endregion
		public JitterViewModelBase(IEventAggregator ea) : base(ea)
		{
			Name = "Jitter";

			CanApplyLocally = false;
			CanResetLocally = true;

			ValueElements = new ObservableCollection<IVFValueElement>();
		}
	}
}
