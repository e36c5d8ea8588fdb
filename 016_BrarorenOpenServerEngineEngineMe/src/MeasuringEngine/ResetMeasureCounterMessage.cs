using Braroren.Framework.Messaging;
using System;

namespace Braroren.Open.Server.Engine.EngineMessage.MeasuringEngine
{
    /// <summary>
    /// Message used to reset a measure counter for a given device property
    /// </summary>
    public class ResetMeasureCounterMessage : AGatewayMessageBase
    {
        /// <summary>
        /// Gets/sets the device urn
        /// </summary>
        public string DeviceUrn { get;  private set; }

        /// <summary>
        /// Gets/sets the property name to reset
        /// </summary>
        public string PropertyName { get;  private set; }

        /// <summary>
        /// Gets/sets the counter value the be rested to
        /// </summary>
        public Object CounterValue { get;  private set; }
        
        /// <summary>
        /// CounterValue is an untyped object, so the receiver must convert it to the type of the
        /// property.
        /// </summary>
        public ResetMeasureCounterMessage(string deviceUrn, string propertyName, Object value)
        {
            this.DeviceUrn = deviceUrn;
            this.PropertyName = propertyName;
            this.CounterValue = value;
        }
    }
}
