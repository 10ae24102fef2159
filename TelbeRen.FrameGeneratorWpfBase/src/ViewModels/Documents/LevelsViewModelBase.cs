/*
 * Abstract tab document named "Levels" that exposes a lane selector and seven VF-typed values, all
 * assigned by derived classes. The constructor starts an empty value-element collection and allows
 * local reset but not local apply.
 */
using TelbeRen.FrameGeneratorWpfBase.General;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Interfaces;
using TelbeRen.DormeDor.Instruments;
using Prism.Events;
using System.Collections.ObjectModel;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels.Documents
{
	public abstract class LevelsViewModelBase : TabDocumentViewModelBase
	{
		/// <summary>
		/// Starts false, and only derived classes can read or set it.
		/// </summary>
		protected bool m_LaneChanged = false;
		#region Properties
		public VFEnum<LaneTypeE> Lane { get; set; }
		public VFValue Vohhs { get; set; }
		public VFValue Vcptx { get; set; }
		public VFValue Volhs { get; set; }
		public VFValue Voh { get; set; }
		public VFValue Vol { get; set; }
		public VFValue Valp { get; set; }
		public VFValue TxEq { get; set; }
		#endregion
		public LevelsViewModelBase(IEventAggregator ea) : base(ea)
		{
			Name = "Levels";
			ValueElements = new ObservableCollection<IVFValueElement>();
			CanApplyLocally = false;
			CanResetLocally = true;
		}
	}
}
