/*
 * Abstract tab document named "Protocol" that exposes timing values, validated symbol strings and
 * integer multipliers for derived classes to assign. It also supplies a shared pattern rule and
 * its error text, so that the validated strings can reject bad symbol input. The constructor
 * allows local reset only and starts an empty value-element collection.
 */
using TelbeRen.FrameGeneratorWpfBase.General;
using TelbeRen.DormeDor.Base;
using TelbeRen.DormeDor.Base.Interfaces;
using Prism.Events;
using System.Collections.ObjectModel;

namespace TelbeRen.FrameGeneratorWpfBase.ViewModels.Documents
{
	public abstract class ProtocolViewModelBase : TabDocumentViewModelBase
	{
		#region Bit Pattern to Symbol Conversion
		/// <summary>
		/// Accepts zero or more groups of exactly seven symbols from 0 to 4. For example, "0123401"
		/// passes, while "012340" (six symbols) and "0123405" (contains a 5) fail. The empty string
		/// also matches.
		/// </summary>
		protected const string inputPatternRegEx = "^([0-4]{7})*$";
		protected const string patternErrorText = 
			"Incorrect input: \r\n" +
			" - The pattern needs to be written in Symbols(e.g. 0, 1, 2, 3 and 4)\r\n" +
			" - The Length must be a multiple of 7";
		#endregion // Bit Pattern to Symbol Conversion

		#region Properties
		public VFValue T_HsPrepare { get; set; }
		public VFValue T_HsExit { get; set; }

		public VFValidatedString T_HsPreBegin { get; set; }
		public VFInteger T_HsPreBeginMultiplier { get; set; }

		public VFValidatedString T_HsProgSeq { get; set; }
		public VFValidatedString T_HsPreEnd { get; set; }
		public VFValidatedString T_HsSyncWord { get; set; }

		public VFValidatedString T_HsPost { get; set; }
		public VFInteger T_HsPostMultiplier { get; set; }
		public VFValue T_Wakeup { get; set; }
		public VFValue T_Init { get; set; }

		public VFInteger T_HsCalPreamble { get; set; }
		public VFValidatedString T_HsASID { get; set; }
		public VFInteger T_HsCalAltSeq { get; set; }
		public VFValidatedString T_HsUDID { get; set; }
		public VFValidatedString T_HsCalUDefSeq { get; set; }

		public VFValue T_ALPPauseWake { get; set; }
		public VFValue T_LPX { get; set; }
		#endregion

		public ProtocolViewModelBase(IEventAggregator ea) : base(ea)
		{
			Name = "Protocol";

			CanApplyLocally = false;
			CanResetLocally = true;

			ValueElements = new ObservableCollection<IVFValueElement>();

		}
	}
}
