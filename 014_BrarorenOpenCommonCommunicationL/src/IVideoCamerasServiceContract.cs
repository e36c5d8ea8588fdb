using System;
using System.IO;
using System.ServiceModel;
using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /*! \addtogroup ComServerInterface
	 * @{
	 */
    /*! \addtogroup ConfigurationContract
     * @{
     */
    /// <summary>This interface describe the COM3 service's related to system.</summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IVideoCamerasServiceContract
    {
        /// <summary>This service retrieve all xml data.</summary>
        /// <returns>A fully initialized XmlDevicesDataContract.<returns>           
        [OperationContract]
        XmlDevicesDataContract VideoCameraGetXmlDevices();

        /// <summary>This service retrieve all video camera devices.</summary>
        /// <returns>A fully initialized CamerasDataContract.<returns>          
        [OperationContract]
        CamerasDataContract VideoCameraGetDevices();

        /// <summary>This service retrieve a specific camera device.</summary>
        /// <param name="cameraID">The camera number.</param>
        /// <returns>A fully initialized CameraDataContract.<returns>  
        [OperationContract]
        CameraDataContract VideoCameraGetDeviceById(int cameraID);

        /// <summary>This service make a duplicate of a camera device.</summary>
        /// <param name="cameraBO">The camera to duplicate fully initialized.</param>
        /// <param name="name">The name of the duplicate device.</param>
        /// <returns>A fully initialized CameraDataContract.<returns>
        [OperationContract]
        CameraDataContract VideoCameraDuplicateDevice(CameraBO cameraBO, string name);

        /// <summary>This service modified the configuration of a camera device.</summary>
        /// <param name="cameraBO">The camera to modified, must be fully initialized.</param>
        /// <returns>A fully initialized CameraDataContract.<returns> 
        [OperationContract]
        CameraDataContract VideoCameraSetDevice(CameraBO cameraBO);

        /// <summary>This service add a device with specifying only the model and the address IP using the default configuration of the device.</summary>
        /// <param name="cameraModelID">The camera model id.</param>
        /// <param name="baseName">The base name of the instance.</param>
        /// <param name="parentsId">The the Id of Groups on which the device will be add</param>
        /// <returns>A fully initialized CameraDataContract.<returns>         
        [OperationContract]
        CameraDataContract VideoCameraAddDefaultDevice(string cameraModelID, string baseName, List<int> parentsId);

        /// <summary>This service add a new camera device by specify all parameters.</summary>
        /// <param name="name">Name of the device.</param>
        /// <param name="icon">Path of the device's icon. If empty the default device's icon will be uses.</param>
        /// <param name="cameraModelID">ModelID of the camera.</param>
        /// <param name="urn">Path for to access to the device in Dio.</param>
        /// <param name="groupID">List of groups's IDs, which the device belong to.</param>   
        /// <param name="addressIP">IP address of the camera.</param>
        /// <param name="port">The camera access port.</param>
        /// <param name="login">The camera login.</param>
        /// <param name="password">The camera password.</param>
        /// <param name="authenticate">true to enable authentication. false to disable it.</param>
        /// <param name="description">The Description of the device</param>
        /// <returns>A fully initialized CameraDataContract.<returns> 
        [OperationContract]
        CameraDataContract VideoCameraAddDevice(string name, string icon, string cameraModelID, string urn, List<int> groupID,
            string addressIP, int port, string login, string password, bool authenticate, string description);

        /// <summary>This service add a new camera device by specify all parameters.</summary>
        /// <param name="name">Name of the device.</param>
        /// <param name="icon">Path of the device's icon. If empty the default device's icon will be uses.</param>
        /// <param name="cameraModelID">ModelID of the camera.</param>
        /// <param name="urn">Path for to access to the device in Dio.</param>
        /// <param name="groupID">List of groups's IDs, which the device belong to.</param>   
        /// <param name="addressIP">IP address of the camera.</param>
        /// <param name="port">The camera access port.</param>
        /// <param name="login">The camera login.</param>
        /// <param name="password">The camera password.</param>
        /// <param name="authenticate">true to enable authentication. false to disable it.</param>
        /// <param name="resolutionID">The resolution ID of the camera.</param>
        /// <param name="framerateID">The framerate ID of the camera</param>
        /// <param name="compressionID">The compression ID of the camera.</param>
        /// <param name="rotationID">The rotation ID of the camera.</param>
        /// <param name="streamID">The stream ID of the camera.</param>
        /// <param name="panEnabled">Set if it is possible to the camera to move left and right.</param>
        /// <param name="tiltEnabled">Set if it is possible to the camera to move up and down.</param>
        /// <param name="zoomEnabled">Set if it is possible to the camera to zoom.</param>
        /// <param name="presetEnabled">Set if it is possible to the camera to have multiple positions registered.</param>
        /// <param name="patrolEnabled">Set if it is possible to the camera to go and from to the presets.</param>
        /// <param name="patrolSpeed">The speed of the camera between each preset in the patrol mode.</param>
        /// <param name="channelID">The channel priority of video archive.</param>
        /// <param name="presets">The list of presets of the camera.</param>
        /// <param name="description">The Description of the device</param>        
        /// <returns>A fully initialized CameraDataContract.<returns> 
        [OperationContract]
        CameraDataContract VideoCameraAddDeviceWithOptions(string name, string icon, string cameraModelID, string urn, List<int> groupID,
            string addressIP, int port, string login, string password, bool authenticate, string resolutionID, string framerateID, string compressionID,
            string rotationID, string streamID, bool panEnabled, bool tiltEnabled, bool zoomEnabled, bool presetEnabled, bool patrolEnabled, string patrolSpeed,
            string channelID, List<CameraPresetBO> presets, string description);

        /// <summary>This service remove an existing camera device from the database.</summary>
        /// <param name="cameraID">List of camera IDs to delete.</param>
        /// <returns>A fully initialize ErrorDataContract containing information of the last error. Verify it before use.<returns> 
        [OperationContract]
        ErrorDataContract VideoCameraRemove(int cameraID);

        /// <summary>This service remove an existing camera device from the database.</summary>
        /// <param name="camerasID">List of camera IDs to delete.</param>
        /// <returns>A fully initialized IntegerDataContract, containing the number of deleted cameras.<returns> 
        [OperationContract]
        IntegerDataContract VideoCameraMultiRemove(List<int> camerasID);

        /// <summary>This service used to test the configuration of the camera.</summary>
        /// <param name="cameraID">The camera number.</param>
        /// <returns>A fully initialized ErrorDataContract containing information of the last error. Verify it before use.<returns> 
        [OperationContract]
        ErrorDataContract VideoCameraTestDevice(int cameraID);

        /// <summary>This service retrieve camera image.</summary>
        /// <param name="cameraID">The camera number.</param>
        /// <returns>A jpeg format stream.<returns> 
        [OperationContract]
        Stream VideoCameraGetCameraImage(int cameraID);

        /// <summary>This service upload CameraCatalog from a BO.</summary>
        /// <param name="cameraManufacturers">List of camera manufacturer</param>
        /// <param name="cameraTemplates">List of camera templates</param>
        /// <param name="cameraModels">List of camera model</param>
        /// <param name="cameraFramerateTemplates">List of camera framerate</param>
        /// <param name="cameraResolutionFPSTemplates">List of camera resolution</param>
        /// <param name="cameraStreamTemplates">List of camera stream</param>
        /// <param name="cameraCompressionTemplates">List of camera compression</param>
        /// <param name="cameraRotationTemplates">List of camera rotation</param>
        /// <param name="cameraChannelTemplates">List of camera channel</param>
        /// <returns>A fully initialize ErrorDataContract containing information of the last error. Verify it before use.<returns> 
        /// <exception cref="MissingTemplateException">One template is missing or has been renamed</exception>
        [OperationContract, OperationDetails(OperationTimeoutInMilliseconds = 30000)]
        ErrorDataContract UploadCameraTemplate(Dictionary<string, CameraManufacturer> cameraManufacturers,
            Dictionary<string, CameraTemplate> cameraTemplates,
            Dictionary<string, CameraModel> cameraModels,
            Dictionary<string, CameraFramerateTemplate> cameraFramerateTemplates,
            Dictionary<string, CameraResolutionTemplate> cameraResolutionFPSTemplates,
            Dictionary<string, CameraStreamTemplate> cameraStreamTemplates,
            Dictionary<string, CameraCompressionTemplate> cameraCompressionTemplates,
            Dictionary<string, CameraRotationTemplate> cameraRotationTemplates,
            Dictionary<string, CameraChannelTemplate> cameraChannelTemplates);

        /// <summary>This service test if authentication is correct on the camera.</summary>
        /// <param name="cameraModelID">The unique identifier of the camera model</param>
        /// <param name="ip">The ip address of the camera</param>
        /// <param name="port">The port of the camera</param>
        /// <param name="authentication">If the camera use authentication</param>
        /// <param name="login">The camera user identifier</param>
        /// <param name="password">The camera user key</param>
        /// <returns>A fully initialize ErrorDataContract containing information of the last error. Verify it before use.<returns> 
        /// <exception cref="MissingTemplateException">One template is missing or has been renamed</exception>
        [OperationContract]
        ErrorDataContract TestCameraAuthentication(string cameraModelID, string ip, int port, bool authentication, string login, string password);

        /// <summary>This service test if authentication is correct on the camera.</summary>
        /// <param name="cameraModelID">The unique identifier of the camera model</param>
        /// <param name="ip">The ip address of the camera</param>
        /// <param name="port">The port of the camera</param>
        /// <param name="authentication">If the camera use authentication</param>
        /// <param name="login">The camera user identifier</param>
        /// <param name="password">The camera user key</param>
        /// <param name="resolutionID">The resolution to capture the image</param>
        /// <param name="compressionID">The compression to capture the image</param>
        /// <param name="rotationID">The rotation to capture the image</param>
        /// <param name="channelID">The channel to capture the image</param>
        /// <returns>A fully initialized CameraStreamDataContract.<returns> 
        /// <exception cref="MissingTemplateException">One template is missing or has been renamed</exception>        
        [OperationContract]
        CameraStreamDataContract VideoCameraGetCameraImageTest(string cameraModelID, string ip, int port, bool authentication, string login, string password, string resolutionID, string compressionID, string rotationID, string channelID);

        /// <summary>This service test if authentication is correct on the camera.</summary>
        /// <param name="cameraModelID">The unique identifier of the camera model</param>
        /// <param name="ip">The ip address of the camera</param>
        /// <param name="port">The port of the camera</param>
        /// <param name="authentication">If the camera use authentication</param>
        /// <param name="login">The camera user identifier</param>
        /// <param name="password">The camera user key</param>
        /// <param name="resolutionID">The resolution to capture the video</param>
        /// <param name="framerateID">The framerate to capture the video</param>
        /// <param name="compressionID">The compression to capture the video</param>
        /// <param name="rotationID">The rotation to capture the image</param>
        /// <param name="streamID">The stream to capture the video</param>
        /// <param name="channelID">The channel to capture the video</param>
        /// <returns>A fully initialized CameraVideoUrlDataContract.<returns> 
        /// <exception cref="MissingTemplateException">One template is missing or has been renamed</exception>
        [OperationContract]
        CameraVideoUrlDataContract VideoCameraGetCameraVideoURL(string cameraModelID, string ip, int port, bool authentication, string login, string password, string resolutionID, string framerateID, string compressionID, string rotationID, string streamID, string channelID);

        /// <summary>This service retrieve the list of the presets.</summary>
        /// <param name="cameraID">The number of the camera.</param>
        /// <returns>A fully initialized CameraPresetListDataContract.<returns> 
        [OperationContract]
        CameraPresetListDataContract VideoCameraGetPresetsList(int cameraID);

        /// <summary>This service add or update a camera preset.</summary>
        /// <param name="cameraID">The number of the camera.</param>
        /// <param name="name">The preset description.</param>
        /// <param name="previewImage">The preview image.</param>
        /// <returns>A fully initialized CameraPresetListDataContract.<returns> 
        [OperationContract]
        CameraPresetListDataContract VideoCameraAddPreset(int cameraID, string name, byte[] previewImage);

        /// <summary>This service update camera preset.</summary>
        /// <param name="presetID">The identifier of the camera.</param>
        /// <param name="name">The preset description.</param>
        /// <param name="order">The preset number.</param>
        /// <param name="previewImage">The preview image.</param>
        /// <returns>A fully initialized CameraPresetListDataContract.<returns> 
        [OperationContract]
        CameraPresetListDataContract VideoCameraUpdatePreset(int presetID, string name, byte[] previewImage, int order);
        
        /// <summary>This service delete a preset.</summary>
        /// <param name="presetId">The identifier of the preset.</param>
        /// <returns>A fully initialized ErrorDataContract.<returns> 

        [OperationContract]
        ErrorDataContract VideoCameraDeletePreset(int presetID);

        /// <summary>This service go to a specific preset.</summary>
        /// <param name="presetID">The identifier of the preset.</param>
        /// <returns>A fully initialized ErrorDataContract.<returns> 
        [OperationContract]
        ErrorDataContract VideoCameraGotoPreset(int presetID);

        /// <summary>This service set the camera in movement.</summary>
        /// <param name="cameraID">The number of the camera.</param>
        /// <param name="action">The action to apply on the camera (upLeft, up, upRight, left, stop, right, downLeft, down, downRight, left90, right90, mirror, flip, standard).</param>
        /// <returns>A fully initialized ErrorDataContract containing information of the last error. Verify it before use.<returns> 
        [OperationContract]
        ErrorDataContract VideoCameraMove(int cameraID, PanTiltZoomAction action);

        /// <summary>This service zoom with the camera.</summary>
        /// <param name="cameraID">The number of the camera.</param>
        /// <param name="action">The action to apply on the camera (plus, stop, minus).</param>
        /// <returns>A fully initialized ErrorDataContract containing information of the last error. Verify it before use.<returns> 
        [OperationContract]
        ErrorDataContract VideoCameraZoom(int cameraID, ZoomAction action);

        /// <summary>This service return the total number of images recorded by all video camera devices.</summary>
        /// <returns>A IntegerDataContract containing in the value the size.<returns> 
        [OperationContract]
        IntegerDataContract GetCamerasArchivesSize();
    }

    /// <summary>This interface provide recent services to the camera service contract.</summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IVideoCamerasServiceContractV2 : IVideoCamerasServiceContract
    {
        /// <summary>This service retrieve all video camera devices.</summary>
        /// <returns>A fully initialized CamerasDataContractV2.<returns>          
        [OperationContract]
        CamerasDataContractV2 VideoCameraGetDevicesV2();

        /// <summary>This service retrieve a specific camera device.</summary>
        /// <param name="cameraID">The camera number.</param>
        /// <returns>A fully initialized CameraDataContractV2.<returns>  
        [OperationContract]
        CameraDataContractV2 VideoCameraGetDeviceByIdV2(int cameraID);

        /// <summary>This service make a duplicate of a camera device.</summary>
        /// <param name="cameraBO">The camera to duplicate fully initialized.</param>
        /// <param name="name">The name of the duplicate device.</param>
        /// <returns>A fully initialized CameraDataContractV2.<returns>
        [OperationContract]
        CameraDataContractV2 VideoCameraDuplicateDeviceV2(CameraBOV2 cameraBO, string name);

        /// <summary>This service modified the configuration of a camera device.</summary>
        /// <param name="cameraBO">The camera to modified, must be fully initialized.</param>
        /// <returns>A fully initialized CameraDataContractV2.<returns> 
        [OperationContract]
        CameraDataContractV2 VideoCameraSetDeviceV2(CameraBOV2 cameraBO);

        /// <summary>This service add a device with specifying only the model and the address IP using the default configuration of the device.</summary>
        /// <param name="cameraModelID">The camera model id.</param>
        /// <param name="baseName">The base name of the instance.</param>
        /// <param name="parentsId">The the Id of Groups on which the device will be add</param>
        /// <returns>A fully initialized CameraDataContractV2.<returns>         
        [OperationContract]
        CameraDataContractV2 VideoCameraAddDefaultDeviceV2(string cameraModelID, string baseName, List<int> parentsId);

        /// <summary>This service add a new camera device by specify all parameters.</summary>
        /// <param name="name">Name of the device.</param>
        /// <param name="icon">Path of the device's icon. If empty the default device's icon will be uses.</param>
        /// <param name="cameraModelID">ModelID of the camera.</param>
        /// <param name="urn">Path for to access to the device in Dio.</param>
        /// <param name="groupID">List of groups's IDs, which the device belong to.</param>   
        /// <param name="addressIP">IP address of the camera.</param>
        /// <param name="port">The camera access port.</param>
        /// <param name="login">The camera login.</param>
        /// <param name="password">The camera password.</param>
        /// <param name="authenticate">true to enable authentication. false to disable it.</param>
        /// <param name="description">The Description of the device</param>
        /// <returns>A fully initialized CameraDataContractV2.<returns> 
        [OperationContract]
        CameraDataContractV2 VideoCameraAddDeviceV2(string name, string icon, string cameraModelID, string urn, List<int> groupID,
            string addressIP, int port, string login, string password, bool authenticate, string description);

        /// <summary>This service add a new camera device by specify all parameters.</summary>
        /// <param name="name">Name of the device.</param>
        /// <param name="icon">Path of the device's icon. If empty the default device's icon will be uses.</param>
        /// <param name="cameraModelID">ModelID of the camera.</param>
        /// <param name="urn">Path for to access to the device in Dio.</param>
        /// <param name="groupID">List of groups's IDs, which the device belong to.</param>   
        /// <param name="addressIP">IP address of the camera.</param>
        /// <param name="port">The camera access port.</param>
        /// <param name="login">The camera login.</param>
        /// <param name="password">The camera password.</param>
        /// <param name="authenticate">true to enable authentication. false to disable it.</param>
        /// <param name="resolutionID">The resolution ID of the camera.</param>
        /// <param name="framerateID">The framerate ID of the camera</param>
        /// <param name="compressionID">The compression ID of the camera.</param>
        /// <param name="rotationID">The rotation ID of the camera.</param>
        /// <param name="streamID">The stream ID of the camera.</param>
        /// <param name="panEnabled">Set if it is possible to the camera to move left and right.</param>
        /// <param name="tiltEnabled">Set if it is possible to the camera to move up and down.</param>
        /// <param name="zoomEnabled">Set if it is possible to the camera to zoom.</param>
        /// <param name="presetEnabled">Set if it is possible to the camera to have multiple positions registered.</param>
        /// <param name="patrolEnabled">Set if it is possible to the camera to go and from to the presets.</param>
        /// <param name="patrolSpeed">The speed of the camera between each preset in the patrol mode.</param>
        /// <param name="channelID">The channel priority of video archive.</param>
        /// <param name="presets">The list of presets of the camera.</param>
        /// <param name="description">The Description of the device</param>      
        /// <returns>A fully initialized CameraDataContractV2.<returns> 
        [OperationContract]
        CameraDataContractV2 VideoCameraAddDeviceWithOptionsV2(string name, string icon, string cameraModelID, string urn, List<int> groupID,
            string addressIP, int port, string login, string password, bool authenticate, string resolutionID, string framerateID, string compressionID,
            string rotationID, string streamID, bool panEnabled, bool tiltEnabled, bool zoomEnabled, bool presetEnabled, bool patrolEnabled, string patrolSpeed,
            string channelID, List<CameraPresetBO> presets, string description);
    }

    /// <summary>This interface provide recent services to the camera service contract.</summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IVideoCamerasServiceContractV3 : IVideoCamerasServiceContractV2
    {
        /// <summary>This service retrieve all video camera devices.</summary>
        /// <returns>A fully initialized CamerasDataContractV3.<returns>          
        [OperationContract]
        CamerasDataContractV3 VideoCameraGetDevicesV3();

        /// <summary>This service retrieve a specific camera device.</summary>
        /// <param name="cameraID">The camera number.</param>
        /// <returns>A fully initialized CameraDataContractV3.<returns>  
        [OperationContract]
        CameraDataContractV3 VideoCameraGetDeviceByIdV3(int cameraID);

        /// <summary>This service make a duplicate of a camera device.</summary>
        /// <param name="cameraBO">The camera to duplicate fully initialized.</param>
        /// <param name="name">The name of the duplicate device.</param>
        /// <returns>A fully initialized CameraDataContractV3.<returns>
        [OperationContract]
        CameraDataContractV3 VideoCameraDuplicateDeviceV3(CameraBOV3 cameraBO, string name);

        /// <summary>This service modified the configuration of a camera device.</summary>
        /// <param name="cameraBO">The camera to modified, must be fully initialized.</param>
        /// <returns>A fully initialized CameraDataContractV3.<returns> 
        [OperationContract]
        CameraDataContractV3 VideoCameraSetDeviceV3(CameraBOV3 cameraBO);

        /// <summary>This service add a device with specifying only the model and the address IP using the default configuration of the device.</summary>
        /// <param name="cameraModelID">The camera model id.</param>
        /// <param name="baseName">The base name of the instance.</param>
        /// <param name="parentsId">The the Id of Groups on which the device will be add</param>
        /// <returns>A fully initialized CameraDataContractV3.<returns>         
        [OperationContract]
        CameraDataContractV3 VideoCameraAddDefaultDeviceV3(string cameraModelID, string baseName, List<int> parentsId);

        /// <summary>This service add a new camera device by specify all parameters.</summary>
        /// <param name="name">Name of the device.</param>
        /// <param name="icon">Path of the device's icon. If empty the default device's icon will be uses.</param>
        /// <param name="cameraModelID">ModelID of the camera.</param>
        /// <param name="urn">Path for to access to the device in Dio.</param>
        /// <param name="groupID">List of groups's IDs, which the device belong to.</param>   
        /// <param name="addressIP">IP address of the camera.</param>
        /// <param name="port">The camera access port.</param>
        /// <param name="login">The camera login.</param>
        /// <param name="password">The camera password.</param>
        /// <param name="authenticate">true to enable authentication. false to disable it.</param>
        /// <param name="description">The Description of the device</param>
        /// <returns>A fully initialized CameraDataContractV3.<returns> 
        [OperationContract]
        CameraDataContractV3 VideoCameraAddDeviceV3(string name, string icon, string cameraModelID, string urn, List<int> groupID,
            string addressIP, int port, string login, string password, bool authenticate, string description);

        /// <summary>This service add a new camera device by specify all parameters.</summary>
        /// <param name="name">Name of the device.</param>
        /// <param name="icon">Path of the device's icon. If empty the default device's icon will be uses.</param>
        /// <param name="cameraModelID">ModelID of the camera.</param>
        /// <param name="urn">Path for to access to the device in Dio.</param>
        /// <param name="groupID">List of groups's IDs, which the device belong to.</param>   
        /// <param name="addressIP">IP address of the camera.</param>
        /// <param name="port">The camera access port.</param>
        /// <param name="login">The camera login.</param>
        /// <param name="password">The camera password.</param>
        /// <param name="authenticate">true to enable authentication. false to disable it.</param>
        /// <param name="resolutionID">The resolution ID of the camera.</param>
        /// <param name="framerateID">The framerate ID of the camera</param>
        /// <param name="compressionID">The compression ID of the camera.</param>
        /// <param name="rotationID">The rotation ID of the camera.</param>
        /// <param name="streamID">The stream ID of the camera.</param>
        /// <param name="panEnabled">Set if it is possible to the camera to move left and right.</param>
        /// <param name="tiltEnabled">Set if it is possible to the camera to move up and down.</param>
        /// <param name="zoomEnabled">Set if it is possible to the camera to zoom.</param>
        /// <param name="presetEnabled">Set if it is possible to the camera to have multiple positions registered.</param>
        /// <param name="patrolEnabled">Set if it is possible to the camera to go and from to the presets.</param>
        /// <param name="patrolSpeed">The speed of the camera between each preset in the patrol mode.</param>
        /// <param name="channelID">The channel priority of video archive.</param>
        /// <param name="presets">The list of presets of the camera.</param>
        /// <param name="description">The Description of the device</param>
        /// <returns>A fully initialized CameraDataContractV3.<returns> 
        [OperationContract]
        CameraDataContractV3 VideoCameraAddDeviceWithOptionsV3(string name, string icon, string cameraModelID, string urn, List<int> groupID,
            string addressIP, int port, string login, string password, bool authenticate, string resolutionID, string framerateID, string compressionID,
            string rotationID, string streamID, bool panEnabled, bool tiltEnabled, bool zoomEnabled, bool presetEnabled, bool patrolEnabled, string patrolSpeed,
            string channelID, List<CameraPresetBO> presets, string description);
    }  

    /// <summary>This interface provide recent services to the camera service contract.</summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IVideoCamerasServiceContractV4 : IVideoCamerasServiceContractV3
    {
        /// <summary>This service retrieve all video camera devices.</summary>
        /// <returns>A fully initialized CamerasDataContractV4.<returns>          
        [OperationContract]
        CamerasDataContractV4 VideoCameraGetDevicesV4();

        /// <summary>This service retrieve a specific camera device.</summary>
        /// <param name="cameraID">The camera number.</param>
        /// <returns>A fully initialized CameraDataContractV4.<returns>  
        [OperationContract]
        CameraDataContractV4 VideoCameraGetDeviceByIdV4(int cameraID);

        /// <summary>This service make a duplicate of a camera device.</summary>
        /// <param name="cameraBO">The camera to duplicate fully initialized.</param>
        /// <param name="name">The name of the duplicate device.</param>
        /// <returns>A fully initialized CameraDataContractV4.<returns>
        [OperationContract]
        CameraDataContractV4 VideoCameraDuplicateDeviceV4(CameraBOV4 cameraBO, string name);

        /// <summary>This service modified the configuration of a camera device.</summary>
        /// <param name="cameraBO">The camera to modified, must be fully initialized.</param>
        /// <returns>A fully initialized CameraDataContractV4.<returns> 
        [OperationContract]
        CameraDataContractV4 VideoCameraSetDeviceV4(CameraBOV4 cameraBO);

        /// <summary>This service add a device with specifying only the model and the address IP using the default configuration of the device.</summary>
        /// <param name="cameraModelID">The camera model id.</param>
        /// <param name="baseName">The base name of the instance.</param>
        /// <param name="parentsId">The the Id of Groups on which the device will be add</param>
        /// <returns>A fully initialized CameraDataContractV4.<returns>         
        [OperationContract]
        CameraDataContractV4 VideoCameraAddDefaultDeviceV4(string cameraModelID, string baseName, List<int> parentsId);

        /// <summary>This service add a new camera device by specify all parameters.</summary>
        /// <param name="name">Name of the device.</param>
        /// <param name="icon">Path of the device's icon. If empty the default device's icon will be uses.</param>
        /// <param name="cameraModelID">ModelID of the camera.</param>
        /// <param name="urn">Path for to access to the device in Dio.</param>
        /// <param name="groupID">List of groups's IDs, which the device belong to.</param>   
        /// <param name="addressIP">IP address of the camera.</param>
        /// <param name="port">The camera access port.</param>
        /// <param name="login">The camera login.</param>
        /// <param name="password">The camera password.</param>
        /// <param name="authenticate">true to enable authentication. false to disable it.</param>
        /// <param name="description">The Description of the device</param>
        /// <param name="isSipDoorphone">If the device is a sip doorphone. If this parameter is true, it override the modelId to setup a doorphone</param>
        /// <param name="sipConfigurationVersion">The id of the actual sip configuration version of the server</param>
        /// <param name="sipCallList">The call list of the sip doorphone</param>
        /// <param name="sipDoorphoneNumber">The local address on the bus of the sip doorphone (if this parameter is equal to 0 the address is overriding by the server with sipDoorphoneBaseAddress)</param>
        /// <param name="dtmfMode">The dtmf mode of the sip doorphone</param>
        /// <param name="dtmfDoor">The configured dtmf value for the door command</param>
        /// <param name="dtmfLight">The configured dtmf value for the light command</param>
        /// <param name="stillImageURL">The still image url to override in the camera model</param>
        /// <param name="videoImageURL">The video image url to override in the camera model</param>
        /// <returns>A fully initialized CameraDataContractV4.<returns> 
        [OperationContract]
        CameraDataContractV4 VideoCameraAddDeviceV4(string name, string icon, string cameraModelID, string urn, List<int> groupID,
            string addressIP, int port, string login, string password, bool authenticate, string description, bool isSipDoorphone, Guid sipConfigurationVersion, string sipCallList, int sipDoorphoneNumber,
                                                     int dtmfMode, int dtmfDoor, int dtmfLight, string stillImageURL, string videoImageURL);

        /// <summary>This service add a new camera device by specify all parameters.</summary>
        /// <param name="name">Name of the device.</param>
        /// <param name="icon">Path of the device's icon. If empty the default device's icon will be uses.</param>
        /// <param name="cameraModelID">ModelID of the camera.</param>
        /// <param name="urn">Path for to access to the device in Dio.</param>
        /// <param name="groupID">List of groups's IDs, which the device belong to.</param>   
        /// <param name="addressIP">IP address of the camera.</param>
        /// <param name="port">The camera access port.</param>
        /// <param name="login">The camera login.</param>
        /// <param name="password">The camera password.</param>
        /// <param name="authenticate">true to enable authentication. false to disable it.</param>
        /// <param name="resolutionID">The resolution ID of the camera.</param>
        /// <param name="framerateID">The framerate ID of the camera</param>
        /// <param name="compressionID">The compression ID of the camera.</param>
        /// <param name="rotationID">The rotation ID of the camera.</param>
        /// <param name="streamID">The stream ID of the camera.</param>
        /// <param name="panEnabled">Set if it is possible to the camera to move left and right.</param>
        /// <param name="tiltEnabled">Set if it is possible to the camera to move up and down.</param>
        /// <param name="zoomEnabled">Set if it is possible to the camera to zoom.</param>
        /// <param name="presetEnabled">Set if it is possible to the camera to have multiple positions registered.</param>
        /// <param name="patrolEnabled">Set if it is possible to the camera to go and from to the presets.</param>
        /// <param name="patrolSpeed">The speed of the camera between each preset in the patrol mode.</param>
        /// <param name="channelID">The channel priority of video archive.</param>
        /// <param name="presets">The list of presets of the camera.</param>
        /// <param name="description">The Description of the device</param>
        /// <param name="isSipDoorphone">If the device is a sip doorphone. If this parameter is true, it override the modelId to setup a doorphone</param>
        /// <param name="sipConfigurationVersion">The id of the actual sip configuration version of the server</param>
        /// <param name="sipCallList">The call list of the sip doorphone</param>
        /// <param name="sipDoorphoneNumber">The local address on the bus of the sip doorphone (if this parameter is equal to 0 the address is overriding by the server with sipDoorphoneBaseAddress)</param>
        /// <param name="dtmfMode">The dtmf mode of the sip doorphone</param>
        /// <param name="dtmfDoor">The configured dtmf value for the door command</param>
        /// <param name="dtmfLight">The configured dtmf value for the light command</param>
        /// <param name="stillImageURL">The still image url to override in the camera model</param>
        /// <param name="videoCameraURL">The video image url to override in the camera model</param>
        /// <returns>A fully initialized CameraDataContractV4.<returns> 
        [OperationContract]
        CameraDataContractV4 VideoCameraAddDeviceWithOptionsV4(string name, string icon, string cameraModelID, string urn, List<int> groupID,
            string addressIP, int port, string login, string password, bool authenticate, string resolutionID, string framerateID, string compressionID,
            string rotationID, string streamID, bool panEnabled, bool tiltEnabled, bool zoomEnabled, bool presetEnabled, bool patrolEnabled, string patrolSpeed,
            string channelID, List<CameraPresetBO> presets, string description, bool isSipDoorphone, Guid sipConfigurationVersion, string sipCallList, int sipDoorphoneNumber,
                                                     int dtmfMode, int dtmfDoor, int dtmfLight, string stillImageURL, string videoCameraURL);
    }

    /*! @} */
    /*! @} */
}
