/*
 * Reports an import step with an ImportState, the transfer flags and offset, and any captured
 * exception.
 */
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ImportStatusData
    {
        public ImportState Status;

        public bool BeginBackup;

        public bool EndBackup;

        public int CurrentBackupOffset;

        public Exception SystemError;
    }
}
