/*
 * Trend model that stores logistic parameters, but Apply computes its result only by calling the
 * function passed to the constructor.
 */
using System;

namespace VeldeZo.Components.CognitiveIntelligence.TrendModel
{
    class LogisticModel : IModel
    {
        #region Properties
        private double Min { get; set; }

        private double Max { get; set; }

        private double Hill { get; set; }

        private double X50 { get; set; }

        /// <summary>
        /// Apply passes only x to this delegate, so any role of Min, Max, Hill or X50 must already
        /// be built into it.
        /// </summary>
        private readonly Func<double, double> sigmoidFunction;

        #endregion

        #region Constructors

        public LogisticModel(double min, double max, double hill, double x50, Func<double, double> function)
        {
            Min = min;
            Max = max;
            Hill = hill;
            X50 = x50;
            sigmoidFunction = function;
        }

        #endregion

        #region Methods

        public double Apply(double x)
        {
            return sigmoidFunction.Invoke(x);
        }

        #endregion
    }
}
