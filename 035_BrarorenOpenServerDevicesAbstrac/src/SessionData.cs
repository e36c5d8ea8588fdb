/*
 * Pairs a session Guid with an ExportState result as public fields.
 */
using System;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SessionData
    {
        
        public Guid SessionId;

        public ExportState Result;
    }
}
