/*
 * Empty marker classes nested in AppEvent, each implementing IApplicationEvent, used as type
 * arguments that tell application events apart by type alone.
 */
namespace TelbeRen.FrameGeneratorWpfBase.Events.ApplicationEvents
{
	public partial class AppEvent
	{
		#region Application Events
		public class ApplyEvent : IApplicationEvent { }
		public class AbortEvent : IApplicationEvent { }
		public class LoadEvent : IApplicationEvent { }
		public class SaveEvent : IApplicationEvent { }
		public class ResetEvent : IApplicationEvent { }
		public class CloseEvent : IApplicationEvent { }
		#endregion
	}
}
