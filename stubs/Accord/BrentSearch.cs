// Stand-in for Accord.NET's BrentSearch (Accord.NET is not served here): only what VeldeZo calls.
namespace Accord.Math.Optimization
{
    using System;

    /// <summary>
    /// Finds the minimum of a function of one variable between two bounds.
    /// </summary>
    /// <remarks>
    /// MathNet.Numerics' GoldenSectionMinimizer refuses bounds whose first inner point does not bracket the minimum,
    /// as when the minimum lies at or near a bound, so the golden-section search, which keeps to the bounds, is done here.
    /// </remarks>
    public class BrentSearch
    {
        private const double Tolerance = 1e-8;
        private static readonly double GoldenRatio = (Math.Sqrt(5) - 1) / 2;

        private readonly Func<double, double> function;
        private readonly double lowerBound;
        private readonly double upperBound;

        public BrentSearch(Func<double, double> function, double lowerBound, double upperBound)
        {
            this.function = function;
            this.lowerBound = lowerBound;
            this.upperBound = upperBound;
        }

        public double Solution { get; private set; }

        public bool Minimize()
        {
            double a = lowerBound, b = upperBound;
            double c = b - GoldenRatio * (b - a), d = a + GoldenRatio * (b - a);
            double fc = function(c), fd = function(d);
            while (b - a > Tolerance * (1 + Math.Abs(a) + Math.Abs(b)))
            {
                if (fc < fd)
                {
                    b = d;
                    d = c;
                    fd = fc;
                    c = b - GoldenRatio * (b - a);
                    fc = function(c);
                }
                else
                {
                    a = c;
                    c = d;
                    fc = fd;
                    d = a + GoldenRatio * (b - a);
                    fd = function(d);
                }
            }

            Solution = (a + b) / 2;
            return true;
        }
    }
}
