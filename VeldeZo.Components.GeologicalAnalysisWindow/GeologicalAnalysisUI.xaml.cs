namespace VeldeZo.Components.GeologicalAnalysisWindow
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using Microsoft.Win32;
	using VeldeZo.Components.CognitiveControls.Graph;
	using VeldeZo.Components.CognitiveIntelligence.Detrending;
	using VeldeZo.Components.CognitiveIntelligence.Services;
	using VeldeZo.Components.GeologicalAnalysisWindow.Services;
	using VeldeZo.Components.GeologicalAnalysisWindow.ViewModel;
	using VeldeZo.Core.DTO;

	/// <summary>
	/// The geological analysis window: joins the view model, its scenario data manager and the chart controls.
	/// </summary>
	public partial class GeologicalAnalysisUI : UserControl
	{
		/// <summary>
		/// The view model over the scenario data manager.
		/// </summary>
		private readonly GeologicalAnalysisViewModel viewModel;

		/// <summary>
		/// The graph of each trend type.
		/// </summary>
		private readonly Dictionary<AnalysisTrendType, SplineGraphControl> graphs;

		/// <summary>
		/// Initializes a new instance of the <see cref="GeologicalAnalysisUI"/> class.
		/// </summary>
		public GeologicalAnalysisUI()
		{
			this.InitializeComponent();

			this.graphs = new Dictionary<AnalysisTrendType, SplineGraphControl>
				{
					{ AnalysisTrendType.MapX, this.mapXGraph },
					{ AnalysisTrendType.MapY, this.mapYGraph },
					{ AnalysisTrendType.Depth, this.depthGraph }
				};

			var scenarioDataManager = new ScenarioDataManager(new DataBinner(), new TrendApplicator(new LinearDetrender()), new PointExtractor());
			// This must be set before any Bind, because ScenarioDataManager.Bind throws without
			// it. The manager writes straight into each graph's collection set.
			scenarioDataManager.AnalysisDataPointCollectionSets = this.graphs.ToDictionary(graph => graph.Key, graph => graph.Value.DataPointCollectionSet);
			this.viewModel = new GeologicalAnalysisViewModel(scenarioDataManager);
			// Any view model property change refreshes both output displays, whatever the
			// property.
			this.viewModel.PropertyChanged += (sender, e) => this.ShowOutputData();

			foreach (var graph in this.graphs)
			{
				// The local copy gives each handler its own trend type.
				var trendType = graph.Key;
				graph.Value.TrendChanged += (sender, args) =>
					{
						this.viewModel.AdjustTrend(trendType, args.TrendPoints);
						this.actionHistoryControl.Add("Adjust " + trendType);
					};
			}
		}

		/// <summary>
		/// Binds the window to a grid's zones, facies, wells and limits.
		/// </summary>
		/// <param name="gridData">
		/// The <see cref="GridDataDto"/> to be bind.
		/// </param>
		public void Bind(GridDataDto gridData)
		{
			// The limits read below come from the view model after this bind.
			this.viewModel.Bind(gridData);

			this.legendControl.Bind(gridData.Zones);
			this.faciesControl.Bind(gridData.Facies);
			this.stratiGraphControl.Bind(gridData.Zones);
			this.mapDirectionControl.Bind(gridData.Wells, "X", "Y");

			// The map-direction control's primary axis follows X and its secondary axis follows Y.
			// Depth has no map-direction axis.
			this.mapXGraph.PrimaryAxisMinimum = this.mapDirectionControl.PrimaryAxisMinimum = this.viewModel.MinLimitX;
			this.mapXGraph.PrimaryAxisMaximum = this.mapDirectionControl.PrimaryAxisMaximum = this.viewModel.MaxLimitX;
			this.mapYGraph.PrimaryAxisMinimum = this.mapDirectionControl.SecondaryAxisMinimum = this.viewModel.MinLimitY;
			this.mapYGraph.PrimaryAxisMaximum = this.mapDirectionControl.SecondaryAxisMaximum = this.viewModel.MaxLimitY;
			this.depthGraph.PrimaryAxisMinimum = this.viewModel.MinLimitZ;
			this.depthGraph.PrimaryAxisMaximum = this.viewModel.MaxLimitZ;
		}

		/// <summary>
		/// Binds the window to a property's data.
		/// </summary>
		/// <param name="cognitiveProperty">
		/// The <see cref="CognitivePropertyDto"/> to be bind.
		/// </param>
		public void Bind(CognitivePropertyDto cognitiveProperty)
		{
			this.viewModel.Bind(cognitiveProperty);

			this.inputHistogram.Bind(this.viewModel.InputData);
			foreach (var graph in this.graphs.Values)
			{
				// All three graphs share the property range on their secondary axis.
				graph.SecondaryAxisMinimum = this.viewModel.MinLimitProperty;
				graph.SecondaryAxisMaximum = this.viewModel.MaxLimitProperty;
			}
		}

		/// <summary>
		/// Shows the view model's output data in the output histogram and the stratigraphy.
		/// </summary>
		private void ShowOutputData()
		{
			this.outputHistogram.Bind(this.viewModel.OutputData);
			this.stratiGraphControl.Bind(this.viewModel.KData);
		}

		/// <summary>
		/// Fits the trend of the button's graph and lets its trend points be edited.
		/// </summary>
		private void FitTrend_Click(object sender, RoutedEventArgs e)
		{
			// The button's Tag must be the exact AnalysisTrendType name, or Enum.Parse throws.
			var trendType = (AnalysisTrendType)Enum.Parse(typeof(AnalysisTrendType), (string)((Button)sender).Tag);
			this.viewModel.FitTrend(trendType);
			// Editing is unlocked only after a fit, because AdjustTrend looks up the stored fit
			// for this trend type.
			this.graphs[trendType].Unlock();
			this.actionHistoryControl.Add("Fit " + trendType);
		}

		/// <summary>
		/// Exports the data to the file the user picks.
		/// </summary>
		private void Export_Click(object sender, RoutedEventArgs e)
		{
			var dialog = new SaveFileDialog { Filter = "CSV files (*.csv)|*.csv", FileName = "GeologicalAnalysis.csv" };
			// Cancelling the dialog exports and records nothing.
			if (dialog.ShowDialog() != true)
			{
				return;
			}

			this.viewModel.ExportData(dialog.FileName);
			this.actionHistoryControl.Add("Export");
		}
	}
}
