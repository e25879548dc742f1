using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace VeldeZo.Components.GeologicalAnalysisWindow.Controls
{
    /// <summary>Interaction logic for ActionHistoryControl.xaml</summary>
    public partial class ActionHistoryControl : UserControl
    {
        public ObservableCollection<ActionHistoryItem> ActionHistory { get; set; }

        private int count = 1;

        public ActionHistoryControl()
        {
            InitializeComponent();
            ActionHistory = new ObservableCollection<ActionHistoryItem>();
            // The XAML binds to ActionHistory through this DataContext.
            DataContext = this;
        }

        /// <summary>Adds the specified action to the history.</summary>
        /// <param name="name">The name of the action.</param>
        public void Add(string name)
        {
            // Build the action history item
            var item = new ActionHistoryItem();
            item.ActionName = name + "  >>";
            // Count starts at 1 and grows only when an item is added, so numbers stay consecutive.
            item.ActionCount = count;

            // Only add the action if it is not already in the history
            if (!ActionHistory.Contains(item))
            {
                ActionHistory.Add(item);
                count++;
            }
        }
    }
}
