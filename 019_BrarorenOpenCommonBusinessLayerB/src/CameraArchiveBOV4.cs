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
    public class CameraArchiveBOV4:CameraArchiveBOV3
    {
        /// <summary>
        /// Protected variable that holds the ArchivePath
        /// </summary>
        protected string m_ArchivePath;

        /// <summary>
        /// Gets or sets the ArchivePath.
        /// </summary>
        /// <value>
        /// The ArchivePath.
        /// </value>
      public string ArchivePath
        {
          set{ m_ArchivePath = value;}
          get{ return m_ArchivePath;}
        }

      /// <summary>
      /// The archive path comes before notificationId in this parameter list, unlike the base
      /// constructor order.
      /// </summary>
      public CameraArchiveBOV4(int id,string cameraUrn,DateTime date,string cameraName,string archivePath,Guid notificationId,Int32 size)
            :base(id, cameraUrn, date, cameraName, notificationId, size)
      {
        m_ArchivePath = archivePath;
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="CameraArchiveBOV4"/> class.
      /// </summary>
      public CameraArchiveBOV4()
        : base()
      { 
      }

        /// <summary>
        /// Checks if two CameraArchiveBOV4 are equals
        /// </summary>
        /// <param name="obj">The object to check.</param>
        /// <returns>
        /// <c>true</c> if the objects are identicals, <c>false</c> otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            // CameraArchiveBOV3.Equals runs first, so all earlier field checks happen before the
            // path check.
            if (!(obj is CameraArchiveBOV4))
                return false;

            bool retVal = base.Equals(obj);

            // The path is compared ordinally with ==. Two archives with null paths are equal, but
            // a null path and an empty path are not.
            if (((CameraArchiveBOV4)obj).ArchivePath != this.ArchivePath)            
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
            // ArchivePath is not part of the hash.
            return base.GetHashCode();
        }
    }
}
