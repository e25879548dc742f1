/*
 * Hosts a Syncfusion chart whose trend spline the user edits with the mouse. The control starts
 * locked, so mouse edits are ignored until Unlock is called, and Reset locks it again. A left
 * press grabs the nearest trend point in axis units and the release moves it to the pointer. A
 * right click deletes the nearest point, or the last one if none is near. Each edit raises
 * TrendChanged with an array of the current trend points. Setting GraphOrientation routes through
 * NotifyPropertyChanged, which flips every series between plain and transposed layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using VeldeZo.Core.Model;
using Syncfusion.UI.Xaml.Charts;

namespace VeldeZo.Components.CognitiveControls.Graph
{
    public partial class SplineGraphControl : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Adornment symbol size in the vertical layout; SetOrientation swaps the two values for
        /// the horizontal layout.
        /// </summary>
        private const int SymbolWidth = 35;
        private const int SymbolHeight = 20;

        private Orientation graphOrientation;
        private bool locked;
        private double? primaryAxisMaximum;
        private double? primaryAxisMinimum;
        private double? secondaryAxisMinimum;
        private double? secondaryAxisMaximum;
        /// <summary>
        /// Passed to TrendDataPoints.AddPoint when a point is added by AddSplinePoint; it is
        /// separate from tolerance, which governs mouse hit testing.
        /// </summary>
        private double pointProximityTolerance;
        private string primaryAxisHeader;
        private string secondaryAxisHeader;
        /// <summary>
        /// Set on a left press and removed from TrendDataPoints on the following release.
        /// </summary>
        private PropertyValuePoint pointToMove;
        private int pointToMoveIndex;

        public event PropertyChangedEventHandler PropertyChanged;
        public event TrendChangedEventHandler TrendChanged;

        /// <summary>
        /// Hit-test radius in axis data units, not pixels, for both left and right clicks.
        /// </summary>
        private double tolerance = 1;
        /// <summary>
        /// Slope bounds used by ColorBadGradientWarnings; steeper segments get a colored strip on
        /// the primary axis.
        /// </summary>
        private double GradientUpperLimit = 1;
        private double GradientLowerLimit = -1;



        /// <summary>
        /// Collections are created before Initialize loads the XAML, and the control starts locked
        /// so the mouse handlers return at once.
        /// </summary>
        public SplineGraphControl()
        {
            locked = true;            
            DataPoints = new PropertyValuePointCollection();
            BinnedPoints = new PropertyValuePointCollection();
            MidPoints = new PropertyValuePointCollection();
            TrendDataPoints = new UserDefinedPointCollection();
            LineDataPoints = new PropertyValuePointCollection();
            SelectedDataPoints = new PropertyValuePointCollection();
            this.Initialize();
        }


        private void Initialize()
        {
            InitializeComponent();
        }

        public double? PrimaryAxisMinimum
        {
            get { return primaryAxisMinimum; }
            set
            {
                primaryAxisMinimum = value;
                NotifyPropertyChanged("PrimaryAxisMinimum");
            }
        }

        public double? PrimaryAxisMaximum
        {
            get { return primaryAxisMaximum; }
            set
            {
                primaryAxisMaximum = value;
                NotifyPropertyChanged("PrimaryAxisMaximum");
            }
        }

        public string PrimaryAxisHeader
        {
            get { return primaryAxisHeader; }
            set
            {
                primaryAxisHeader = value;
                NotifyPropertyChanged("PrimaryAxisHeader");
            }
        }

        public string SecondaryAxisHeader
        {
            get { return secondaryAxisHeader; }
            set
            {
                secondaryAxisHeader = value;
                NotifyPropertyChanged("SecondaryAxisHeader");
            }
        }

        public double? SecondaryAxisMinimum
        {
            get { return secondaryAxisMinimum; }
            set
            {
                secondaryAxisMinimum = value;
                NotifyPropertyChanged("SecondaryAxisMinimum");
            }
        }

        public double? SecondaryAxisMaximum
        {
            get { return secondaryAxisMaximum; }
            set
            {
                secondaryAxisMaximum = value;
                NotifyPropertyChanged("SecondaryAxisMaximum");
            }
        }

        /// <summary>
        /// A null assignment is ignored and raises no notification, so the previous tolerance stays
        /// in effect.
        /// </summary>
        public double? PointProximityTolerance
        {
            get { return pointProximityTolerance; }
            set
            {
                if (!value.HasValue) return;
                pointProximityTolerance = (double)value;
                NotifyPropertyChanged("PointProximityTolerance");
            }
        }

        /// <summary>
        /// Each assignment, even of the same value, reapplies the series layout through
        /// NotifyPropertyChanged.
        /// </summary>
        public Orientation GraphOrientation
        {
            get { return graphOrientation; }
            set
            {
                graphOrientation = value;
                NotifyPropertyChanged("GraphOrientation");
            }
        }

        public PropertyValuePointCollection DataPoints { get; private set; }
        public PropertyValuePointCollection BinnedPoints { get; private set; }
        public PropertyValuePointCollection MidPoints { get; private set; }
        public UserDefinedPointCollection TrendDataPoints { get; private set; }
        public PropertyValuePointCollection LineDataPoints { get; private set; }
        public PropertyValuePointCollection SelectedDataPoints { get; private set; }


        /// <summary>
        /// A new wrapper is built on every read; SelectedDataPoints is not part of it.
        /// </summary>
        public DataPointCollectionSet DataPointCollectionSet
        {
            get
            {
                return new DataPointCollectionSet(
                    this.DataPoints,
                    this.BinnedPoints,
                    this.MidPoints,
                    this.LineDataPoints,
                    this.TrendDataPoints);
            }
        }

        public void Unlock()
        {
            this.locked = false;
        }

        /// <summary>
        /// A plain reset keeps DataPoints and MidPoints; fullReset clears those too. BinnedPoints
        /// and SelectedDataPoints are left untouched either way.
        /// </summary>
        public void Reset(bool fullReset = false)
        {
            locked = true;
            TrendDataPoints.Clear();
            LineDataPoints.Clear();
            if (!fullReset) return;

            DataPoints.Clear();
            MidPoints.Clear();
        }

        /// <summary>
        /// x becomes the measure value and y the property value; listeners get an array of the
        /// points after the add.
        /// </summary>
        private void AddSplinePoint(double x, double y)
        {
            var newPoint = new PropertyValuePoint() { MeasureValue = x, PropertyValue = y };
            TrendDataPoints.AddPoint(newPoint, pointProximityTolerance);
            if (this.TrendChanged != null)
                this.TrendChanged(this,
                    new TrendChangedEventHandlerArgs() { TrendPoints = TrendDataPoints.ToArray() });
        }

        /// <summary>
        /// Horizontal leaves the series untransposed, uses a 20 by 35 symbol and a top-to-bottom
        /// gradient. Vertical transposes them, uses 35 by 20 and a left-to-right gradient, and
        /// turns mid-point markers into vertical lines.
        /// </summary>
        private void SetOrientation()
        {
            if (this.graphOrientation == Orientation.Horizontal)
            {
                this.dataSeries.IsTransposed = false;
                this.pointSeries.IsTransposed = false;
                this.midPointSeries.IsTransposed = false;
                this.fittedLineSeries.IsTransposed = false;
                this.dataSeries.AdornmentsInfo.SymbolWidth = SymbolHeight;
                this.dataSeries.AdornmentsInfo.SymbolHeight = SymbolWidth;
                var brush = (this.dataSeries.AdornmentsInfo.SymbolInterior as LinearGradientBrush);
                brush.EndPoint = new Point(0, 1);
                this.midPointSeries.AdornmentsInfo.SymbolWidth = 10;
                this.midPointSeries.AdornmentsInfo.SymbolHeight = 1;
                this.midPointSeries.AdornmentsInfo.Symbol = ChartSymbol.HorizontalLine;
            }
            else
            {
                this.dataSeries.IsTransposed = true;
                this.pointSeries.IsTransposed = true;
                this.midPointSeries.IsTransposed = true;
                this.fittedLineSeries.IsTransposed = true;
                this.dataSeries.AdornmentsInfo.SymbolWidth = SymbolWidth;
                this.dataSeries.AdornmentsInfo.SymbolHeight = SymbolHeight;
                var brush = (this.dataSeries.AdornmentsInfo.SymbolInterior as LinearGradientBrush);
                brush.EndPoint = new Point(1, 0);
                this.midPointSeries.AdornmentsInfo.SymbolWidth = 1;
                this.midPointSeries.AdornmentsInfo.SymbolHeight = 10;
                this.midPointSeries.AdornmentsInfo.Symbol = ChartSymbol.VerticalLine;
            }
        }

        private void DataSeries_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (locked) return;

            // The pointer position is shifted into the plot area before PointToValue converts it
            // to axis values.
            var position = e.GetPosition(DataGraph);
            position.X -= DataGraph.SeriesClipRect.Left;
            position.Y -= DataGraph.SeriesClipRect.Top;
            var x = DataGraph.PointToValue(DataGraph.PrimaryAxis, position);
            var y = DataGraph.PointToValue(DataGraph.SecondaryAxis, position);

            var pt = new PropertyValuePoint(x, y);
            // Infinite coordinates ensure an empty trend leaves an infinite distance, which fails
            // the tolerance check below.
            var closest = new PropertyValuePoint(double.NegativeInfinity, double.PositiveInfinity);
            var distanceClosest = double.MaxValue;

            Func<PropertyValuePoint, PropertyValuePoint, double> distance = (p1, p2) =>
                                    Math.Sqrt(
                                        Math.Pow(p1.MeasureValue - p2.MeasureValue, 2) +
                                        Math.Pow(p1.PropertyValue - p2.PropertyValue, 2));

            for (var i = 0; i < TrendDataPoints.Count; i++)
            {
                var p = TrendDataPoints[i];
                var pointDistance = distance(p, pt);

                // Using <= means that, of two equally near points, the later one in the collection
                // wins.
                if (pointDistance <= distanceClosest)
                {
                    closest = p;
                    distanceClosest = pointDistance;
                    pointToMoveIndex = i;
                }
            }

            // Distance mixes both axis scales; for a point at (5, 3) and a click at (5.6, 3.8) it
            // is sqrt(0.36 + 0.64) = 1.0, which still counts as a hit.
            if (distance(closest, pt) > tolerance) return;

            pointToMove = closest;

            // The grabbed point is shown in SelectedDataPoints and the spline is greyed while it
            // is dragged.
            this.SelectedDataPoints.Add(closest);
            ChangeColorOfSpline(Colors.LightGray);

        }

        private void ChangeColorOfSpline(Color newColor)
        {
            this.fittedLineSeries.Interior = new SolidColorBrush(newColor);
        }

        private void DataGraph_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (locked) return;

            // The release position becomes the new location of the point taken on the button
            // press.
            this.SelectedDataPoints.Clear();

            var position = e.GetPosition(DataGraph);
            position.X -= DataGraph.SeriesClipRect.Left;
            position.Y -= DataGraph.SeriesClipRect.Top;
            var x = DataGraph.PointToValue(DataGraph.PrimaryAxis, position);
            var y = DataGraph.PointToValue(DataGraph.SecondaryAxis, position);

            var newPoint = new PropertyValuePoint(x, y);

            this.TrendDataPoints.Remove(pointToMove);

            // A zero proximity tolerance is passed here, unlike AddSplinePoint, which uses
            // PointProximityTolerance.
            this.TrendDataPoints.AddPoint(newPoint, 0.0);


            if (this.TrendChanged != null)
                this.TrendChanged(this,
                    new TrendChangedEventHandlerArgs() { TrendPoints = TrendDataPoints.ToArray() });

            // Restores the spline color changed on the button press.
            ChangeColorOfSpline(Colors.Black);
        }

        void DataGraph_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Deletion is refused while two or fewer trend points remain.
            if (locked || TrendDataPoints.Count <= 2) return;
            var position = e.GetPosition(DataGraph);
            position.X -= DataGraph.SeriesClipRect.Left;
            position.Y -= DataGraph.SeriesClipRect.Top;
            var x = DataGraph.PointToValue(DataGraph.PrimaryAxis, position);
            var y = DataGraph.PointToValue(DataGraph.SecondaryAxis, position);
            var pt = new PropertyValuePoint(x, y);
            var closest = new PropertyValuePoint(double.NegativeInfinity, double.PositiveInfinity);
            var distanceClosest = double.MaxValue;
            
            Func<PropertyValuePoint, PropertyValuePoint, double> distance = (p1, p2) =>
                    Math.Sqrt(
                        Math.Pow(p1.MeasureValue - p2.MeasureValue, 2) + 
                        Math.Pow(p1.PropertyValue - p2.PropertyValue, 2));

            // Same nearest-point search as the left press, without recording an index.
            this.TrendDataPoints.ToList().ForEach(point =>
            {
                var pointDistance = distance(point, pt);
                if (pointDistance <= distanceClosest)
                {
                    closest = point;
                    distanceClosest = pointDistance;
                }
            });

            // A click away from every point removes a point anyway, through
            // RemoveLastPointInserted.
            if (distance(closest, pt) > tolerance)
            {
                RemoveLastPointInserted();
                return;
            }

            this.TrendDataPoints.Remove(closest);

            if (this.TrendChanged != null)
                this.TrendChanged(this,
                    new TrendChangedEventHandlerArgs { TrendPoints = TrendDataPoints.ToArray() });
        }   

        /// <summary>
        /// Existing strips are cleared first so warnings never accumulate. For consecutive line
        /// points (2, 0) and (4, 3) the slope is 3 / 2 = 1.5, above the upper limit, giving a
        /// salmon strip from 2 with width 2.02.
        /// </summary>
        private void ColorBadGradientWarnings()
        {
            ClearBadGradientWarnings();

            for (var i = 0; i < LineDataPoints.Count - 1; i++)
            {
                var current = LineDataPoints[i];
                var next = LineDataPoints[i + 1];
                var rise = next.PropertyValue - current.PropertyValue;
                var run = next.MeasureValue - current.MeasureValue;
                // Points with equal measure values have no defined slope and are skipped.
                if (run == 0) continue;

                var gradient = rise / run;

                if (gradient > GradientUpperLimit)
                {
                    var stripLine = new ChartStripLine
                    {
                        Start = current.MeasureValue,
                        Width = run * 1.01,
                        Background = new SolidColorBrush(Colors.LightSalmon)
                    };
                    DataGraph.PrimaryAxis.StripLines.Add(stripLine);
                }

                if (gradient < GradientLowerLimit)
                {
                    var stripLine = new ChartStripLine
                    {
                        Start = current.MeasureValue,
                        Width = run * 1.01,
                        Background = new SolidColorBrush(Colors.LightBlue)
                    };
                    DataGraph.PrimaryAxis.StripLines.Add(stripLine);
                }
            }
        }

        private void ClearBadGradientWarnings()
        {
            DataGraph.PrimaryAxis.StripLines.Clear();
        }

        /// <summary>
        /// Removes the final element in the collection's enumeration order, but never drops the
        /// trend below two points.
        /// </summary>
        void RemoveLastPointInserted()
        {
            if (this.TrendDataPoints.Count == 2) return;
            this.TrendDataPoints.Remove(this.TrendDataPoints.ToArray().Last());

            if (this.TrendChanged != null)
                this.TrendChanged(this,
                    new TrendChangedEventHandlerArgs() { TrendPoints = TrendDataPoints.ToArray() });
        }

        /// <summary>
        /// Listeners are notified first; only GraphOrientation triggers further work here.
        /// </summary>
        private void NotifyPropertyChanged(string propertyName)
        {
            var handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }

            switch (propertyName)
            {
                case "GraphOrientation":
                    SetOrientation();
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Carries the array of trend points made after each edit, so listeners do not hold the live
    /// collection.
    /// </summary>
    public class TrendChangedEventHandlerArgs
    {
        public PropertyValuePoint[] TrendPoints { get; set; }
    }
}
