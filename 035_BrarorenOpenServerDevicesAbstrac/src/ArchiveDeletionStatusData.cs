/*
 * Reports an archive deletion state together with an exception, which stays null unless a producer
 * sets it.
 */
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ArchiveDeletionStatusData  
    {
        public ArchiveDeletionState Status;
        public System.Exception SystemError;

        public ArchiveDeletionStatusData() {}
    }
}
