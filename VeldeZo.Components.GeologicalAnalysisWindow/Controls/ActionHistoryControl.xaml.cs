using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace VeldeZo.Components.GeologicalAnalysisWindow.Controls
{
    /// <summary>Interaction logic for ActionHistoryControl.xaml</summary>
    public partial class ActionHistoryControl : UserControl
    {
        public ObservableCollection<ActionHistoryItem> ActionHistory { get; set; }

        private int Count = 1;

        public ActionHistoryControl()
        {
            InitializeComponent();
            ActionHistory = new ObservableCollection<ActionHistoryItem>();
            DataContext = this;
        }

        /// <summary>Adds the specified action to the history.</summary>
        /// <param name="Name">The name of the action.</param>
        public void Add(string Name)
        {
            // Build the action history item
            var item = new ActionHistoryItem();
            item.ActionName = Name + "  >>";
            item.ActionCount = Count;

            // Only add the action if it is not already in the history
            if (!ActionHistory.Contains(item))
            {
                ActionHistory.Add(item);
                Count++;
            }
        }
    }
}
