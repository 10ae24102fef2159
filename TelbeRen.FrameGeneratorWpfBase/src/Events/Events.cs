using Prism.Events;

namespace TelbeRen.FrameGeneratorWpfBase.Events
{
	/// <summary>
	/// Command to trigger collapse or expand of the LogWindow View.
	/// Event Data true = Expand, false = Collapse, null = toggle.
	/// </summary>
	public class CollapseExpandLogEvent : PubSubEvent<bool?>
	{
	}

	/// <summary>
	/// Event to trigger an update of the properties
	/// </summary>
	public class TriggerPropertiesUpdateEvent : PubSubEvent
	{
	}
}
