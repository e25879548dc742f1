/*
 * Checks that ActionHistoryItem equality and hashing follow the action name and ignore the count,
 * so a collection lookup finds an earlier item when the same action is repeated.
 */
namespace CognitiveIntelligence.Test.Controls
{
    using System.Collections.ObjectModel;

    using VeldeZo.Components.GeologicalAnalysisWindow.Controls;

    using NUnit.Framework;

    [TestFixture]
    public class ActionHistoryItemTests
    {
        [Test]
        public void Two_items_of_one_action_name_are_equal_so_the_history_keeps_one()
        {
            var first = new ActionHistoryItem { ActionName = "Fit MapX  >>", ActionCount = 1 };
            var history = new ObservableCollection<ActionHistoryItem> { first };

            // Same name as first but a different count; Contains uses Equals, so this passes only
            // if ActionCount plays no part in equality.
            var again = new ActionHistoryItem { ActionName = "Fit MapX  >>", ActionCount = 2 };

            Assert.That(history.Contains(again), Is.True);
            Assert.That(again.GetHashCode(), Is.EqualTo(first.GetHashCode()));
            Assert.That(history.Contains(new ActionHistoryItem { ActionName = "Export  >>", ActionCount = 2 }), Is.False);
        }
    }
}
