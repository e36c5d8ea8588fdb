/*
 * Extends MethodResult with a validity flag and a security status. The sole constructor sets both
 * once, and they are read-only afterwards.
 */
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class CheckCodeMethodResult : MethodResult
    {
        #region constructor

        public CheckCodeMethodResult(bool isValid, SecurityStatusDataContract securityStatus)
        {
            IsValid = isValid;
            SecurityStatus = securityStatus;
        }

        #endregion

        public bool IsValid { get; private set; }

        /// <summary>
        /// Stored as given, so it is null if the caller passed null.
        /// </summary>
        public SecurityStatusDataContract SecurityStatus { get; private set; }
    }
}
