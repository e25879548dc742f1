/*
 * Event message for a removed scenario; both constructors set the fixed text "Scenario Removed",
 * and one also hands the scenario to ScenarioMessageBase.
 */
using VeldeZo.Core.DTO;

namespace VeldeZo.Core.Messaging.EventMessages
{
    public class ScenarioRemovedMessage : ScenarioMessageBase
    {
        const string ScenarioRemovedMessageText = "Scenario Removed";

        public ScenarioRemovedMessage()
        {
            this.Message = ScenarioRemovedMessageText;
        }

        public ScenarioRemovedMessage(ScenarioDto scenario) : base(scenario)
        {
            this.Message = ScenarioRemovedMessageText;
        }

    }
}
