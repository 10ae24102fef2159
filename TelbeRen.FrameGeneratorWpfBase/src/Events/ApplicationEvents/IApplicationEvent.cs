namespace TelbeRen.FrameGeneratorWpfBase.Events.ApplicationEvents
{
	/// <summary>
	/// Marker of the event part of an ApplicationEvent (apply, abort, load, save, reset, close).
	/// </summary>
	public interface IApplicationEvent
	{
	}
}
