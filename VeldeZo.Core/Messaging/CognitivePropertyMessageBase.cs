/*
 * Event messages announcing that a cognitive property was added, removed, upscaled or removed from
 * the model on a grid. The base class adds the property to the grid carried by GridMessageBase.
 * Each subclass sets the inherited Message text to a fixed label in both of its constructors. The
 * parameterless constructors leave Property and Grid null, for the caller to fill through the
 * public setters.
 */
using VeldeZo.Core.DTO;

namespace VeldeZo.Core.Messaging
{
    public class CognitivePropertyMessageBase : GridMessageBase
    {
        /// <summary>
        /// Both constructors are protected, so only subclasses build the base. The empty one skips
        /// the grid argument of GridMessageBase.
        /// </summary>
        protected CognitivePropertyMessageBase()
        {
        }
        protected CognitivePropertyMessageBase(CognitivePropertyDto property, GridDto grid) : base(grid)
        {
            Property = property;
        }

        public CognitivePropertyDto Property { get; set; }
    }

    public class CognitivePropertyAddedMessage : CognitivePropertyMessageBase
    {
        /// <summary>
        /// Both constructors assign this label, so the message reads the same however it was built.
        /// </summary>
        private const string PropertyAddedMessage = "Property Added";

        public CognitivePropertyAddedMessage()
        {
            Message = PropertyAddedMessage;
        }

        public CognitivePropertyAddedMessage(CognitivePropertyDto property, GridDto grid) : base(property, grid)
        {
            Message = PropertyAddedMessage;
        }
    }

    public class CognitivePropertyRemovedMessage : CognitivePropertyMessageBase
    {
        private const string PropertyRemovedMessage = "Property Removed";

        public CognitivePropertyRemovedMessage()
        {
            Message = PropertyRemovedMessage;
        }

        public CognitivePropertyRemovedMessage(CognitivePropertyDto property, GridDto grid)
            : base(property, grid)
        {
            Message = PropertyRemovedMessage;
        }
    }

    public class CognitivePropertyUpscaledMessage : CognitivePropertyMessageBase
    {
        private const string PropertyUpscaledMessage = "Property Upscaled";

        public CognitivePropertyUpscaledMessage()
        {
            Message = PropertyUpscaledMessage;
        }

        public CognitivePropertyUpscaledMessage(CognitivePropertyDto property, GridDto grid) : base(property, grid)
        {
            Message = PropertyUpscaledMessage;
        }
    }

    /// <summary>
    /// This type differs from CognitivePropertyRemovedMessage only in its label. Because the two
    /// are siblings, a handler registered for CognitivePropertyRemovedMessage is not an Action of
    /// this type, so EventMediator.Send skips it for this message.
    /// </summary>
    public class CognitivePropertyRemovedFromModelMessage : CognitivePropertyMessageBase
    {
        private const string PropertyRemovedFromModelMessage = "Property Removed from Model";

        public CognitivePropertyRemovedFromModelMessage()
        {
            Message = PropertyRemovedFromModelMessage;
        }

        public CognitivePropertyRemovedFromModelMessage(CognitivePropertyDto property, GridDto grid)
            : base(property, grid)
        {
            Message = PropertyRemovedFromModelMessage;
        }
    }
}
