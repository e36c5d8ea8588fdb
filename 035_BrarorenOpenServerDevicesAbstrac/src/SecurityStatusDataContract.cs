/*
 * Holds a blocked flag and an attempt count. The only constructor sets both once, and they are
 * read-only afterwards.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SecurityStatusDataContract
    {
        #region constructor

        public SecurityStatusDataContract(bool isBlocked, int numberOfAttempts)
        {
            IsBlocked = isBlocked;
            NumberOfAttempts = numberOfAttempts;
        }

        #endregion

        public bool IsBlocked { get; private set; }

        public int NumberOfAttempts { get; private set; }
    }
}
