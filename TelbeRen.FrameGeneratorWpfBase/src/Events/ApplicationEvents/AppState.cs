/*
 * Empty marker classes naming application states, used as IApplicationState type arguments.
 */
namespace TelbeRen.FrameGeneratorWpfBase.Events.ApplicationEvents
{
	public partial class AppState
	{
		#region Application States
		public class Start : IApplicationState { }
		public class Stop : IApplicationState { }
		#endregion
	}
}
