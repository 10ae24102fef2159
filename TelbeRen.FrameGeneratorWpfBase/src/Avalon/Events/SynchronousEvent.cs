/*
 * A Prism pub/sub event per payload type, reached through a static Instance, whose subscribers run
 * on the publisher's thread. Asking for any other ThreadOption throws InvalidOperationException.
 * As a result, Publish returns only after every handler has finished, and callers can read what
 * handlers wrote into the payload.
 */
using System;
using Prism.Events;

namespace TelbeRen.FrameGeneratorWpfBase.Avalon.Events
{
    public class SynchronousEvent<TPayload> : PubSubEvent<TPayload>
    {
        static readonly EventAggregator _eventAggregator = new EventAggregator();
        static readonly SynchronousEvent<TPayload> _event = _eventAggregator.GetEvent<SynchronousEvent<TPayload>>();

        public static SynchronousEvent<TPayload> Instance { get { return _event; } }

        public override SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            if (threadOption != ThreadOption.PublisherThread)
                throw new InvalidOperationException();

            return base.Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive, filter);
        }
    }
}
