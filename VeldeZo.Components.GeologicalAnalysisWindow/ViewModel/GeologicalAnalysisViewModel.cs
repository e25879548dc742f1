namespace VeldeZo.Components.GeologicalAnalysisWindow.ViewModel
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using VeldeZo.Components.GeologicalAnalysisWindow.Annotations;
	using VeldeZo.Components.GeologicalAnalysisWindow.Services;
	using VeldeZo.Core.DTO;
	using VeldeZo.Core.Model;

	/// <summary>
	/// The geological analysis view model class.
	/// </summary>
	internal class GeologicalAnalysisViewModel : INotifyPropertyChanged
	{
		/// <summary>
		/// The current scenario data manager.
		/// </summary>
		private readonly ScenarioDataManager scenarioDataManager;

		/// <summary>
		/// The current <see cref="GridDataDto"/>.
		/// </summary>
		private GridDataDto currentGridData = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="GeologicalAnalysisViewModel"/> class.
		/// </summary>
		/// <param name="scenarioDataManager">
		/// The current scenario data manager.
		/// </param>
		public GeologicalAnalysisViewModel(ScenarioDataManager scenarioDataManager)
		{
			this.scenarioDataManager = scenarioDataManager;
		}

		/// <summary>
		/// Event called when a property is changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Gets the minimum limit of X.
		/// </summary>
		public double? MinLimitX { get; private set; }

		/// <summary>
		/// Gets the maximum limit of X.
		/// </summary>
		public double? MaxLimitX { get; private set; }

		/// <summary>
		/// Gets the minimum limit of Y.
		/// </summary>
		public double? MinLimitY { get; private set; }

		/// <summary>
		/// Gets the maximum limit of Y.
		/// </summary>
		public double? MaxLimitY { get; private set; }

		/// <summary>
		/// Gets the minimum limit of Z.
		/// </summary>
		public double? MinLimitZ { get; private set; }

		/// <summary>
		/// Gets the maximum limit of Z.
		/// </summary>
		public double? MaxLimitZ { get; private set; }

		/// <summary>
		/// Gets the minimum limit of the property.
		/// </summary>
		public double? MinLimitProperty { get; private set; }

		/// <summary>
		/// Gets the maximum limit of the property.
		/// </summary>
		public double? MaxLimitProperty { get; private set; }

		/// <summary>
		/// Gets the K-data.
		/// </summary>
		public IReadOnlyCollection<PropertyValuePoint> KData
		{
			get
			{
				// This is recomputed by the manager on every get and is not cached here.
				return this.scenarioDataManager.GetStratigraphyData();
			}
		}

		/// <summary>
		/// Gets the input data.
		/// </summary>
		public IReadOnlyCollection<double> InputData
		{
			get
			{
				return this.scenarioDataManager.InputData;
			}
		}

		/// <summary>
		/// Gets the output data.
		/// </summary>
		public IReadOnlyCollection<double> OutputData
		{
			get
			{
				return this.scenarioDataManager.OutputData;
			}
		}

		/// <summary>
		/// Gets the calculation log.
		/// </summary>
		public string Log
		{
			get
			{
				// Log entries are joined with single spaces. An empty log gives an empty string.
				return string.Join(" ", this.scenarioDataManager.Log);
			}
		}

		/// <summary>
		/// Binds the view model to a grid data.
		/// </summary>
		/// <param name="gridData">
		/// The <see cref="GridDataDto"/> to be bind.
		/// </param>
		public void Bind(GridDataDto gridData)
		{
			// gridData must not be null, because SetGraphLimits reads it at once. No change
			// notification is raised here, so the view sees the new limits only at the next
			// OnPropertyChanged(string.Empty).
			this.currentGridData = gridData;
			this.SetGraphLimits();
		}

		public void Bind(CognitivePropertyDto cognitiveProperty)
		{
			// The data must be bound before the minimum and maximum are read, since both are taken
			// from the manager's bound data.
			this.scenarioDataManager.Bind(cognitiveProperty.Data);

			this.MinLimitProperty = this.scenarioDataManager.GetMinimumValue();
			this.MaxLimitProperty = this.scenarioDataManager.GetMaximumValue();

			// An empty property name tells WPF bindings that every property changed, so KData,
			// InputData, OutputData and Log are all read again.
			this.OnPropertyChanged(string.Empty);
		}

		public void FitTrend(AnalysisTrendType analysisTrendType)
		{
			// Fitting changes the manager's output, so all bindings are refreshed afterwards.
			this.scenarioDataManager.FitTrend(analysisTrendType);

			this.OnPropertyChanged(string.Empty);
		}

		public void AdjustTrend(AnalysisTrendType analysisTrendType, PropertyValuePoint[] trendPoints)
		{
			// The manager applies the given trend points, and all bindings are refreshed
			// afterwards.
			this.scenarioDataManager.AdjustTrend(analysisTrendType, trendPoints);

			this.OnPropertyChanged(string.Empty);
		}

		public void ExportData(string filePath)
		{
			IEnumerable<string> data = this.scenarioDataManager.ExportData();

			// This creates the file or overwrites an existing one. IO errors are not caught here
			// and reach the caller.
			File.WriteAllLines(filePath, data);
		}

		/// <summary>
		/// Sets the limits of graphs.
		/// </summary>
		private void SetGraphLimits()
		{
			// Each axis is padded by a tenth of its span on both sides, for example X from 100 to
			// 200 gives 90 to 210. Math.Abs keeps the padding non-negative. A zero span adds no
			// padding, so the minimum equals the maximum.
			double deltaX = Math.Abs(this.currentGridData.MaxLimits.X - this.currentGridData.MinLimits.X) / 10.0;
			double deltaY = Math.Abs(this.currentGridData.MaxLimits.Y - this.currentGridData.MinLimits.Y) / 10.0;
			double deltaZ = Math.Abs(this.currentGridData.MaxLimits.Z - this.currentGridData.MinLimits.Z) / 10.0;

			this.MinLimitX = this.currentGridData.MinLimits.X - deltaX;
			this.MaxLimitX = this.currentGridData.MaxLimits.X + deltaX;

			this.MinLimitY = this.currentGridData.MinLimits.Y - deltaY;
			this.MaxLimitY = this.currentGridData.MaxLimits.Y + deltaY;

			this.MinLimitZ = this.currentGridData.MinLimits.Z - deltaZ;
			this.MaxLimitZ = this.currentGridData.MaxLimits.Z + deltaZ;

			// The manager receives the padded limits, not the raw grid extents. The .Value reads
			// cannot fail because all six limits are assigned just above.
			this.scenarioDataManager.SetMinimums(this.MinLimitX.Value, this.MinLimitY.Value, this.MinLimitZ.Value);
			this.scenarioDataManager.SetMaximums(this.MaxLimitX.Value, this.MaxLimitY.Value, this.MaxLimitZ.Value);
		}

		/// <summary>
		/// The on property changed.
		/// </summary>
		/// <param name="propertyName">
		/// The name of the property that was changed.
		/// </param>
		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			// The handler is copied to a local first, so an unsubscribe between the check and the
			// call cannot leave it null.
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
