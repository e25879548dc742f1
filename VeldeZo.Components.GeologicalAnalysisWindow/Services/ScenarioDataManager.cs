/*
 * Holds a table of property samples, one row per cell, and builds chart data for the X, Y and
 * depth trend views from it. Bind fills the rows and charts the raw values. FitTrend and
 * AdjustTrend fit or edit one view's trend, Detrend writes detrended values into a new or reused
 * column, and DoBind then recharts all three views from the current column. All steps share the
 * row table, the current column index and the per-trend dictionaries.
 * AnalysisDataPointCollectionSets must be set before Bind, and Bind must run before any fit.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using VeldeZo.Components.CognitiveIntelligence.FunctionFit;
using VeldeZo.Components.CognitiveIntelligence.Services;
using VeldeZo.Core;
using VeldeZo.Core.DTO;
using VeldeZo.Core.Model;
namespace VeldeZo.Components.GeologicalAnalysisWindow.Services
{
    // Note: Technically this code would be better if the underlying data was not a 2D object array but instead a list that contained
    //       KeyValuePair[] of underlyingData indexes and values, where each binding used an offset to resolve the correct index. However
    //       I decided on the current approach for 2 reasons:
    //         1. It requires a far simpler implementation as "bindingIndex" only has to increment by one to bind and detrend successive
    //            parameters (which are computed as indexes in the object[])
    //         2. More importantly regardless of how the underlying data is stored, we need a double[] of the inputData and this cannot
    //            be avoided, however using the flat data structure means not all of the other object[] have to be copied out in order
    //            to view the final property.
    internal class ScenarioDataManager
    {
        /// <summary>
        /// Column of the raw property value in each row; detrended columns follow it, one per
        /// detrended trend.
        /// </summary>
        private const int InitialBindingIndex = 5;
        private const int NumberOfBins = 14;
        private readonly IDataBinner dataBinner;
        private readonly ITrendApplicator trendApplicator;
        private readonly IPointExtractor pointExtractor;
        private readonly Dictionary<char, LimitDefinition> limits;
        /// <summary>
        /// Fitted model per trend; only trends with an entry here are retrended with a model rather
        /// than a datum.
        /// </summary>
        private Dictionary<AnalysisTrendType, IModelFit> trendFits;
        /// <summary>
        /// Column each detrended trend writes into; trendTypeByIndex is the reverse map, used when
        /// later columns are recomputed.
        /// </summary>
        private Dictionary<AnalysisTrendType, int> bindingIndexes;
        /// <summary>
        /// Datum of a fit made on the raw values during Bind, per trend.
        /// </summary>
        private Dictionary<AnalysisTrendType, double> datumValues;
        /// <summary>
        /// Datum added while charting a trend that had no fit yet; ApplyDetrending adds the same
        /// value to that trend's detrended column.
        /// </summary>
        private Dictionary<AnalysisTrendType, double> datumValuesUsed;
        private Dictionary<int, AnalysisTrendType> trendTypeByIndex;
        /// <summary>
        /// Column currently charted: 5 until the first trend is detrended, then the newest
        /// detrended column.
        /// </summary>
        private int bindingIndex = InitialBindingIndex;
        // Each row holds X, Y, Z, K and the facies number, then at index 5 + i:
        //     0 is the initial value
        //   1-4 are detrended variations
        private object[][] underlyingData;
        private LimitDefinition propertyValueLimits;
        private bool detrendingDisabled = false;
        private readonly List<string> log = new List<string>();
        private readonly Stopwatch innerstopwatch = new Stopwatch();
        /// <summary>
        /// Shared by the timed stages; each stops and resets it before calling the next stage, so
        /// each log entry times one stage.
        /// </summary>
        private readonly Stopwatch stopwatch = new Stopwatch();
        private Dictionary<AnalysisTrendType, DataPointCollectionSet> analysisDataPointCollectionSets;
        private IReadOnlyCollection<double> inputData;
        private IReadOnlyCollection<double> outputData;

        /// <summary>
        /// The X, Y and Z limits start at zero until SetMinimums and SetMaximums change them.
        /// </summary>
        public ScenarioDataManager(IDataBinner dataBinner, ITrendApplicator trendApplicator, IPointExtractor pointExtractor)
        {
            this.dataBinner = dataBinner;
            this.trendApplicator = trendApplicator;
            this.pointExtractor = pointExtractor;

            limits = new Dictionary<char, LimitDefinition>
                         {
                             { 'X', new LimitDefinition() },
                             { 'Y', new LimitDefinition() },
                             { 'Z', new LimitDefinition() }
                         };
        }

        public Dictionary<AnalysisTrendType, DataPointCollectionSet> AnalysisDataPointCollectionSets
        {
            get => this.analysisDataPointCollectionSets;
            set => this.analysisDataPointCollectionSets = value;
        }
        public IReadOnlyCollection<double> InputData { get => this.inputData; private set => this.inputData = value; }
        public IReadOnlyCollection<double> OutputData { get => this.outputData; private set => this.outputData = value; }
        public IReadOnlyCollection<string> Log { get { return this.log; } }

        /// <summary>
        /// Rebuilds all state from the samples, discarding earlier fits and detrended columns. Min
        /// and Max throw on an empty collection.
        /// </summary>
        public void Bind(IReadOnlyCollection<PropertyDataItem> data)
        {
            if (AnalysisDataPointCollectionSets == null)
            {
                throw new InvalidOperationException("AnalysisDataPointCollectionSets must be set.");
            }

            bindingIndex = InitialBindingIndex;
            propertyValueLimits = new LimitDefinition
                                   {
                                       Min = data.Min(x => x.Value), // MIN of MIN data
                                       Max = data.Max(x => x.Value) //  MAX of MAX data
                                   };

            this.trendFits = new Dictionary<AnalysisTrendType, IModelFit>();
            this.bindingIndexes = new Dictionary<AnalysisTrendType, int>();
            this.datumValues = new Dictionary<AnalysisTrendType, double>();
            this.datumValuesUsed = new Dictionary<AnalysisTrendType, double>();
            this.trendTypeByIndex = new Dictionary<int, AnalysisTrendType>();

            this.underlyingData = new object[data.Count][];
            var index = 0;
            foreach (var item in data)
            {
                // Slots after the raw value stay null until a trend is detrended into them;
                // ExportData writes null as an empty field.
                var row = new object[10];
                row[0] = item.Cell.X;
                row[1] = item.Cell.Y;
                row[2] = item.Cell.Z;
                row[3] = item.Cell.K;
                row[4] = item.FaciesNumber;
                row[InitialBindingIndex] = item.Value;
                this.underlyingData[index] = row;
                index++;
            }

            // Keeps the raw values; detrending never changes this collection.
            this.InputData = data.Select(i => i.Value).ToArray();

            // The first pass charts the raw column and records each trend's datum instead of
            // retrending.
            DoBind(false);
        }

        /// <summary>
        /// Fits and binning read these limits, so new values take effect at the next fit or rebind.
        /// </summary>
        public void SetMinimums(double x, double y, double z)
        {
            this.limits['X'].Min = x;
            this.limits['Y'].Min = y;
            this.limits['Z'].Min = z;
        }

        public void SetMaximums(double x, double y, double z)
        {
            this.limits['X'].Max = x;
            this.limits['Y'].Max = y;
            this.limits['Z'].Max = z;
        }

        /// <summary>
        /// Pairs each row's K with its value in the current column, so the result follows the
        /// latest detrending.
        /// </summary>
        public IReadOnlyCollection<PropertyValuePoint> GetStratigraphyData()
        {
            return this.underlyingData.Select(row => new PropertyValuePoint((int)row[3], (double)row[bindingIndex])).ToArray();
        }

        /// <summary>
        /// Fits on the points last charted for this view, which after any detrending are retrended
        /// values. trendFits is created in Bind, so Bind must come first.
        /// </summary>
        public void FitTrend(AnalysisTrendType trendType)
        {
            stopwatch.Start();
            var collectionSet = this.analysisDataPointCollectionSets[trendType];

            var limit = GetLimits(trendType);
            var modelFit = this.trendApplicator.Fit(collectionSet.DataPoints, limit.Min, limit.Max);

            this.trendFits[trendType] = modelFit;
            collectionSet.LineDataPoints.ReplaceWith(modelFit.ExportToPoints());
            collectionSet.TrendDataPoints.ReplaceWith(modelFit.FittingPoints);
            stopwatch.Stop();
            this.log.Add("Fitting: " + stopwatch.ElapsedMilliseconds);
            stopwatch.Reset();

            Detrend(trendType);
        }

        /// <summary>
        /// Replaces the fitted model's control points with edited ones, ordered by measure, then
        /// redraws the line and redoes detrending. The trend must already be fitted, or the lookup
        /// throws KeyNotFoundException.
        /// </summary>
        public void AdjustTrend(AnalysisTrendType trendType, IReadOnlyCollection<PropertyValuePoint> trendPoints)
        {
            var modelFit = this.trendFits[trendType];
            modelFit.FittingPoints = trendPoints.OrderBy(x => x.MeasureValue).ToArray();

            var collectionSet = this.analysisDataPointCollectionSets[trendType];
            collectionSet.LineDataPoints.ReplaceWith(modelFit.ExportToPoints());

            Detrend(trendType);
        }

        /// <summary>
        /// Lazy CSV whose header names all ten row slots; invariant culture keeps a point as the
        /// decimal separator.
        /// </summary>
        public IEnumerable<string> ExportData()
        {
            yield return "X, Y, Z, K, FN, PV, f1(PV), f2(PV), f3(PV), f4(PV)";
            foreach (var row in this.underlyingData)
            {
                yield return string.Join(",", row.Select(value => Convert.ToString(value, CultureInfo.InvariantCulture)));
            }
        }

        private void DoBind(bool reApplyTrend)
        {
            stopwatch.Start();
            BindData(AnalysisTrendType.MapX, limits['X'], reApplyTrend);
            BindData(AnalysisTrendType.MapY, limits['Y'], reApplyTrend);
            BindData(AnalysisTrendType.Depth, limits['Z'], reApplyTrend);

            // Bind returns output data for correct property currently being returned
            this.OutputData = this.underlyingData.Select(row => (double)row[bindingIndex]).ToArray();
            stopwatch.Stop();
            this.log.Add("Rebind: " + stopwatch.ElapsedMilliseconds);
            stopwatch.Reset();
        }

        /// <summary>
        /// The trend type's numeric value is used as the column index of its measure in each row.
        /// </summary>
        private void BindData(AnalysisTrendType trendType, LimitDefinition limit, bool reApplyTrend)
        {
            var collectionSet = this.analysisDataPointCollectionSets[trendType];

            // get the relevant points for charting from the array
            var dataPoints = this.underlyingData.Select(row => new PropertyValuePoint((double)row[(int)trendType], (double)row[bindingIndex])).ToArray();
            if (reApplyTrend)
            {
                dataPoints = Retrend(trendType, dataPoints).ToArray();
                collectionSet.DataPoints.ReplaceWith(dataPoints);
            }
            else
            {
                collectionSet.DataPoints.ReplaceWith(dataPoints);
                // The model fitted here on raw values is not kept; only its datum is stored, for
                // use by Retrend.
                var bindLimits = GetLimits(trendType);
                var modelFit = this.trendApplicator.Fit(dataPoints, bindLimits.Min, bindLimits.Max);
                this.datumValues[trendType] = modelFit.Datum.PropertyValue;
            }

            // get the binned/extracted data for charting
            var binnedData = dataBinner.GetBinnedData(dataPoints, NumberOfBins, Convert.ToInt32(limit.Min), Convert.ToInt32(limit.Max)).ToArray();

            collectionSet.BinnedPoints.ReplaceWith(binnedData);
            var pointCollection = pointExtractor.ExtractPoints(binnedData);

            collectionSet.MidPoints.ReplaceWith(pointCollection);
        }

        /// <summary>
        /// A trend detrended for the first time takes the column after bindingIndex; a refitted
        /// trend reuses its own column.
        /// </summary>
        private void Detrend(AnalysisTrendType trendType)
        {
            if (detrendingDisabled) return;
            stopwatch.Start();

            // binding index for this trend is being modified
            var replacingBindingIndex = this.bindingIndexes.ContainsKey(trendType);

            // a new trend gets the next binding index, an existing trend reuses its own
            int trendBindingIndex;
            if (!replacingBindingIndex)
            {
                trendBindingIndex = bindingIndex + 1;
                this.trendTypeByIndex[trendBindingIndex] = trendType;
                this.bindingIndexes.Add(trendType, trendBindingIndex);
            }
            else
            {
                trendBindingIndex = bindingIndexes[trendType];
            }

            // apply all detrending
            var index = trendBindingIndex;
            // A do-while, so a new trend, whose column is one past bindingIndex, still gets its
            // single pass. Refitting an earlier trend recomputes its column and every later one,
            // since each column is computed from the one before. Example: X in 6 and Y in 7;
            // refitting X redoes 6, then 7.
            do
            {
                ApplyDetrending(index);
                index++;
            }
            while (index <= bindingIndex);

            if (!replacingBindingIndex)
            {
                // a new trend was added, so bind to its detrended values
                this.bindingIndex = trendBindingIndex;
            }

            stopwatch.Stop();
            this.log.Add("Detrending: " + stopwatch.ElapsedMilliseconds);
            stopwatch.Reset();

            // Recharts every view from the current column, retrending each one.
            DoBind(true);
        }

        /// <summary>
        /// Computes one detrended column from the column before it. Example: previous value 10,
        /// model value 7 at the row's measure, datum 2, giving 5. The datum is 0 when that trend
        /// was never charted with one.
        /// </summary>
        private void ApplyDetrending(int index)
        {
            var datum = 0.0;
            var trendType = this.trendTypeByIndex[index];
            if (this.datumValuesUsed.ContainsKey(trendType))
            {
                datum = datumValuesUsed[trendType];
            }

            var modelFit = this.trendFits[trendType];
            foreach (var row in this.underlyingData)
            {
                var x = (double)row[(int)trendType];
                var pv = (double)row[index - 1];
                var result = pv - modelFit.Apply(x) + datum;
                row[index] = result;
            }
        }

        /// <summary>
        /// A lazy iterator, so the datumValuesUsed write runs only when BindData enumerates it with
        /// ToArray. For a fitted trend, adds its model back: a charted value of 3 with a model
        /// value of 7 becomes 10.
        /// </summary>
        private IEnumerable<PropertyValuePoint> Retrend(AnalysisTrendType trendType, IEnumerable<PropertyValuePoint> dataPoints)
        {
            if (this.trendFits.ContainsKey(trendType))
            {
                var modelFit = this.trendFits[trendType];
                foreach (var point in dataPoints)
                {
                    yield return new PropertyValuePoint(point.MeasureValue, point.PropertyValue + modelFit.Apply(point.MeasureValue));
                }
            }
            else
            {
                // detrending with the datum of previous trend
                var datum = datumValues[trendType];
                this.datumValuesUsed[trendType] = datum;


                foreach (var point in dataPoints)
                {
                    yield return new PropertyValuePoint(point.MeasureValue, point.PropertyValue + datum);
                }
            }
        }

        /// <summary>
        /// Any other trend type gets new limits of zero.
        /// </summary>
        private LimitDefinition GetLimits(AnalysisTrendType trendType)
        {
            switch (trendType)
            {
                case AnalysisTrendType.MapX:
                    return limits['X'];
                case AnalysisTrendType.MapY:
                    return limits['Y'];
                case AnalysisTrendType.Depth:
                    return limits['Z'];
                default:
                    return new LimitDefinition();
            }
        }

        /// <summary>
        /// Rounds down, so 3.7 gives 3 and -3.2 gives -4.
        /// </summary>
        public double GetMinimumValue()
        {
            return Math.Floor(this.propertyValueLimits.Min);
        }
        
        /// <summary>
        /// Adds 20 percent and rounds to one decimal, so a maximum of 7 gives 8.4.
        /// </summary>
        public double GetMaximumValue()
        {
            return Math.Round(propertyValueLimits.Max * 1.2, 1, MidpointRounding.AwayFromZero);
        }

       
        /// <summary>
        /// Mutable, and the instances in limits are shared, so GetLimits returns the values last
        /// set.
        /// </summary>
        private class LimitDefinition
        {
            public double Min { get; set; }
            public double Max { get; set; }
        }
    }
}
