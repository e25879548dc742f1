/*
 * Delegate signature for handlers told when a graph trend changes.
 */
namespace VeldeZo.Components.CognitiveControls.Graph
{
    public delegate void TrendChangedEventHandler(object sender, TrendChangedEventHandlerArgs args);
}
