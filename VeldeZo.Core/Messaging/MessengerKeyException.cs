using System;

namespace VeldeZo.Core.Messaging
{
    public class MessengerKeyException : Exception
    {
        public MessengerKeyException(object recipeint, Type messageType)
            :base(string.Format("Cannot register type {0} for {1}", messageType.ToString(), recipeint.ToString()))
        {
        }
    }
}
