namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using System;
    using System.Collections.Generic;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// Define all methods need from a store system to manage Camera Archive
    /// </summary>
    public interface IDALCameraArchive
    {
        /// <summary>
        /// Occurs when [all camera archive cleared].
        /// </summary>
        event OnAllCameraArchiveClearedEventHandler AllCameraArchiveCleared;

        /// <summary>
        /// Fired when all camera archive for a given URN has been cleared.
        /// </summary>
        event Action<string> AllCameraArchiveClearedByUrn;

        /// <summary>
        /// Gets all the camera archives stored in the system.
        /// </summary>
        /// <returns>All camera archive</returns>
        List<CameraArchiveBOV4> GetCameraArchives();

        /// <summary>
        /// get camera archives corrspondig to a given date
        /// </summary>
        /// <param name="date">the search date</param>
        /// <returns>All camera archive</returns>
        List<CameraArchiveBOV4> GetCameraArchives(DateTime date);

        /// <summary>
        /// Gets all the camera archives stored in the system for a given camera URN.
        /// </summary>
        /// <param name="cameraUrn">The URN of camera to find archives.</param>
        /// <returns>
        /// All camera archives for a given camera URN.
        /// </returns>
        List<CameraArchiveBOV4> GetCameraArchivesByCameraUrn(string cameraUrn);

        /// <summary>
        /// Gets all the camera archives stored in the system for a given camera name.
        /// </summary>
        /// <param name="cameraName">The name of camera to find archives.</param>
        /// <returns>
        /// All camera archives for a given camera name.
        /// </returns>
        List<CameraArchiveBOV4> GetCameraArchivesByName(string cameraName);

        /// <summary>
        /// Gets the last camera archives.
        /// </summary>
        /// <param name="count">The count of camera archives.</param>
        /// <returns>the camera archives information</returns>
        List<CameraArchiveBOV4> GetLastCameraArchives(int count);

        /// <summary>
        /// Gets a camera image corresponding to a given message uid.
        /// </summary>
        /// <param name="cameraArchiveID">Message uid</param>
        /// <returns>The image passed as an EncodedByte64 string.</returns>
        string GetCameraImage(int cameraArchiveID);

        /// <summary>
        /// Add a new camera archive in the system with giv en properties
        /// </summary>
        /// <param name="cameraName">Name of the camera.</param>
        /// <param name="cameraUrn">The URN of the camera</param>
        /// <param name="date">Date associated</param>
        /// <param name="imagePath">the path of the image</param>
        /// <param name="imageSize">the size of the image</param>
        /// <param name="notificationId">the notification id in the system</param>
        /// <returns>Return an instance of the new camera archive added.</returns>
        CameraArchiveBOV4 AddCameraArchive(string cameraName, string cameraUrn, DateTime date, string imagePath, int imageSize, Guid notificationId);

        /// <summary>
        /// Remove all given archives 
        /// </summary>
        /// <param name="cameraArchiveID">Archive to remove from the system</param>
        void RemoveCameraArchive(List<int> cameraArchiveID);
                
        /// <summary>
        /// Clears all camera archives in the system.
        /// Use with caution, all data will be lost.
        /// </summary>
        /// <returns>A boolean flag indicating whether the operation succeeded or not.</returns>
        bool ClearCameraArchives();

        /// <summary>
        /// Clears the camera archives for camera.
        /// </summary>
        /// <param name="urn">The URN of camera.</param>
        /// <returns>A boolean flag indicating whether the operation succeeded or not.</returns>
        bool ClearCameraArchivesByCameraUrn(string urn);

        /// <summary>
        /// Gets or sets the maximum size of camera messages the system keeps stored.
        /// </summary>
        /// <value>The maximum size of camera messages.</value>
        int MaxCameraArchiveSize { get; set; }
    }
}
