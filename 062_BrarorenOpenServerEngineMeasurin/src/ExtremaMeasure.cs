namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    #region Using Directives
    
    using System;
    
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    
    #endregion

    internal class ExtremaMeasure : HourlyWithMinMaxMeasure
    {
        #region Constructors
        /// <summary>
        /// Constructor for ExtremaMeasure
        /// </summary>
        /// <param name="date">The date of the measure.</param>
        /// <param name="value">The value of the measure.</param>
        public ExtremaMeasure(DateTime date, object value)
            : base(date, value)
		{
            // Overrides the Double entry type set by the base constructor, so it must run after
            // base(date, value).
            EntryType = typeof(Extrema);
        }

        /// <summary>
        /// Constructor for ExtremaMeasure
        /// </summary>
        /// <param name="date">The date of the measure.</param>
        /// <param name="value">The value of the measure.</param>
        /// <param name="min">The minimum value of the measure.</param>
        /// <param name="max">The maximum value of the measure.</param>
        public ExtremaMeasure(DateTime date, object value, object min, object max)
            : base(date, value, min, max)
        {
            // Replaces the base Double type while keeping the min and max attributes the base
            // constructor built.
            EntryType = typeof(Extrema);
        }
		#endregion
    }
}
