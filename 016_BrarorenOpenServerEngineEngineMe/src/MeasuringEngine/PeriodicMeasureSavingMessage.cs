/*
 * Carries no data beyond the base message; its type alone is the signal.
 */
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.MeasuringEngine
{
    public class PeriodicMeasureSavingMessage:AGatewayMessageBase 
    {
        public PeriodicMeasureSavingMessage()
        {

        }
    }
}
