/*
 * Value type pairing a progress amount with a status message; a default instance has zero progress
 * and a null message.
 */
namespace TelbeRen.FrameGeneratorWpfBase.General
{
	public struct ProgressStruct
	{
		#region Properties
		public double ProgressStep { get; set; }
		public string StatusMessage { get; set; }
		#endregion

		#region Constructors
		public ProgressStruct(double progress, string statusMessage)
		{
			ProgressStep = progress;
			StatusMessage = statusMessage;
		}
		#endregion
	}
}
