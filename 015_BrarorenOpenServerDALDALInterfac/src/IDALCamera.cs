namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using System.Collections.Generic;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// Define all methods need from a store system to manage Cameras
    /// </summary>
    public interface IDALCamera
    {
        /// <summary>
        /// Get all camera stored.
        /// </summary>
        /// <returns>All camera stored</returns>
        List<CameraBOV4> GetCameras();

        /// <summary>
        /// Get camera with given ID.
        /// </summary>
        /// <param name="id">ID of camera to find</param>
        /// <returns>Camera found</returns>
        CameraBOV4 GetCameraByID(int id);

        /// <summary>
        /// Gets the camera with given name.
        /// </summary>
        /// <param name="name">Name of camera to find</param>
        /// <returns>Camera found</returns>
        List<CameraBOV4> GetCamerasByName(string name);

        /// <summary>
        /// Gets the camera with given URN.
        /// </summary>
        /// <param name="urn">URN of camera to find</param>
        /// <returns>Camera found</returns>
        CameraBOV4 GetCameraByUrn(string urn);

        /// <summary>
        /// Gets the camera's ID with given URN.
        /// </summary>
        /// <param name="urn">URN of camera to find</param>
        /// <returns>Camera ID found</returns>
        int GetCameraIdByUrn(string urn);

        /// <summary>
        /// Adds a new camera with given properties.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="cameraModelID">The camera model identifier.</param>
        /// <param name="urn">The URN.</param>
        /// <param name="addressIP">The address ip.</param>
        /// <param name="port">The port.</param>
        /// <param name="login">The login.</param>
        /// <param name="password">The password.</param>
        /// <param name="authenticate">if set to <c>true</c> [authenticate].</param>
        /// <param name="listGroupID">The list group identifier.</param>
        /// <param name="description">The description</param>
        /// <param name="baseType">The base type</param>
        /// <returns>New managed camera</returns>
        CameraBO AddCamera(string name, string icon, string cameraModelID, string urn, string addressIP, int port, string login, string password, bool authenticate, List<int> listGroupID, string description, string baseType);

        /// <summary>
        /// Adds the camera.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="cameraModelID">The camera model ID.</param>
        /// <param name="urn">The URN.</param>
        /// <param name="addressIP">The address ip.</param>
        /// <param name="port">The port.</param>
        /// <param name="login">The login.</param>
        /// <param name="password">The password.</param>
        /// <param name="authenticate">if set to <c>true</c> [authenticate].</param>
        /// <param name="listGroupID">The list group ID.</param>
        /// <param name="resolutionID">The resolution ID.</param>
        /// <param name="framerateID">The framerate ID.</param>
        /// <param name="compressionID">The compression ID.</param>
        /// <param name="rotationID">The rotation ID.</param>
        /// <param name="streamID">The stream ID.</param>
        /// <param name="panEnabled">if set to <c>true</c> [pan enabled].</param>
        /// <param name="tiltEnabled">if set to <c>true</c> [tilt enabled].</param>
        /// <param name="zoomEnabled">if set to <c>true</c> [zoom enabled].</param>
        /// <param name="presetNumber">The preset number.</param>
        /// <param name="presetEnabled">if set to <c>true</c> [preset enabled].</param>
        /// <param name="patrolEnabled">if set to <c>true</c> [patrol enabled].</param>
        /// <param name="patrolSpeed">The patrol speed.</param>
        /// <param name="channelID">The channel ID.</param>
        /// <param name="stillImageUrl">The still image URL.</param>
        /// <param name="videoUrl">The video URL.</param>
        /// <param name="publicationScope">The publication scope.</param>
        /// <param name="presets">The presets.</param>
        /// <param name="description">The description.</param>
        /// <param name="baseType">Type of the base.</param>
        /// <param name="isSipDoorphone">The is sip doorphone?</param>
        /// <param name="sipConfigurationVersion">The SIP configuration version.</param>
        /// <param name="sipCallList">The play list.</param>
        /// <returns>
        /// New managed camera
        /// </returns>
        CameraBOV4 AddCamera(string name, string icon, string cameraModelID, string urn, string addressIP, int port, string login, string password, bool authenticate,
            List<int> listGroupID, string resolutionID, string framerateID, string compressionID, string rotationID, string streamID,
            bool panEnabled, bool tiltEnabled, bool zoomEnabled, int presetNumber, bool presetEnabled, bool patrolEnabled, string patrolSpeed,
            string channelID, string stillImageUrl, string videoUrl, int publicationScope, List<CameraPresetBO> presets, string description, string baseType, 
            bool isSipDoorphone, System.Guid sipConfigurationVersion, string sipCallList, int sipDoorphoneNumber, int dtmfMode, int dtmfDoor, int dtmfLight);

        /// <summary>
        /// Updates the camera.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <returns>
        /// Updated camera
        /// </returns>
        CameraBOV4 SetCamera(CameraBOV4 camera);

        /// <summary>
        /// Duplicates the camera.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <returns>New camera duplicated</returns>
        CameraBOV4 DuplicateCamera(CameraBOV4 camera);

        /// <summary>
        /// Removes from the system.
        /// </summary>
        /// <param name="cameraID">The camera identifier.</param>
        void RemoveCamera(int cameraID);

        /// <summary>
        /// Removes the cameras from the system.
        /// </summary>
        /// <param name="camerasID">The cameras identifier.</param>
        /// <returns>number of cameras remove from database</returns>
        int RemoveCameras(List<int> camerasID);

        /// <summary>
        /// Gets the name of the same presets from the same camera.
        /// </summary>
        /// <param name="cameraID">The name of the same presets from the same camera.</param>
        /// <param name="presetName">Name of the preset.</param>
        /// <returns>Collection of camera presets name.</returns>
        List<string> GetCameraPresetNameList(int cameraID, string presetName);

        /// <summary>
        /// Gets all camera presets.
        /// </summary>
        /// <param name="includePreview">if set to <c>true</c> [include preview].</param>
        /// <returns>Collection of camera presets.</returns>
        List<CameraPresetBO> GetAllCameraPresets(bool includePreview);

        /// <summary>
        /// Gets the camera presets.
        /// </summary>
        /// <param name="cameraID">The camera identifier.</param>
        /// <returns>Collection of camera presets.</returns>
        List<CameraPresetBO> GetCameraPresets(int cameraID);

        /// <summary>
        /// Adds the camera preset.
        /// </summary>
        /// <param name="cameraPreset">The camera preset.</param>
        /// <returns>Camera preset created.</returns>
        CameraPresetBO AddCameraPreset(CameraPresetBO cameraPreset);

        /// <summary>
        /// Updates the camera preset.
        /// </summary>
        /// <param name="preset">The preset.</param>
        /// <returns>Camera preset updated.</returns>
        CameraPresetBO SetCameraPreset(CameraPresetBO preset);

        /// <summary>
        /// Gets the camera preset by ID.
        /// </summary>
        /// <param name="presetID">The preset ID.</param>
        /// <returns>The camera preset</returns>
        CameraPresetBO GetCameraPresetByID(int presetID);

        /// <summary>
        /// Removes the camera preset.
        /// </summary>
        /// <param name="presetId">The preset identifier.</param>
        void RemoveCameraPreset(int presetId);

        /// <summary>
        /// Removes the camera presets.
        /// </summary>
        /// <param name="camera">The camera.</param>
        void RemoveCameraPresets(CameraBO camera);

        /// <summary>
        /// Gets the cameras archives.
        /// </summary>
        /// <returns>Size of camera archive in system</returns>
        int GetCamerasArchivesSize();

        /// <summary>
        /// Get the camera URN with given ID.
        /// </summary>
        /// <param name="cameraId">ID of the camera.</param>
        /// <returns>URN of the camera.</returns>
        string GetCameraUrnById(int cameraId);

        /// <summary>
        /// Get the camera presets count.
        /// </summary>
        /// <returns>Count of camera presets</returns>
        int GetCameraPresetsCount();

        /// <summary>
        /// Occurs when [camera changed].
        /// </summary>
        event DataSourceChangedEventHandler<CameraBO> CameraChanged;

        /// <summary>
        /// Occurs when [camera preset changed].
        /// </summary>
        event DataSourceChangedEventHandler<CameraPresetBO> CameraPresetChanged;

        /// <summary>
        /// Occurs when [camera archive changed].
        /// </summary>
        event DataSourceChangedEventHandler<CameraArchiveBOV4> CameraArchiveChanged;
    }
}
