// Stand-in for Prism 4's Microsoft.Practices.Prism.Events: an event aggregator whose events
// hand each published payload to their subscribers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Microsoft.Practices.Prism.Events
{
    public enum ThreadOption
    {
        PublisherThread,
        UIThread,
        BackgroundThread
    }

    public class SubscriptionToken
    {
    }

    public abstract class EventBase
    {
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> m_Events = new Dictionary<Type, EventBase>();

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (m_Events)
            {
                EventBase existing;
                if (!m_Events.TryGetValue(typeof(TEventType), out existing))
                {
                    existing = new TEventType();
                    m_Events[typeof(TEventType)] = existing;
                }

                return (TEventType)existing;
            }
        }
    }

    public class CompositePresentationEvent<TPayload> : EventBase
    {
        private readonly List<Subscription> m_Subscriptions = new List<Subscription>();

        public SubscriptionToken Subscribe(Action<TPayload> action)
        {
            return Subscribe(action, ThreadOption.PublisherThread, false, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            return Subscribe(action, threadOption, false, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
        {
            return Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive, null);
        }

        public SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
        {
            return Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);
        }

        /// <summary>
        /// keepSubscriberReferenceAlive is ignored in this stub: every subscription holds its
        /// action strongly, so a subscriber stays reachable until it unsubscribes. Prism's default
        /// (false) keeps only a weak reference and drops the subscriptions of subscribers that have
        /// been collected.
        /// </summary>
        public virtual SubscriptionToken Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
        {
            Subscription subscription = new Subscription { Action = action, Option = threadOption, Filter = filter, Token = new SubscriptionToken() };
            lock (m_Subscriptions)
            {
                m_Subscriptions.Add(subscription);
            }

            return subscription.Token;
        }

        public virtual void Publish(TPayload payload)
        {
            List<Subscription> subscriptions;
            lock (m_Subscriptions)
            {
                subscriptions = m_Subscriptions.ToList();
            }

            foreach (Subscription subscription in subscriptions)
            {
                if (subscription.Filter != null && !subscription.Filter(payload))
                {
                    continue;
                }

                Action<TPayload> action = subscription.Action;
                switch (subscription.Option)
                {
                    case ThreadOption.BackgroundThread:
                        Task.Factory.StartNew(() => action(payload));
                        break;
                    case ThreadOption.UIThread:
                        PublishOnUiThread(action, payload);
                        break;
                    default:
                        action(payload);
                        break;
                }
            }
        }

        // Apart from Publish, so that publishing to other subscribers needs no WPF (Mono has no PresentationFramework).
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void PublishOnUiThread(Action<TPayload> action, TPayload payload)
        {
            if (Application.Current != null && Application.Current.Dispatcher.Thread != Thread.CurrentThread)
            {
                Application.Current.Dispatcher.BeginInvoke(action, payload);
            }
            else
            {
                action(payload);
            }
        }

        public virtual void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (m_Subscriptions)
            {
                // Removes every subscription with this action, where Prism removes only the first
                // one it finds.
                m_Subscriptions.RemoveAll(s => s.Action == subscriber);
            }
        }

        public virtual void Unsubscribe(SubscriptionToken token)
        {
            lock (m_Subscriptions)
            {
                m_Subscriptions.RemoveAll(s => s.Token == token);
            }
        }

        public virtual bool Contains(Action<TPayload> subscriber)
        {
            lock (m_Subscriptions)
            {
                return m_Subscriptions.Any(s => s.Action == subscriber);
            }
        }

        private sealed class Subscription
        {
            internal Action<TPayload> Action;
            internal ThreadOption Option;
            internal Predicate<TPayload> Filter;
            internal SubscriptionToken Token;
        }
    }
}
