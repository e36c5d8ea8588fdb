/*
 * Carries a block of database bytes together with begin and end flags and an offset for the
 * transfer.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class DatabaseImportData
    {
        public byte[] DataBaseContent;

        public bool BeginBackup;

        public bool EndBackup;

        public int CurrentBackupOffset;
    }
}
