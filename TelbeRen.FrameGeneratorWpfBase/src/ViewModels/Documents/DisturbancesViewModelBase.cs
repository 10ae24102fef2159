/*
 * Abstract tab document named "Disturbances" holding VF-typed values, booleans and a file path as
 * public properties, which derived classes must assign because none are created here. The
 * constructor keeps the levels view model it is given, starts an empty value-element collection,
 * and allows local reset but not local apply.
 */
using TelbeRen.FrameGeneratorWpfBase.General;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Interfaces;
using TelbeRen.WpfUtilities.Events;
using Prism.Events;
using Prism.Logging;
using System.Collections.ObjectModel;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels.Documents
{
	public abstract class DisturbancesViewModelBase : TabDocumentViewModelBase
	{
		#region Properties
		/// <summary>
		/// Only stored here, so derived classes can read values from the levels document.
		/// </summary>
		protected LevelsViewModelBase _LevelsViewModel;

		public VFValue LpPulseWidth { get; set; }
		public VFValue HsDcd { get; set; }


		public VFValue ESpikeArea { get; set; }
		public VFValue ESpikeLogic1InputVoltage { get; set; }
		public VFValue ESpikeLogic0InputVoltage { get; set; }

		public VFBoolean UseInSystemCalibration { get; set; }

		public VFFilePath MultiSParamPath { get; set; }
		public VFBoolean UseDeembedding { get; set; }
		#endregion
		public DisturbancesViewModelBase(IEventAggregator ea, LevelsViewModelBase levelsViewModel) : base(ea)
		{
			Name = "Disturbances";

			this._LevelsViewModel = levelsViewModel;
			ValueElements = new ObservableCollection<IVFValueElement>();

			CanApplyLocally = false;
			CanResetLocally = true;
		}
	}
}
