/*
 * Part of HomeServerDevice that lists the items of a stored favorite, takes or fetches camera
 * snapshots, and fills a camera object's still image, video, pan/tilt/zoom and preset URLs. URL
 * building goes through a fixed chain. A camera model is looked up in the XmlDeviceSerializer
 * catalogs, then the template it points to. Option objects (channel, resolution, framerate,
 * compression, rotation, stream) are then resolved by ID. GetUrlParams turns those options into
 * URL fragments by filling "{URLVALUE}", and the GetStillImage, GetVideoStream, GetPTZUrl and
 * GetPresetUrls helpers combine the fragments with ip and port and write the results onto the
 * camera.
 */
using System;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Common.Enumerations;
using System.Collections.Generic;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Framework.NetUtils.IPCameraUtils;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using System.Linq;
using log4net;

namespace Braroren.Open.Server.Engine.HomeServer
{
    public partial class HomeServerDevice : IHomeServerDevice
    {
        #region Favorites Items, History and Snapshot additional information
        /// <summary>
        /// Flattens the favorite's dictionary of object type to id list into one FavoriteData per
        /// id, tagged with its key's type; for example {A:["1","2"], B:["7"]} gives three entries.
        /// The id is parsed with int.Parse, so a non-numeric id throws a FormatException inside the
        /// try and an empty list is returned.
        /// </summary>
        public List<FavoriteData> GetFavoritesItems(string id, string name)
        {
            if (loggerMonitoring.IsDebugEnabled)
            {
                loggerMonitoring.Debug("IMonitoring GetFavoritesItems");
            }

            List<FavoriteData> favoriteItems = new List<FavoriteData>();

            FavoriteBO favorite = new FavoriteBO();
            try
            {
                favorite = DALAccessor.Instance.DataLayer.GetFavoritesByID(int.Parse(id));
                // A favorite that is missing from the data layer, or has no item dictionary,
                // yields an empty list rather than an error.
                if (favorite != null && favorite.FavoriteItems != null)
                {
                    foreach (ObjectType itemType in favorite.FavoriteItems.Keys)
                    {
                        List<string> itemIds = favorite.FavoriteItems[itemType];
                        // Entries follow the dictionary's key enumeration order, then list order,
                        // and an id listed twice produces two entries.
                        itemIds.ForEach(delegate(string item)
                        {
                            FavoriteData favoriteData = new FavoriteData();
                            favoriteData.ID = item;
                            favoriteData.Type = itemType;
                            favoriteItems.Add(favoriteData);
                        });
                    }
                }
            }
            catch (Exception e)
            {
                // Items are added as the loop runs, so an exception part way through returns
                // whatever was collected before it.
                loggerMonitoring.Error("HomeServerMonitoring GetFavoritesItems", e);
            }
            return favoriteItems;
        }

        /// <summary>
        /// Take a snapshot from camera and notify it to the subscriber application
        /// </summary>
        public void TakeCameraSnapshot(string cameraUrn, Guid notificationId)
        {
            // Delegates to the device engine stored under "DeviceEngine" in m_Core, indexed by
            // FieldBusType.Wifi and cast to CameraDeviceController. No exception is caught here,
            // so a failed lookup or cast reaches the caller.
            if (loggerMonitoring.IsDebugEnabled)
            {
                loggerMonitoring.Debug("IMonitoring TakeCameraSnapshot");
            }
            ((CameraDeviceController)((IDeviceEngine)m_Core["DeviceEngine"])[FieldBusType.Wifi]).TakeCameraSnapshot(cameraUrn, notificationId);
        }

