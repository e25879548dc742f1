/*
 * Event message for a renamed scenario; both constructors set the fixed text "Scenario Renamed",
 * and one also hands the scenario to ScenarioMessageBase.
 */
using VeldeZo.Core.DTO;

namespace VeldeZo.Core.Messaging.EventMessages
{
    public class ScenarioRenamedMessage : ScenarioMessageBase
    {
        const string ScenarioRenamedMessageText = "Scenario Renamed";

        public ScenarioRenamedMessage()
        {
            this.Message = ScenarioRenamedMessageText;
        }

        public ScenarioRenamedMessage(ScenarioDto scenario) : base(scenario)
        {
            this.Message = ScenarioRenamedMessageText;
        }

    }
}
