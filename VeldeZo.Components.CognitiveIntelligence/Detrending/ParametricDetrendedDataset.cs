/*
 * Pairs a dataset with the trend it is compared against, held either as a list of trend points or
 * as a fitted model, and both classes only store what their constructors receive.
 */
using System.Collections.Generic;
using VeldeZo.Components.CognitiveIntelligence.TrendModel;
using VeldeZo.Core.Model;  
namespace VeldeZo.Components.CognitiveIntelligence.Detrending
{
    public class NonParametricDetrendedDataset
    {

        private List<PropertyValuePoint> nonParametricTrend;
        private List<PropertyValuePoint> dataset;

        public NonParametricDetrendedDataset(List<PropertyValuePoint> trend, List<PropertyValuePoint> dataset)
        {
            this.nonParametricTrend = trend;
            this.dataset = dataset;
        }

    }

    public class ParametricDetrendedDataset
    {

        /// <summary>
        /// The Nth order polynomial
        /// </summary>
        public IModel Trend { get; private set; }

        /// <summary>
        /// The supplied dataset
        /// </summary>
        public List<PropertyValuePoint> Dataset { get; private set; }

        /// <summary>
        /// Stores the caller's list itself, not a copy, so later changes to that list show through
        /// Dataset.
        /// </summary>
        public ParametricDetrendedDataset(IModel trend, List<PropertyValuePoint> dataset)
        {
            this.Trend = trend;
            this.Dataset = dataset;
        }

    }

}
