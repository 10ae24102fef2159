/*
 * Abstract tab document named "Interference" exposing an enable flag, lane, line and mode choices,
 * and amplitude and frequency values for derived classes to assign. Local reset is allowed, but
 * local apply is not.
 */
using TelbeRen.FrameGeneratorWpfBase.General;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Interfaces;
using TelbeRen.DormeDor.Instruments;
using Prism.Events;
using System.Collections.ObjectModel;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels.Documents
{
	public abstract class SignalInterferenceViewModelBase : TabDocumentViewModelBase
	{
		/// <summary>
		/// The body is empty, so applying properties does nothing unless a derived class overrides
		/// this method again.
		/// </summary>
		public override void ApplyProperties()
		{
		}

		#region Properties
		public VFBoolean IsSIEnabled { get; set; }
		public VFEnum<LaneTypeE> Lane { get; set; }

		public VFEnum<CPhyLineE> Line { get; set; }
		public VFEnum<MipiInterferenceModeE> Mode { get; set; }

		public VFValue Amplitude { get; set; }
		public VFValue Frequency { get; set; }
		#endregion

		public SignalInterferenceViewModelBase(IEventAggregator ea) : base(ea)
		{
			Name = "Interference";

			CanApplyLocally = false;
			CanResetLocally = true;

			ValueElements = new ObservableCollection<IVFValueElement>();
		}
	}
}
