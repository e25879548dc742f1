/*
 * A process-wide publish/subscribe hub. Register stores one handler per recipient, context and
 * message type in a static concurrent dictionary, so all instances share registrations. Unregister
 * drops a recipient's handlers for one context. Send invokes each stored handler whose context
 * matches and whose delegate fits the message type.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;

namespace VeldeZo.Core.Messaging
{
    public class EventMediator : IEventMediator, ISingleton
    {
        protected class MessengerKey
        {
            public MessengerKey(object recipient, object context, Type messageType)
            {
                Recipient = recipient;
                Context = context;
                MessageType = messageType;
            }
            protected bool Equals(MessengerKey other)
            {
                return Equals(Recipient, other.Recipient) && Equals(Context, other.Context) && MessageType == other.MessageType;
            }
            public override bool Equals(object obj)
            {
                if (ReferenceEquals(null, obj)) return false;
                if (ReferenceEquals(this, obj)) return true;
                if (obj.GetType() != GetType()) return false;
                return Equals((MessengerKey) obj);
            }

            public override int GetHashCode()
            {
                // The recipient hash is multiplied by 397 before the XOR, so the recipient and
                // context hashes do not simply cancel. Null parts contribute 0.
                return ((Recipient != null ? Recipient.GetHashCode() : 0) * 397) ^
                       (Context != null ? Context.GetHashCode() : 0) ^ MessageType.GetHashCode();
            }

            public object Recipient { get; private set; }
            public object Context { get; private set; }
            public Type MessageType { get; private set; }
        }

        private static readonly ConcurrentDictionary<MessengerKey, object> Dictionary = new ConcurrentDictionary<MessengerKey, object>();
        public void Register<T>(object recipient, Action<T> action) where T : EventMessageBase
        {
            Register(recipient, action, null);
        }
        public void Register<T>(object recipient, Action<T> action, object context) where T : EventMessageBase
        {
            var messengerKey = new MessengerKey(recipient, context, typeof (T));
            // The update function returns the existing value, so the first handler stays and a
            // repeat Register for the same recipient, context and type is ignored.
            Dictionary.AddOrUpdate(messengerKey, action, (key, o) => o);
        }
        public void Unregister(object recipient)
        {
            Unregister(recipient, null);
        }
        public void Unregister(object recipient, object context)
        {
            // Matching uses reference equality on recipient and context, unlike
            // MessengerKey.Equals. It removes handlers of every message type.
            var keys = Dictionary.Keys.Where(x => x.Recipient == recipient && x.Context == context);
            foreach (var key in keys)
            {
                object removed;
                Dictionary.TryRemove(key, out removed);
            }
        }

        public void Send<T>(T message) where T : EventMessageBase
        {
            Send(message, null);
        }
        public void Send<T>(T message, object context) where T : EventMessageBase
        {
            // A null context selects only keys registered without a context. Otherwise it selects
            // keys whose context Equals the given one. The recipient plays no part in delivery.
            var pairs = context == null
                ? Dictionary.Where(r => r.Key.Context == null)
                : Dictionary.Where(r => (r.Key.Context != null && r.Key.Context.Equals(context)));

            // OfType keeps only delegates that are an Action<T>, so handlers registered for
            // unrelated message types are skipped.
            foreach (var action in pairs.Select(x => x.Value).OfType<Action<T>>())
                action(message);
        }

    }
}