        /// <summary>
        /// Get the snapshot image on the Camera device
        /// </summary>
        /// <returns>If success, the image is attached, null otherwise</returns>
        public byte[] GetCameraSnapshot(string cameraUrn)
        {
            if (loggerMonitoring.IsDebugEnabled)
            {
                loggerMonitoring.Debug("IMonitoring GetCameraSnapshot");
            }
            // Stays null when the camera is unknown or any step throws, which is how callers
            // detect failure.
            byte[] oPicture = null;
            try
            {
                // A null cameraUrn makes ToString throw a NullReferenceException, which the catch
                // below turns into a null result.
                CameraBOV4 cameraBO = DALAccessor.Instance.DataLayer.GetCameraByUrn(cameraUrn.ToString());
                if (cameraBO != null)
                {
                    string stillImageURL = cameraBO.StillImageURL;
                    if (cameraBO.IsSipDoorphone)
                    {
                        stillImageURL = string.Format("http://{0}:{1}{2}", cameraBO.AddressIP, cameraBO.Port, cameraBO.StillImageURL);
                    }
                    // The credential overload is used only when the camera is flagged to
                    // authenticate; otherwise Login and Password are ignored.
                    if (cameraBO.Authenticate)
                    {
                        oPicture = CameraUtils.GetSnapShot(stillImageURL, cameraBO.Login, cameraBO.Password);
                    }
                    else
                    {
                        oPicture = CameraUtils.GetSnapShot(stillImageURL);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the method still returns null.
                loggerMonitoring.Error("HomeServer GetCameraSnapshot" + ex.Message);
            }
            return oPicture;
        }

        public byte[] GetCameraSnapshot(string cameraModelID, string ip, int port, bool authentication, string login, string password,
            string resolutionID, string framerateID, string compressionID, string rotationID, string channelID)
        {
            throw new NotImplementedException("GetCameraSnapshot with settings is not implemented");
        }

        /// <summary>
        /// Get the camera stream url, options urls and option values
        /// </summary>
        /// <param name="cameraBO">camera to update</param>
        /// <param name="getStreams">set if the streams should be got</param>
        /// <param name="getPTZ">set if the ptz controls should be got</param>
        /// <returns>updated camera</returns>
        public CameraBOV4 GetCameraStreamUrl(CameraBOV4 cameraBO, bool getStreams, bool getPTZ)
        {
            // Unpacks the camera's own settings into the full overload, turning each unset option
            // object into a null ID. cameraBO must not be null here, because its properties are
            // read before the overload's null check.
            return GetCameraStreamUrl(cameraBO, getStreams, getPTZ,
                        cameraBO.CameraModelID,
                        cameraBO.AddressIP,
                        cameraBO.Port,
                        cameraBO.Authenticate,
                        cameraBO.Login,
                        cameraBO.Password,
                        cameraBO.Resolution == null ? null : cameraBO.Resolution.ID,
                        cameraBO.Framerate == null ? null : cameraBO.Framerate.ID,
                        cameraBO.Compression == null ? null : cameraBO.Compression.ID,
                        cameraBO.Rotation == null ? null : cameraBO.Rotation.ID,
                        cameraBO.Channel == null ? null : cameraBO.Channel.ID,
                        cameraBO.Stream == null ? null : cameraBO.Stream.ID);

        }

        /// <summary>
        /// Get the camera stream url, options urls and option values
        /// </summary>
        /// <param name="cameraBO">camera to update</param>
        /// <param name="getStreams">set if the streams should be got</param>
        /// <param name="getPTZ">set if the ptz controls should be got</param>
        /// <param name="cameraModelID">camera model id</param>
        /// <param name="ip">camera ip</param>
        /// <param name="port">camera port</param>
        /// <param name="authentication">camera authentication</param>
        /// <param name="resolutionID">resolution id</param>
        /// <param name="framerateID">framerate id</param>
        /// <param name="compressionID">compression id</param>
        /// <param name="rotationID">rotation id</param>
        /// <param name="channelID">channel id</param>
        /// <returns>updated camera</returns>
        public CameraBOV4 GetCameraStreamUrl(CameraBOV4 cameraBO, bool getStreams, bool getPTZ,
                string cameraModelID,
                string ip,
                int port,
                bool authentication,
                string login,
                string password,
                string resolutionID,
                string framerateID,
                string compressionID,
                string rotationID,
                string channelID,
                string streamID)
        {
            // Ensures the caller always receives an object; with both flags false it is returned
            // without changes.
            if (cameraBO == null)
            {
                cameraBO = new CameraBOV4();
            }
            if (getStreams || getPTZ)
            {
                // An empty model id, a missing catalog or an unknown model skips all URL building,
                // so existing URLs on the camera are left as they were.
                if (!string.IsNullOrEmpty(cameraModelID) && XmlDeviceSerializer.CameraModels != null && XmlDeviceSerializer.CameraModels.ContainsKey(cameraModelID))
                {
                    CameraModel cameraModel = XmlDeviceSerializer.CameraModels[cameraModelID];
                    CameraTemplate cameraTemplate = null;
                    CameraStream stillImage = null;
                    CameraStream stream = null;

                    // The channel is resolved even for a PTZ-only request, because the channel
                    // fragment is also passed into the PTZ and preset URLs.
                    CameraChannel channel = GetChannel(channelID, cameraModel);

                    CameraCompression compression = null;

                    CameraRotation rotation = null;

                    CameraResolution resolution = null;
                    CameraFramerate framerate = null;

                    if (getStreams)
                    {
                        // Resolution and framerate are looked up only when streams are requested;
                        // otherwise they stay null and their fragments get an empty value.
                        GetResolutionFramerate(resolutionID, framerateID, cameraModel, ref resolution, ref framerate);
                    }

                    // Without a template that resolves through CameraTemplates, cameraTemplate
                    // stays null and the later block that writes URLs is skipped entirely.
                    if (cameraModel != null && !string.IsNullOrEmpty(cameraModel.CameraTemplateID) && XmlDeviceSerializer.CameraTemplates != null && XmlDeviceSerializer.CameraTemplates.ContainsKey(cameraModel.CameraTemplateID))
                    {
                        cameraTemplate = XmlDeviceSerializer.CameraTemplates[cameraModel.CameraTemplateID];

                        if (getStreams)
                        {
                            // Compression, rotation and the stream pair are looked up only for
                            // stream requests and only from this template's defaults.
                            compression = GetCompression(compressionID, cameraTemplate, compression);

                            rotation = GetRotation(rotationID, cameraTemplate, rotation);

                            GetStream(streamID, cameraTemplate, out stillImage, out stream);
                        }
                    }

                    // Empty defaults; they are replaced by GetUrlParams whenever a template was
                    // found.
                    string resolutionUrlParam = string.Empty;
                    string compressionUrlParam = string.Empty;
                    string rotationUrlParam = string.Empty;
                    string framerateUrlParam = string.Empty;
                    string channelUrlParam = string.Empty;
                    string panLeftUrl = string.Empty;
                    string panRightUrl = string.Empty;
                    string tiltUpUrl = string.Empty;
                    string tiltDownUrl = string.Empty;
                    string zoomInUrl = string.Empty;
                    string zoomOutUrl = string.Empty;
                    if (cameraModel != null)
                    {
                        if (cameraModel.PatrolSpeedUrlParam != null)
                        {
                            if (getPTZ)
                            {
                                cameraModel.PatrolSpeedUrlParam.Replace("{URLVALUE}", cameraBO.PatrolSpeed);
                            }
                        }
                    }

                    if (cameraTemplate != null)
                    {
                        GetUrlParams(cameraTemplate, channel, resolution, framerate, compression, rotation, out resolutionUrlParam, out compressionUrlParam, out rotationUrlParam, out framerateUrlParam, out channelUrlParam, out panLeftUrl, out panRightUrl, out tiltUpUrl, out tiltDownUrl, out zoomInUrl, out zoomOutUrl);

                        // SIP doorphones are excluded, so their StillImageURL keeps the path form
                        // that GetCameraSnapshot prefixes with the host.
                        if (getStreams && !cameraBO.IsSipDoorphone)
                        {
                            GetStillImage(cameraBO, ip, port, cameraTemplate, stillImage, resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam);

                            GetVideoStream(cameraBO, ip, port, authentication, login, password, cameraTemplate, stream, framerate, resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam);
                        }

                        if (getPTZ)
                        {
                            // Pan, tilt, zoom and preset URLs get null for the resolution,
                            // compression, rotation and framerate fragments. Only the channel
                            // fragment is supplied to them.
                            GetPTZUrl(cameraBO, ip, port, null, null, null, null, channelUrlParam, panLeftUrl, panRightUrl, tiltUpUrl, tiltDownUrl, zoomInUrl, zoomOutUrl);

                            GetPresetUrls(cameraBO, ip, port, cameraTemplate, null, null, null, null, channelUrlParam);
                        }
                    }

                }
            }

            // Returns the same instance that was passed in, updated in place, or the new one
            // created above.
            return cameraBO;
        }

        /// <summary>
        /// Each of the three preset templates goes through the same two steps. It is wrapped in a
        /// StringBuilder and substituted through ReplaceUrlValueParam with ip, port and the
        /// fragments, then the result is passed through CleanUrl. cameraTemplate must not be null;
        /// the only caller checks this.
        /// </summary>
        private void GetPresetUrls(CameraBO cameraBO, string ip, int port, CameraTemplate cameraTemplate,
            string resolutionUrlParam, string compressionUrlParam, string rotationUrlParam, string framerateUrlParam, string channelUrlParam)
        {
            cameraBO.GotoPresetUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new System.Text.StringBuilder(cameraTemplate.GotoPresetUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
            cameraBO.SavePresetUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new System.Text.StringBuilder(cameraTemplate.SavePresetUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
            cameraBO.DeletePresetUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new System.Text.StringBuilder(cameraTemplate.DeletePresetUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
        }

        /// <summary>
        /// The six direction URLs arrive from GetUrlParams with their direction value already
        /// placed in "{URLVALUE}". Here they get the host, port and channel substitution. A
        /// template without PanTiltUrl or ZoomUrl gives empty inputs.
        /// </summary>
        private void GetPTZUrl(CameraBO cameraBO, string ip, int port, string resolutionUrlParam, string compressionUrlParam, string rotationUrlParam, 
            string framerateUrlParam, string channelUrlParam, string panLeftUrl, string panRightUrl, string tiltUpUrl, string tiltDownUrl, string zoomInUrl, string zoomOutUrl)
        {
            cameraBO.PanLeftUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new System.Text.StringBuilder(panLeftUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
            cameraBO.PanRightUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new System.Text.StringBuilder(panRightUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
            cameraBO.TiltUpUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new System.Text.StringBuilder(tiltUpUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
            cameraBO.TiltDownUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new System.Text.StringBuilder(tiltDownUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
            cameraBO.ZoomInUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new System.Text.StringBuilder(zoomInUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
            cameraBO.ZoomOutUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new System.Text.StringBuilder(zoomOutUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
        }

        /// <summary>
        /// Builds the video URL in two levels. The selected stream's UrlValue is substituted first,
        /// then its "?", "=" and "&amp;" are percent-encoded so it can sit as a single value inside
        /// MotionImageUrl. For example "video.cgi?res=640&amp;fps=10" becomes
        /// "video.cgi%3fres%3d640%26fps%3d10" before CleanUrl and the leading "/". Nothing is
        /// written when the template has no MotionImageUrl.
        /// </summary>
        private void GetVideoStream(CameraBO cameraBO, string ip, int port, bool authentication, string login, string password, CameraTemplate cameraTemplate, CameraStream stream,
            CameraFramerate framerate, string resolutionUrlParam, string compressionUrlParam, string rotationUrlParam, string framerateUrlParam, string channelUrlParam)
        {
            if (cameraTemplate.MotionImageUrl != null)
            {
                System.Text.StringBuilder videoUrlValue = new System.Text.StringBuilder(stream == null ? string.Empty : stream.UrlValue);
                System.Text.StringBuilder encodedVideoUrl = ReplaceUrlValueParam(ip, port, videoUrlValue,
                    resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam);
                // Encoding runs after placeholder substitution, so separators brought in by the
                // substituted fragments are encoded too.
                encodedVideoUrl = encodedVideoUrl.Replace("?", "%3f");
                encodedVideoUrl = encodedVideoUrl.Replace("=", "%3d");
                encodedVideoUrl = encodedVideoUrl.Replace("&", "%26");

                string videoUrl = "/" + CleanUrl(encodedVideoUrl.ToString());

                System.Text.StringBuilder videoTemplate = new System.Text.StringBuilder(cameraTemplate.MotionImageUrl);
                System.Text.StringBuilder videoUrlComplete = ReplaceUrlValueParam(ip, port, videoTemplate,
                    resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam);
                // Outer placeholders are filled as follows: the authentication flag as bool text
                // ("True"/"False"), the raw login and password, the framerate's ID (not its
                // UrlValue), and the stream type's enum name. A missing framerate or stream leaves
                // an empty value.
                videoUrlComplete = videoUrlComplete.Replace("{AUTHENTICATION}", authentication.ToString());
                videoUrlComplete = videoUrlComplete.Replace("{LOGIN}", login);
                videoUrlComplete = videoUrlComplete.Replace("{PASSWORD}", password);
                videoUrlComplete = videoUrlComplete.Replace("{FRAMERATE_VALUE}", framerate == null ? string.Empty : framerate.ID);
                videoUrlComplete = videoUrlComplete.Replace("{STREAM_TYPE}", stream == null ? string.Empty : stream.Type.ToString());

                string cleanedVideoUrlComplete = CleanUrl(videoUrlComplete.ToString());

                string video = CleanUrl(videoUrlComplete.ToString());

                // "{URLVALUE}" is filled only after CleanUrl, so the encoded inner URL is inserted
                // into the already cleaned outer string. Both properties are computed the same way
                // from the same template.
                cameraBO.VideoPreviewURL = cleanedVideoUrlComplete.Replace("{URLVALUE}", videoUrl);
                cameraBO.VideoURL = video.Replace("{URLVALUE}", videoUrl);
            }
        }

        /// <summary>
        /// "{URLVALUE}" is filled first with the still image stream's UrlValue, or emptied when the
        /// template has none, and the remaining placeholders come from ReplaceUrlValueParam. A
        /// template without StillImageUrl leaves the camera's previous value.
        /// </summary>
        private void GetStillImage(CameraBO cameraBO, string ip, int port, CameraTemplate cameraTemplate, CameraStream stillImage, string resolutionUrlParam, string compressionUrlParam, string rotationUrlParam, string framerateUrlParam, string channelUrlParam)
        {
            if (cameraTemplate.StillImageUrl != null)
            {
                System.Text.StringBuilder imageTemplate = new System.Text.StringBuilder(cameraTemplate.StillImageUrl.Replace("{URLVALUE}", stillImage == null ? string.Empty : stillImage.UrlValue));
                cameraBO.StillImageURL = CleanUrl(ReplaceUrlValueParam(ip, port, imageTemplate,
                    resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
            }
        }

        /// <summary>
        /// Every output starts as an empty string, so any pattern the template lacks yields an
        /// empty fragment. Each fragment is the template's pattern with "{URLVALUE}" replaced by
        /// the chosen option's UrlValue, or removed when no option was chosen. For example, a
        /// pattern "&amp;res={URLVALUE}" with UrlValue "640x480" gives "&amp;res=640x480".
        /// </summary>
        private void GetUrlParams(CameraTemplate cameraTemplate, CameraChannel channel, CameraResolution resolution, CameraFramerate framerate, CameraCompression compression, CameraRotation rotation,
            out string resolutionUrlParam, out string compressionUrlParam, out string rotationUrlParam, out string framerateUrlParam, out string channelUrlParam,
            out string panLeftUrl, out string panRightUrl, out string tiltUpUrl, out string tiltDownUrl, out string zoomInUrl, out string zoomOutUrl)
        {
            resolutionUrlParam = string.Empty;
            compressionUrlParam = string.Empty;
            rotationUrlParam = string.Empty;
            framerateUrlParam = string.Empty;
            channelUrlParam = string.Empty;
            panLeftUrl = string.Empty;
            panRightUrl = string.Empty;
            tiltUpUrl = string.Empty;
            tiltDownUrl = string.Empty;
            zoomInUrl = string.Empty;
            zoomOutUrl = string.Empty;

            if (cameraTemplate.ResolutionUrlParam != null)
            {
                resolutionUrlParam = cameraTemplate.ResolutionUrlParam.Replace("{URLVALUE}", resolution == null ? string.Empty : resolution.UrlValue);
            }
            if (cameraTemplate.CompressionUrlParam != null)
            {
                compressionUrlParam = cameraTemplate.CompressionUrlParam.Replace("{URLVALUE}", compression == null ? string.Empty : compression.UrlValue);
            }
            if (cameraTemplate.RotationUrlParam != null)
            {
                rotationUrlParam = cameraTemplate.RotationUrlParam.Replace("{URLVALUE}", rotation == null ? string.Empty : rotation.UrlValue);
            }
            if (cameraTemplate.FramerateUrlParam != null)
            {
                framerateUrlParam = cameraTemplate.FramerateUrlParam.Replace("{URLVALUE}", framerate == null ? string.Empty : framerate.UrlValue);
            }
            if (cameraTemplate.ChannelUrlParam != null)
            {
                channelUrlParam = cameraTemplate.ChannelUrlParam.Replace("{URLVALUE}", channel == null ? string.Empty : channel.UrlValue);
            }
            if (cameraTemplate.PanTiltUrl != null)
            {
                // One PanTiltUrl pattern serves all four directions, and the template's Left,
                // Right, Up and Down values select the movement.
                panLeftUrl = cameraTemplate.PanTiltUrl.Replace("{URLVALUE}", cameraTemplate.Left);
                panRightUrl = cameraTemplate.PanTiltUrl.Replace("{URLVALUE}", cameraTemplate.Right);
                tiltUpUrl = cameraTemplate.PanTiltUrl.Replace("{URLVALUE}", cameraTemplate.Up);
                tiltDownUrl = cameraTemplate.PanTiltUrl.Replace("{URLVALUE}", cameraTemplate.Down);
            }
            if (cameraTemplate.ZoomUrl != null)
            {
                // The zoom pattern is shared the same way, differing only by the template's ZoomIn
                // and ZoomOut values.
                zoomInUrl = cameraTemplate.ZoomUrl.Replace("{URLVALUE}", cameraTemplate.ZoomIn);
                zoomOutUrl = cameraTemplate.ZoomUrl.Replace("{URLVALUE}", cameraTemplate.ZoomOut);
            }
        }

        /// <summary>
        /// Both outputs come from the template's default stream template. The still image is the
        /// first entry of type StillImage regardless of streamID, and the stream is the first entry
        /// whose ID equals streamID. Either stays null when nothing matches or the template cannot
        /// be resolved.
        /// </summary>
        private void GetStream(string streamID, CameraTemplate cameraTemplate, out CameraStream stillImage, out CameraStream stream)
        {
            stillImage = null;
            stream = null;
            if (cameraTemplate != null && cameraTemplate.DefaultStream != null && !string.IsNullOrEmpty(cameraTemplate.DefaultStream.TemplateID) && XmlDeviceSerializer.CameraStreamTemplates.ContainsKey(cameraTemplate.DefaultStream.TemplateID))
            {
                CameraStreamTemplate cameraStreamTempate = XmlDeviceSerializer.CameraStreamTemplates[cameraTemplate.DefaultStream.TemplateID];
                if (cameraStreamTempate != null && cameraStreamTempate.StreamList != null)
                {
                    stillImage = cameraStreamTempate.StreamList.Find(streamTest => streamTest.Type == CameraStreamType.StillImage);
                    stream = cameraStreamTempate.StreamList.Find(streamTest => streamTest.ID == streamID);
                }
            }
        }

        /// <summary>
        /// The incoming rotation is returned unchanged when the rotation template cannot be
        /// resolved, and replaced by the match or null when the list exists. The caller passes
        /// null, so an unknown ID ends as null either way.
        /// </summary>
        private CameraRotation GetRotation(string rotationID, CameraTemplate cameraTemplate, CameraRotation rotation)
        {
            if (cameraTemplate != null && cameraTemplate.DefaultRotation != null && !string.IsNullOrEmpty(cameraTemplate.DefaultRotation.TemplateID) && XmlDeviceSerializer.CameraRotationTemplates.ContainsKey(cameraTemplate.DefaultRotation.TemplateID))
            {
                CameraRotationTemplate cameraRotationTemplate = XmlDeviceSerializer.CameraRotationTemplates[cameraTemplate.DefaultRotation.TemplateID];
                if (cameraRotationTemplate != null && cameraRotationTemplate.RotationList != null)
                {
                    rotation = cameraRotationTemplate.RotationList.Find(rotationTest => rotationTest.ID == rotationID);
                }
            }
            return rotation;
        }

        /// <summary>
        /// Follows the same lookup as GetRotation: a resolved compression list yields the entry
        /// whose ID matches compressionID or null, and an unresolved template returns the passed-in
        /// value.
        /// </summary>
        private CameraCompression GetCompression(string compressionID, CameraTemplate cameraTemplate, CameraCompression compression)
        {
            if (cameraTemplate != null && cameraTemplate.DefaultCompression != null && !string.IsNullOrEmpty(cameraTemplate.DefaultCompression.TemplateID) && XmlDeviceSerializer.CameraCompressionTemplates.ContainsKey(cameraTemplate.DefaultCompression.TemplateID))
            {
                CameraCompressionTemplate cameraCompressionTemplate = XmlDeviceSerializer.CameraCompressionTemplates[cameraTemplate.DefaultCompression.TemplateID];
                if (cameraCompressionTemplate != null && cameraCompressionTemplate.CompressionList != null)
                {
                    compression = cameraCompressionTemplate.CompressionList.Find(compressionTest => compressionTest.ID == compressionID);
                }
            }
            return compression;
        }
        #endregion

    }
}
