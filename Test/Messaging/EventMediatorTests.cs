/*
 * Checks how the mediator routes messages: registrations are kept per message type and per
 * optional context, and Send reaches only recipients registered for that type under the same
 * context or lack of one. Unregister with or without a context removes only registrations of the
 * matching kind.
 */
namespace CognitiveIntelligence.Test.Messaging
{
    using System.Collections.Generic;

    using VeldeZo.Core.Messaging;
    using VeldeZo.Core.Messaging.EventMessages;

    using NUnit.Framework;

    [TestFixture]
    public class EventMediatorTests
    {
        private readonly EventMediator mediator = new EventMediator();
        private readonly object recipient = new object();
        private readonly object contextRecipient = new object();
        private readonly object context = new object();
        private readonly List<string> received = new List<string>();

        /// <summary>
        /// NUnit uses one fixture instance for all of its tests, so the readonly mediator would
        /// keep registrations between them. Unregistering both recipients here stops one test's
        /// handlers from firing in the next.
        /// </summary>
        [TearDown]
        public void TearDown()
        {
            this.mediator.Unregister(this.recipient);
            this.mediator.Unregister(this.contextRecipient, this.context);
            this.received.Clear();
        }

        [Test]
        public void Sends_without_context_to_plain_recipients_with_context_to_its_recipients_and_to_none_after_Unregister()
        {
            this.mediator.Register<GridActivatedMessage>(this.recipient, message => this.received.Add("plain " + message.Message));
            this.mediator.Register<GridActivatedMessage>(this.contextRecipient, message => this.received.Add("context " + message.Message), this.context);

            this.mediator.Send(new GridActivatedMessage(null));
            this.mediator.Send(new GridActivatedMessage(null), this.context);
            // Each Send reached exactly one handler: the context-free one for the first call and
            // the context one for the second.
            Assert.That(this.received, Is.EqualTo(new[] { "plain Grid Activated", "context Grid Activated" }));

            this.received.Clear();
            this.mediator.Unregister(this.recipient);
            this.mediator.Unregister(this.contextRecipient, this.context);
            this.mediator.Send(new GridActivatedMessage(null));
            this.mediator.Send(new GridActivatedMessage(null), this.context);
            Assert.That(this.received, Is.Empty);
        }

        [Test]
        public void A_recipient_receives_only_the_message_type_it_registered_for()
        {
            this.mediator.Register<ScenarioAddedMessage>(this.recipient, message => this.received.Add(message.Message));

            this.mediator.Send(new ScenarioRemovedMessage());
            this.mediator.Send(new ScenarioAddedMessage());

            Assert.That(this.received, Is.EqualTo(new[] { "Scenario Added" }));
        }

        [Test]
        public void Unregister_without_context_keeps_the_recipients_registrations_with_a_context()
        {
            this.mediator.Register<GridActivatedMessage>(this.contextRecipient, message => this.received.Add(message.Message), this.context);

            // Unregister without a context leaves the context registration in place, so the send
            // with the context below still reaches it.
            this.mediator.Unregister(this.contextRecipient);
            this.mediator.Send(new GridActivatedMessage(null), this.context);

            Assert.That(this.received, Is.EqualTo(new[] { "Grid Activated" }));
        }
    }
}
