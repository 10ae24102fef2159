/*
 * Prism event with no payload, parameterized by an event marker and a state marker, so each
 * pairing is a separate event type.
 */
using static TelbeRen.FrameGeneratorWpfBase.Events.ApplicationEvents.AppEvent;
using static TelbeRen.FrameGeneratorWpfBase.Events.ApplicationEvents.AppState;
using Prism.Events;

namespace TelbeRen.FrameGeneratorWpfBase.Events.ApplicationEvents
{
	public class ApplicationEvent<TEvent, TState> : PubSubEvent
		where TEvent : IApplicationEvent
		where TState : IApplicationState
	{
	}
}
