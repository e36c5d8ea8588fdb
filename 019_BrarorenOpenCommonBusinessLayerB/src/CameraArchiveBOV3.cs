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
    public class CameraArchiveBOV3:CameraArchiveBOV2
    {
        /// <summary>
        /// Protected variable that holds the size of the archive.
        /// </summary>
        protected Int32 m_Size;

        /// <summary>
        /// Gets or sets the size of the archive.
        /// </summary>
        /// <value>
        /// The size.
        /// </value>
        public Int32 Size
        {
          // No range check is done, so negative sizes are stored as given.
          set{ m_Size = value;}
          get{ return m_Size;}
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CameraArchiveBOV3"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="cameraUrn">The camera URN.</param>
        /// <param name="date">The date.</param>
        /// <param name="cameraName">Name of the camera.</param>
        /// <param name="notificationId">The notification id.</param>
        /// <param name="size">The size.</param>
        public CameraArchiveBOV3(int id, string cameraUrn, DateTime date, string cameraName, Guid notificationId, Int32 size)
            : base(id, cameraUrn, date, cameraName, notificationId)
        {
          m_Size = size;
        }

      /// <summary>
      /// Initializes a new instance of the <see cref="CameraArchiveBOV3"/> class.
      /// </summary>
        public CameraArchiveBOV3()
            : base()
        { 
        }


        /// <summary>
        /// Checks if two CameraArchiveBOV3 are equals
        /// </summary>
        /// <param name="obj">The object to check.</param>
        /// <returns>
        /// <c>true</c> if the objects are identicals, <c>false</c> otherwise.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null obj or an archive that is not a CameraArchiveBOV3, such as a
            // CameraArchiveBOV2, is not equal.
            if (!(obj is CameraArchiveBOV3))
                return false;

            bool retVal = base.Equals(obj);

            if (((CameraArchiveBOV3)obj).Size != this.Size)            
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
            return base.GetHashCode();
        }

        /// <summary>
        /// Gets the camera urn in URL.
        /// </summary>
        /// <value>
        /// The camera urn in URL.
        /// </value>
        public string CameraUrnInUrl
        {
          // Replaces every ':' with '_' so the URN can go into a URL. For example, a:b:c becomes
          // a_b_c.
          get 
          { 
            string retVal=null;
            
            // A null or empty URN gives null, not an empty string.
            if(!string.IsNullOrEmpty(CameraUrn))
              retVal = CameraUrn.Replace(':','_');
              
            return retVal;}
        }
    }
}
