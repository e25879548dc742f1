/*
 * An exception whose text names the message type and the recipient that could not be registered.
 */
using System;

namespace VeldeZo.Core.Messaging
{
    public class MessengerKeyException : Exception
    {
        public MessengerKeyException(object recipient, Type messageType)
            :base(string.Format("Cannot register type {0} for {1}", messageType.ToString(), recipient.ToString()))
        {
        }
    }
}
