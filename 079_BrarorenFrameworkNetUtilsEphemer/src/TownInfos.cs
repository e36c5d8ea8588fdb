using System;

namespace Braroren.Framework.NetUtils.Ephemeride
{
    /// <summary>
    /// Classe d'information ville
    /// </summary>
    public class TownInfos
    {
        #region FIELDS
        /// <summary>
        /// Fields are set only in the constructor. m_Country holds the country code from the
        /// service, and a coordinate missing from the response is 0.
        /// </summary>
        private String m_Country;
        private double m_Latitude;
        private double m_Longitude;
        private String m_Name;
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Nom du pays d'appartenance de la ville
        /// </summary>
        public String Country
        {
            get
            {
                return m_Country;
            }
        }

        /// <summary>
        /// Coordonnée en latitude de la ville en question
        /// </summary>
        public double Latitude
        {
            get
            {
                return m_Latitude;
            }
        }

        /// <summary>
        /// Coordonnée en longitude de la ville en question
        /// </summary>
        public double Longitude
        {
            get
            {
                return m_Longitude;
            }
        }

        /// <summary>
        /// Nom de la ville
        /// </summary>
        public String Name
        {
            get
            {
                return m_Name;
            }
        }
        #endregion

        #region CTORS

        /// <summary>
        /// Longitude comes before latitude here, which is the reverse of the usual order.
        /// </summary>
        public TownInfos(String name, String country, double longitude, double latitude)
        {
            this.m_Name = name;
            this.m_Country = country;
            this.m_Longitude = longitude;
            this.m_Latitude = latitude;
        }
        #endregion

        #region OVERRIDES

        public override string ToString()
        {
 	        return m_Name + " (" + m_Country +")";
        }
        #endregion
    }
}
