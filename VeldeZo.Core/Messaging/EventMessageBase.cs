/*
 * Root of all event messages, carrying a label that only subclasses can set.
 */
namespace VeldeZo.Core.Messaging
{
    public abstract class EventMessageBase
    {
        public string Message { get; protected set; }
    }
}
