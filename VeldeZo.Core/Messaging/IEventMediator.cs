/*
 * Declares a typed message mediator: recipients register handlers for one EventMessageBase
 * subtype, optionally under a context object, unregister by recipient, and send messages by type
 * and context.
 */
using System;

namespace VeldeZo.Core.Messaging
{
    public interface IEventMediator : ISingleton
    {
        void Register<T>(object recipient, Action<T> action) where T : EventMessageBase;
        void Register<T>(object recipient, Action<T> action, object context) where T : EventMessageBase;
        void Unregister(object recipient);
        void Unregister(object recipient, object context);
        void Send<T>(T message) where T : EventMessageBase;
        void Send<T>(T message, object context) where T : EventMessageBase;
    }
}
