/*
 * Maps lux readings onto a compressed graph scale. The luminosity item keeps raw lux in Min and
 * Max but reports ProjectedMin and ProjectedMax through LuxMeasureProjectionHelper. The helper
 * interpolates linearly between eight fixed steps. The step table is built on first access and
 * then shared by every conversion and lookup.
 */
using System;
using System.Linq;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Measuring.DataItems
{
    public class LuminosityDataItemViewModel : ExtremaDataItemViewModel
    {
        #region Constructors
        public LuminosityDataItemViewModel(IClockService clockService) : base(clockService)
        {
        }
        #endregion

        #region Methods
        public override string ToString()
        {
            return string.Format("{0} - Unit={1}", base.ToString(), DevicesResources.Lux);
        }
        #endregion

        #region Projection
        /// <summary>
        /// Only the extremes are projected; ProjectedYValue keeps the base behaviour and returns
        /// YValue unchanged.
        /// </summary>
        protected override double GetProjectedMin()
        {
            return LuxMeasureProjectionHelper.ConvertLuxToGraphValue(Min);
        }

        protected override double GetProjectedMax()
        {
            return LuxMeasureProjectionHelper.ConvertLuxToGraphValue(Max);
        }
        #endregion
    }

    /// <summary>
    /// A graph value is a step index plus a fraction, so each interval between two steps takes one
    /// unit on the scale whatever its width in lux.
    /// </summary>
    public static class LuxMeasureProjectionHelper
    {
        private static System.Collections.Generic.List<MeasureProjectionStep> m_Steps;
        public static System.Collections.Generic.List<MeasureProjectionStep> Steps
        {
            get
            {
                // Each step pairs a lux threshold with its graph value. The Ids run from 0 to 7 in
                // ascending threshold order, which the Id - 1 neighbour lookup relies on. The list
                // itself is returned, so any change a caller makes to it affects later
                // conversions.
                return m_Steps ?? (m_Steps = new System.Collections.Generic.List<MeasureProjectionStep>
                                                 {
                                                         new MeasureProjectionStep(0, 0, 0),
                                                         new MeasureProjectionStep(1, 20, 1),
                                                         new MeasureProjectionStep(2, 100, 2),
                                                         new MeasureProjectionStep(3, 300, 3),
                                                         new MeasureProjectionStep(4, 2000, 4),
                                                         new MeasureProjectionStep(5, 10000, 5),
                                                         new MeasureProjectionStep(6, 100000, 6),
                                                         new MeasureProjectionStep(7, 200000, 7),
                                                 });
            } 
        }

        /// <summary>
        /// Finds the first step whose threshold is at or above the reading and interpolates from
        /// the step just below it. Example: 200 lux first fits step 3 at 300; step 2 is (100, 2),
        /// which gives 2 + (200 - 100) / (300 - 100) = 2.5. NaN is passed through unchanged.
        /// </summary>
        public static double ConvertLuxToGraphValue(double luxValue)
        {
            if (Double.IsNaN(luxValue))
            {
                return Double.NaN;
            }

            foreach (MeasureProjectionStep currentStepDefinition in Steps)
            {
                if (luxValue <= currentStepDefinition.MeasureValue)
                {
                    // m_Steps is already filled at this point, because the foreach read it through
                    // Steps.
                    var lowerStepToInterpolate = m_Steps.FirstOrDefault(s => s.Id == currentStepDefinition.Id - 1);
                    if (lowerStepToInterpolate != null)
                    {
                        return lowerStepToInterpolate.ProjectedValue + (luxValue - lowerStepToInterpolate.MeasureValue) / (currentStepDefinition.MeasureValue - lowerStepToInterpolate.MeasureValue);
                    }

                    // Only step 0 has no lower neighbour, so this point is reached only for
                    // readings at or below 0. A reading of exactly 0 returns 0, and a negative
                    // reading throws.
                    if (luxValue == currentStepDefinition.MeasureValue)
                    {
                        return currentStepDefinition.MeasureValue;
                    } 

                    throw new Exception("luxValue out of handled range : " + luxValue);
                }
            }

            // Values above the last threshold of 200000 return the last step's projected value.
            return Steps.Last().ProjectedValue;
        }

        public static MeasureProjectionStep GetStepById(int stepId)
        {
            return Steps.FirstOrDefault(s => s.Id == stepId );
        }

        /// <summary>
        /// Returns the last step whose threshold is at or below the reading, for example step 3 for
        /// 500 lux. It returns null for a negative reading.
        /// </summary>
        public static MeasureProjectionStep GetLowerStepToUse(double luxValue)
        {
            var lowerStep = Steps.LastOrDefault(step => luxValue >= step.MeasureValue || luxValue >= step.MeasureValue && step == Steps.First());
            return lowerStep;
        }

        /// <summary>
        /// Returns the first step whose threshold is at or above the reading, for example step 4
        /// for 500 lux. It returns null for readings above 200000.
        /// </summary>
        public static MeasureProjectionStep GetUpperStepToUse(double luxValue)
        {
            var upperStep = Steps.FirstOrDefault(step => step.MeasureValue >= luxValue || step.MeasureValue > luxValue && step == Steps.Last());
            return upperStep;
        }
    }

    /// <summary>
    /// One row of the projection table: a lux threshold in MeasureValue and the graph value at that
    /// threshold in ProjectedValue.
    /// </summary>
    public class MeasureProjectionStep
    {
        public MeasureProjectionStep(int id, int measureValue, int projectedValue)
        {
            Id = id;
            MeasureValue = measureValue;
            ProjectedValue = projectedValue;
        }

        public int Id { get; set; }

        public int MeasureValue { get; set; }

        public int ProjectedValue { get; set; }
    }
}
