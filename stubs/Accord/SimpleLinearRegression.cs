// Stand-in for Accord.NET's SimpleLinearRegression (Accord.NET is not served here): only what VeldeZo calls.
namespace Accord.Statistics.Models.Regression.Linear
{
    using MathNet.Numerics;

    /// <summary>
    /// A least-squares line y = Slope * x + Intercept.
    /// </summary>
    public class SimpleLinearRegression
    {
        public double Slope { get; private set; }

        public double Intercept { get; private set; }

        public void Regress(double[] x, double[] y)
        {
            var line = Fit.Line(x, y);
            Intercept = line.Item1;
            Slope = line.Item2;
        }

        public double Compute(double x)
        {
            return Slope * x + Intercept;
        }
    }
}
