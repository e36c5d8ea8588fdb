using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// XML encapsulation container for a camera archive.
    /// </summary>
    public class CameraArchiveBOV2:CameraArchiveBO
    {

        /// <summary>
        /// Identifies the notification that goes with the archive. Guid.Empty is what the
        /// parameterless constructor leaves.
        /// </summary>
        protected Guid m_NotificationId;

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraArchiveBOV2"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="cameraUrn">The camera URN.</param>
        /// <param name="date">The date.</param>
        /// <param name="cameraName">Name of the camera.</param>
        /// <param name="notificationId">The notification id.</param>
        public CameraArchiveBOV2(int id, string cameraUrn, DateTime date, string cameraName, Guid notificationId)
            : base(id, cameraUrn, date, cameraName)
        {
            m_NotificationId = notificationId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraArchiveBOV2"/> class.
        /// </summary>
        public CameraArchiveBOV2()
            : base()
        { 
        }

        /// <summary>
        /// Gets or sets the notification id.
        /// </summary>
        /// <value>
        /// The notification id.
        /// </value>
        public Guid NotificationId
        {
          set{ m_NotificationId = value;}
          get{ return m_NotificationId;}
        }


        /// <summary>
        /// Checks if two CameraArchiveBOV2 are equals
        /// </summary>
        /// <param name="obj">The object to check.</param>
        /// <returns>
        /// <c>true</c> if the objects are identicals, <c>false</c> otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            // The base result is computed first and can then only be turned from true to false.
            bool retVal = base.Equals(obj);

            // If obj is null or of another type, the objects are not equal.
            CameraArchiveBOV2 other = obj as CameraArchiveBOV2;
            if (other == null || other.NotificationId != this.NotificationId)
                retVal = false;
            

            return retVal;
        }

      /// <summary>
      /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
      /// </summary>
      /// <returns>
      /// A hash code for the current <see cref="T:System.Object"/>.
      /// </returns>
        public override int GetHashCode()
        {
            // NotificationId does not affect the hash, which stays consistent with Equals.
            return base.GetHashCode();
        }
    }
}
