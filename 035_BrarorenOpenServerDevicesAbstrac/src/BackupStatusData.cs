/*
 * Reports a backup state with an exception field that stays null until assigned.
 */
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class BackupStatusData
    {
        public BackupState Status;
        public System.Exception SystemError;

        public BackupStatusData() { }
    }
}
