/*
 * Adds a security global code to ServerBOV2, one step in a chain where each server object version
 * extends the previous one by a few values.
 */
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class ServerBOV3 : ServerBOV2
    {
        private string m_SecurityGlobalCode;

        public string SecurityGlobalCode
        {
            get { return m_SecurityGlobalCode; }
            set { m_SecurityGlobalCode = value; }
        }

        /// <summary>
        /// Forwards the first twenty-two arguments unchanged to ServerBOV2, which forwards to
        /// ServerBO, so every inherited value is assigned before the security code is stored.
        /// </summary>
        public ServerBOV3(string urn, string name, DateTime lastStartTime, int journalSize, int logSize, int cameraArchiveSize, int maxDevice, int maxCamera, int maxSequence, int maxLocation, int houseStatusID, double longitude, double latitude, string cityName, string password, bool clientRestricted, bool clientSettingsRestricted, string databaseVersion, bool isPublicationAutomatic, bool isRemoteAccessActivated, string currencySymbol, int maxMeasures, string securityGlobalCode)
            : base(urn, name, lastStartTime, journalSize, logSize, cameraArchiveSize, maxDevice, maxCamera, maxSequence, maxLocation, houseStatusID, longitude, latitude, cityName, password, clientRestricted, clientSettingsRestricted, databaseVersion, isPublicationAutomatic, isRemoteAccessActivated, currencySymbol, maxMeasures)
        {
            m_SecurityGlobalCode = securityGlobalCode;
        }
    }
}
