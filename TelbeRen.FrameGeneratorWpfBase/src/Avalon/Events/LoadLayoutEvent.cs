/*
 * A string pub/sub event reached through one static Instance from its own private EventAggregator,
 * so callers share it without passing an aggregator.
 */
using Prism.Events;

namespace TelbeRen.FrameGeneratorWpfBase.Avalon.Events
{
    public class LoadLayoutEvent : PubSubEvent<string>
    {
        static readonly EventAggregator _eventAggregator = new EventAggregator();
        static readonly LoadLayoutEvent _event = _eventAggregator.GetEvent<LoadLayoutEvent>();

        public static LoadLayoutEvent Instance { get { return _event; } }
    }
}
