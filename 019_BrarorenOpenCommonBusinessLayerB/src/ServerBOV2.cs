/*
 * Extends ServerBO with a currency symbol and a measure limit, passing every other server setting
 * straight through to the base constructor.
 */
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class ServerBOV2 : ServerBO
    {
        private string m_CurrencySymbol;
        private int m_MaxMeasures;

        public string CurrencySymbol
        {
            get { return m_CurrencySymbol; }
            set { m_CurrencySymbol = value; }
        }

        public int MaxMeasures
        {
            get { return m_MaxMeasures; }
            set { m_MaxMeasures = value; }
        }

        /// <summary>
        /// The first twenty arguments go to ServerBO in the same positional order. Many
        /// neighbouring parameters share a type (int, bool, string), so a swapped argument here or
        /// in a subclass still compiles. The base constructor runs before the two new fields are
        /// set.
        /// </summary>
        public ServerBOV2(string urn, string name, DateTime lastStartTime, int journalSize, int logSize, int cameraArchiveSize, int maxDevice, int maxCamera, int maxSequence, int maxLocation, int houseStatusID, double longitude, double latitude, string cityName, string password, bool clientRestricted, bool clientSettingsRestricted, string databaseVersion, bool isPublicationAutomatic, bool isRemoteAccessActivated, string currencySymbol, int maxMeasures)
            : base(urn, name, lastStartTime, journalSize, logSize, cameraArchiveSize, maxDevice, maxCamera, maxSequence, maxLocation, houseStatusID, longitude, latitude, cityName, password, clientRestricted, clientSettingsRestricted, databaseVersion, isPublicationAutomatic, isRemoteAccessActivated)
        {
            m_CurrencySymbol = currencySymbol;
            m_MaxMeasures = maxMeasures;
        }
    }
}
