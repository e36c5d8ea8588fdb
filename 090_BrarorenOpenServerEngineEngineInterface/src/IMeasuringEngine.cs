using System;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Server.Engine.EngineInterface
{
    /// <summary>
    /// The measuring engine (energy and other measures).
    /// </summary>
    public interface IMeasuringEngine : IEngine
    {
        /// <summary>
        /// The measures of one device property between two dates that are still held in memory.
        /// </summary>
        MeasureHistoryBO GetCachedMeasures(int measureId, DateTime start, DateTime end, bool excludeStoredData);
    }
}
