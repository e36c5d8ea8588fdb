/*
 * Abstract base for the meters: it keeps the configuration passed at construction and leaves input
 * handling and reset to subclasses. GetLastMeasure returns nothing unless a subclass overrides it.
 */
using log4net;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System;

namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    internal abstract class AMesureMeter : IMesureMeter
    {
        #region Ctor

        internal AMesureMeter(MeasureConfiguration measureConfiguration)
        {
            MesureCfg = measureConfiguration;
        }

        #endregion

        #region IMesureMeter

        public abstract Measure GetMesure(object input);

        public virtual Measure GetLastMeasure(DateTime time)
        {
            // Default for meters that emit nothing at the end of a period.
            return null;
        }

        public abstract void Reset(object meterValue);

        #endregion

        #region Properties
        public MeasureConfiguration MesureCfg { get; set; }
        #endregion
    }
}
