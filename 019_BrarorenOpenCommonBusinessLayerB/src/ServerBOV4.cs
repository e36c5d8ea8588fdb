/*
 * Adds a gas coefficient to ServerBOV3, so its constructor takes twenty-four arguments.
 */
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class ServerBOV4 : ServerBOV3
    {
        /// <summary>
        /// Any double is accepted, both here and through the setter after construction.
        /// </summary>
        private double m_GasCoefficient;

        public double GasCoefficient
        {
            get { return m_GasCoefficient; }
            set { m_GasCoefficient = value; }
        }

        /// <summary>
        /// Passes the first twenty-three arguments to ServerBOV3. Construction runs ServerBO,
        /// ServerBOV2, ServerBOV3 and then this body, so the gas coefficient is the last value
        /// written.
        /// </summary>
        public ServerBOV4(string urn, string name, DateTime lastStartTime, int journalSize, int logSize, int cameraArchiveSize, int maxDevice, int maxCamera, int maxSequence, int maxLocation, int houseStatusID, double longitude, double latitude, string cityName, string password, bool clientRestricted, bool clientSettingsRestricted, string databaseVersion, bool isPublicationAutomatic, bool isRemoteAccessActivated, string currencySymbol, int maxMeasures, string securityGlobalCode, double gasCoefficient)
            : base(urn, name, lastStartTime, journalSize, logSize, cameraArchiveSize, maxDevice, maxCamera, maxSequence, maxLocation, houseStatusID, longitude, latitude, cityName, password, clientRestricted, clientSettingsRestricted, databaseVersion, isPublicationAutomatic, isRemoteAccessActivated, currencySymbol, maxMeasures, securityGlobalCode)
        {
            m_GasCoefficient = gasCoefficient;
        }
    }
}
