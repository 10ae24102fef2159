/*
 * Abstract tab document named "ISI" exposing an enable flag and five file-path settings, which
 * derived classes must assign because none are created here. The constructor allows local reset
 * but not local apply, and starts an empty value-element collection.
 */
using TelbeRen.FrameGeneratorWpfBase.General;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Interfaces;
using Prism.Events;
using System.Collections.ObjectModel;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels.Documents
{
	public abstract class IsiViewModelBase : TabDocumentViewModelBase
	{
		#region Properties
		public VFBoolean IsiEnabled { get; set; }
		public VFFilePath Isi6Port { get; set; }
		public VFFilePath IsiLineA { get; set; }
		public VFFilePath IsiLineB { get; set; }
		public VFFilePath IsiLineC { get; set; }
		public VFFilePath EmbeddedPackage { get; set; }
		#endregion
		public IsiViewModelBase(IEventAggregator ea) : base(ea)
		{
			Name = "ISI";

			CanApplyLocally = false;
			CanResetLocally = true;

			ValueElements = new ObservableCollection<IVFValueElement>();
		}
	}
}
