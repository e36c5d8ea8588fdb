/*
 * Reports an export step with a content block, an ExportState, the transfer flags and offset, and
 * any captured exception.
 */
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ExportStatusData
    {
        public byte[] Content;

        public ExportState Status;

        public bool BeginBackup;

        public bool EndBackup;

        public int CurrentBackupOffset;

        public Exception SystemError;
    }
}
