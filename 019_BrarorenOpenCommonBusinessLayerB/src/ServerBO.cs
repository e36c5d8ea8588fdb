/*
 * Holds a server's settings, limits and status as plain values. The only constructor takes all
 * twenty values by position and stores each in its own backing field. Each property then reads or
 * overwrites that field without checks or conversion. Because a constructor is declared, the
 * compiler adds no parameterless one, so every instance starts from the full argument list and can
 * be changed afterwards through the setters.
 */
using System;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Has no base type or serialization attribute, so its state is exactly the twenty fields
    /// below.
    /// </summary>
    public class ServerBO
    {
        #region ATTRIBUTES

        /// <summary>
        /// This size field and the other size and maximum-count fields are plain ints with no lower
        /// bound, so zero or negative values are stored as given.
        /// </summary>
        private int m_CameraArchiveSize;

        private string m_CityName;

        private int m_CurrentHouseStatusID;

        private int m_JournalSize;

        private DateTime m_LastStartTime;

        /// <summary>
        /// Latitude and longitude keep whatever double they receive, including values outside the
        /// usual degree ranges or NaN.
        /// </summary>
        private double m_Latitude;

        private int m_LogSize;

        private double m_Longitude;

        private int m_MaxCameraNumber;

        private int m_MaxDeviceNumber;

        private int m_MaxLocationNumber;

        private int m_MaxSequenceNumber;

        private string m_Name;

        private string m_Urn;

        /// <summary>
        /// Kept as the string it was given and returned unchanged by its getter.
        /// </summary>
        private string m_Password;

        private bool m_ClientRestricted;

        private bool m_ClientSettingsRestricted;

        /// <summary>
        /// Kept as text and never parsed, so comparing versions is left to callers.
        /// </summary>
        private string m_DataBaseVersion;

        private bool m_IsPublicationAutomatic;

        private bool m_IsRemoteAccessActivated;
        #endregion

        #region PROPERTIES

        /// <summary>
        /// Like every property here, the setter overwrites the field directly, so a later set
        /// replaces the constructor's value with no notification.
        /// </summary>
        public int CameraArchiveSize
        {
            get
            {
                return m_CameraArchiveSize;
            }
            set
            {
                m_CameraArchiveSize = value;
            }
        }

        public string CityName
        {
            get
            {
                return m_CityName;
            }
            set
            {
                m_CityName = value;
            }
        }

        public int CurrentHouseStatusID
        {
            get
            {
                return m_CurrentHouseStatusID;
            }
            set
            {
                m_CurrentHouseStatusID = value;
            }
        }

        public int JournalSize
        {
            get
            {
                return m_JournalSize;
            }
            set
            {
                m_JournalSize = value;
            }
        }

        /// <summary>
        /// DateTime is a value type, so the getter returns a copy and its Kind stays as the caller
        /// supplied it.
        /// </summary>
        public DateTime LastStartTime
        {
            get
            {
                return m_LastStartTime;
            }
            set
            {
                m_LastStartTime = value;
            }
        }

        public double Latitude
        {
            get
            {
                return m_Latitude;
            }
            set
            {
                m_Latitude = value;
            }
        }

        public int LogSize
        {
            get
            {
                return m_LogSize;
            }
            set
            {
                m_LogSize = value;
            }
        }

        public double Longitude
        {
            get
            {
                return m_Longitude;
            }
            set
            {
                m_Longitude = value;
            }
        }

        public int MaxCameraNumber
        {
            get
            {
                return m_MaxCameraNumber;
            }
            set
            {
                m_MaxCameraNumber = value;
            }
        }

        public int MaxDeviceNumber
        {
            get
            {
                return m_MaxDeviceNumber;
            }
            set
            {
                m_MaxDeviceNumber = value;
            }
        }

        public int MaxLocationNumber
        {
            get
            {
                return m_MaxLocationNumber;
            }
            set
            {
                m_MaxLocationNumber = value;
            }
        }

        public int MaxSequenceNumber
        {
            get
            {
                return m_MaxSequenceNumber;
            }
            set
            {
                m_MaxSequenceNumber = value;
            }
        }

        /// <summary>
        /// Name and Urn are stored separately and never derived from each other, so changing one
        /// leaves the other as it was.
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public string Urn
        {
            get
            {
                return m_Urn;
            }
            set
            {
                m_Urn = value;
            }
        }

        public string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                m_Password = value;
            }
        }

        /// <summary>
        /// Only stores the flag; nothing here ties it to the Password value.
        /// </summary>
        public bool ClientRestricted
        {
            get
            {
                return m_ClientRestricted;
            }
            set
            {
                m_ClientRestricted = value;
            }
        }

        public bool ClientSettingsRestricted
        {
            get
            {
                return m_ClientSettingsRestricted;
            }
            set
            {
                m_ClientSettingsRestricted = value;
            }
        }

        public string DataBaseVersion
        {
            get
            {
                return m_DataBaseVersion;
            }
            set
            {
                m_DataBaseVersion = value;
            }
        }

        public bool IsPublicationAutomatic
        {
            get
            {
                return m_IsPublicationAutomatic;
            }
            set
            {
                m_IsPublicationAutomatic = value;
            }
        }

        public bool IsRemoteAccessActivated
        {
            get
            {
                return m_IsRemoteAccessActivated;
            }
            set
            {
                m_IsRemoteAccessActivated = value;
            }
        }
        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Parameter order differs from field order, so callers must follow this list. Neighbouring
        /// parameters share a type (four ints for the maximums, two doubles for the coordinates),
        /// so swapped arguments still compile. For example, passing 2.35 then 48.85 stores
        /// longitude 2.35 and latitude 48.85. The maxDevice, maxCamera, maxSequence and maxLocation
        /// arguments map to the matching Max...Number fields, and houseStatusID maps to
        /// m_CurrentHouseStatusID.
        /// </summary>
        public ServerBO(string urn, string name, DateTime lastStartTime, int journalSize, int logSize, int cameraArchiveSize,
                       int maxDevice, int maxCamera, int maxSequence, int maxLocation, int houseStatusID,
                       double longitude, double latitude, string cityName, string password, bool clientRestricted, bool clientSettingsRestricted,
                       string databaseVersion, bool isPublicationAutomatic, bool isRemoteAccessActivated)
        {
            m_Urn = urn;
            m_Name = name;
            m_LastStartTime = lastStartTime;
            m_JournalSize = journalSize;
            m_LogSize = logSize;
            m_CameraArchiveSize = cameraArchiveSize;
            m_MaxDeviceNumber = maxDevice;
            m_MaxCameraNumber = maxCamera;
            m_MaxSequenceNumber = maxSequence;
            m_MaxLocationNumber = maxLocation;
            m_CurrentHouseStatusID = houseStatusID;
            // Longitude comes before latitude here, following the parameter list rather than the
            // field order.
            m_Longitude = longitude;
            m_Latitude = latitude;
            m_CityName = cityName;
            // Null and empty strings are accepted for this and the other string arguments.
            m_Password = password;
            m_ClientRestricted = clientRestricted;
            m_ClientSettingsRestricted = clientSettingsRestricted;
            m_DataBaseVersion = databaseVersion;
            m_IsPublicationAutomatic = isPublicationAutomatic;
            m_IsRemoteAccessActivated = isRemoteAccessActivated;
        }
        #endregion
    }
}
