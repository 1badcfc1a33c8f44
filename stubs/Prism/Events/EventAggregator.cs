// Stand-in for the Prism library, written for this project: the event aggregator and its
// publish/subscribe events, with the members the project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Microsoft.Practices.Prism.Events
{
    public interface IEventAggregator
    {
        TEvent GetEvent<TEvent>() where TEvent : class, new();
    }

    /// <summary>
    /// Hands out one event instance per event type.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> _events = new Dictionary<Type, object>();

        public TEvent GetEvent<TEvent>() where TEvent : class, new()
        {
            lock (_events)
            {
                object existing;
                if (!_events.TryGetValue(typeof(TEvent), out existing))
                {
                    existing = new TEvent();
                    _events.Add(typeof(TEvent), existing);
                }
                return (TEvent)existing;
            }
        }
    }

    /// <summary>
    /// Identifies one subscription.
    /// </summary>
    public sealed class SubscriptionToken
    {
    }

    /// <summary>
    /// Delivers each published payload to every live subscriber, synchronously on the publishing
    /// thread. The subscriber's target is held weakly, so a subscriber that is otherwise
    /// unreferenced drops out once it is collected.
    /// </summary>
    public class PubSubEvent<TPayload>
    {
        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }
            var subscription = new Subscription(action);
            lock (_subscriptions)
            {
                _subscriptions.Add(subscription);
            }
            return subscription.Token;
        }

        public void Unsubscribe(Action<TPayload> action)
        {
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => s.Matches(action));
            }
        }

        public void Publish(TPayload payload)
        {
            // A snapshot, so a handler may subscribe or unsubscribe while the payload is delivered.
            List<Action<TPayload>> actions;
            lock (_subscriptions)
            {
                _subscriptions.RemoveAll(s => !s.IsAlive);
                actions = _subscriptions.Select(s => s.GetAction()).Where(a => a != null).ToList();
            }
            foreach (var action in actions)
            {
                action(payload);
            }
        }

        private sealed class Subscription
        {
            private readonly WeakReference _target;
            private readonly MethodInfo _method;

            public Subscription(Action<TPayload> action)
            {
                _target = action.Target == null ? null : new WeakReference(action.Target);
                _method = action.Method;
                Token = new SubscriptionToken();
            }

            public SubscriptionToken Token { get; private set; }

            public bool IsAlive
            {
                get { return _target == null || _target.IsAlive; }
            }

            public bool Matches(Action<TPayload> action)
            {
                return action != null && action.Method == _method
                    && (_target == null ? action.Target == null : ReferenceEquals(_target.Target, action.Target));
            }

            public Action<TPayload> GetAction()
            {
                if (_target == null)
                {
                    return (Action<TPayload>)Delegate.CreateDelegate(typeof(Action<TPayload>), _method);
                }
                object target = _target.Target;
                return target == null ? null : (Action<TPayload>)Delegate.CreateDelegate(typeof(Action<TPayload>), target, _method);
            }
        }
    }

    /// <summary>
    /// The older name of the same event, kept for the events that derive from it.
    /// </summary>
    public class CompositePresentationEvent<TPayload> : PubSubEvent<TPayload>
    {
    }
}
