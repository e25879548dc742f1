/*
 * Keeps the facies filter list behind this control: Bind rebuilds it from FaciesDto records, with
 * every entry selected, and two checkbox handlers act on the selection.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using VeldeZo.Components.GeologicalAnalysisWindow;
using VeldeZo.Core.DTO;

namespace VeldeZo.Components.GeologicalAnalysisWindow.Controls
{
    /// <summary>Interaction logic for FaciesControl.xaml</summary>
    public partial class FaciesControl : UserControl
    {
        private ObservableCollection<FaciesFilterItem> _facies;

        public ObservableCollection<FaciesFilterItem> Facies
        {
            get { return _facies; }
            set { _facies = value; }
        }

        public FaciesControl()
        {
            // Initialise this control
            InitializeComponent();

            Facies = new ObservableCollection<FaciesFilterItem>();
            // The control is its own DataContext, so XAML bindings resolve against Facies and the
            // other members here.
            DataContext = this;
        }

        /// <summary>Binds the specified facies.</summary>
        /// <param name="facies">The facies.</param>
        public void Bind(FaciesDto[] facies)
        {
            // Clearing first lets Bind be called again without keeping stale entries; an empty
            // array leaves an empty list.
            Facies.Clear();

            foreach (var item in facies)
            {
                var faciesItem = new FaciesFilterItem();

                // Each facies starts selected, so right after a bind all of them count as
                // selected.
                faciesItem.Selected = true;

                faciesItem.ColorCode = item.ColorCode;
                faciesItem.Icon = item.Icon;
                faciesItem.FaciesName = item.Name;
                faciesItem.FaciesNumber = item.Number;

                Facies.Add(faciesItem);
            }
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Ensure our facies exist
            if (Facies == null)
                return;

            // Each assignment goes through the Selected setter, which raises PropertyChanged only
            // for items that were not already selected.
            foreach (var item in Facies)
                item.Selected = true;
        }

        private void CheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Only clears AllFaciesCheck; each item's Selected value is left as it was.
            AllFaciesCheck.IsChecked = false;
        }
    }
}
