namespace TelbeRen.FrameGeneratorWpfBase.Events.ApplicationEvents
{
	/// <summary>
	/// Marker of the state part of an ApplicationEvent (start, stop).
	/// </summary>
	public interface IApplicationState
	{
	}
}
