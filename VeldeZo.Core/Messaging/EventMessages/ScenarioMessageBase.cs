/*
 * A message carrying a ScenarioDto, and its one subclass announcing an added scenario. It derives
 * directly from EventMessageBase, so unlike the property messages it holds no grid.
 */
using VeldeZo.Core.DTO;

namespace VeldeZo.Core.Messaging.EventMessages
{
    public class ScenarioMessageBase : EventMessageBase
    {
        /// <summary>
        /// The parameterless constructor leaves Scenario null until it is set through the public
        /// setter.
        /// </summary>
        protected ScenarioMessageBase()
        {
        }
        protected ScenarioMessageBase(ScenarioDto scenario)
        {
            Scenario = scenario;
        }

        public ScenarioDto Scenario { get; set; }
    }

    public class ScenarioAddedMessage : ScenarioMessageBase
    {
        private const string ScenarioAddedMessageText = "Scenario Added";

        public ScenarioAddedMessage()
        {
            Message = ScenarioAddedMessageText;
        }

        public ScenarioAddedMessage(ScenarioDto scenario) : base(scenario)
        {
            Message = ScenarioAddedMessageText;
        }
    }
}
