using System;
using System.Text;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder
{
  /// <summary>
  /// Reader for the camera configuration file that was created by XmlDeviceSerializer class.
  /// </summary>
  public static class XmlCameraReader
  {
    #region VideoCameraGetDefaultSettingsValues_ByModelID
    /// <summary>
    /// Get default settings values loaded by serializer class
    /// </summary>
    /// <param name="cameraModelID">Camera model ID</param>
    /// <param name="resolutionID">Resolution ID</param>
    /// <param name="framerateID">Framerate ID</param>
    /// <param name="compressionID">Compression ID</param>
    /// <param name="rotationID">Rotation ID</param>
    /// <param name="streamID">Stream ID</param>
    /// <param name="panEnabled">Pan enabled</param>
    /// <param name="tiltEnabled">Tilt enabled</param>
    /// <param name="zoomEnabled">Zoom enabled</param>
    /// <param name="presetEnabled">Preset enabled</param>
    /// <param name="patrolEnabled">Patrol enabled</param>
    /// <param name="patrolSpeed">Patrol speed</param>
    /// <param name="channelID">Channel ID</param>
    public static void VideoCameraGetDefaultSettingsValues_ByModelID(string cameraModelID, out string resolutionID, out string framerateID, out string compressionID, out string rotationID, out string streamID, out bool panEnabled, out bool tiltEnabled, out bool zoomEnabled, out bool presetEnabled, out bool patrolEnabled, out string patrolSpeed, out string channelID)
    {
      // All outputs start as null or false, so an unknown model or a missing template yields empty
      // defaults instead of an exception.
      resolutionID = null;
      framerateID = null;
      compressionID = null;
      rotationID = null;
      streamID = null;
      panEnabled = false;
      tiltEnabled = false;
      zoomEnabled = false;
      presetEnabled = false;
      patrolEnabled = false;
      patrolSpeed = null;
      channelID = null;
      // A null cameraModelID makes ContainsKey throw on a Dictionary, because the null check
      // covers only the collection.
      if (XmlDeviceSerializer.CameraModels != null && (XmlDeviceSerializer.CameraModels.ContainsKey(cameraModelID)))
      {
        CameraModel cameraModel = XmlDeviceSerializer.CameraModels[cameraModelID];
        // The channel and resolution come from the model, while compression, rotation, stream and
        // PTZ come from the model's camera template.
        channelID = (cameraModel.DefaultChannel != null) ? cameraModel.DefaultChannel.ID : null;
        if (cameraModel.DefaultResolution != null)
        {
          resolutionID = cameraModel.DefaultResolution.ID;
          // This lookup does not check CameraResolutionFPSTemplates for null, unlike the check
          // used in GetResolutionFramerate.
          if (XmlDeviceSerializer.CameraResolutionFPSTemplates.ContainsKey(cameraModel.DefaultResolution.TemplateID) && XmlDeviceSerializer.CameraResolutionFPSTemplates[cameraModel.DefaultResolution.TemplateID].ResolutionList != null)
          {
            CameraResolutionTemplate cameraResolutionTemplate = XmlDeviceSerializer.CameraResolutionFPSTemplates[cameraModel.DefaultResolution.TemplateID];
            // The default framerate is taken from the template's copy of the resolution that
            // matches the model's default ID, not from the model's own DefaultResolution object.
            CameraResolution cameraResolution = cameraResolutionTemplate.ResolutionList.Find(delegate(CameraResolution resolution) { return resolution.ID == cameraModel.DefaultResolution.ID; });
            if (cameraResolution != null && cameraResolution.DefaultFramerate != null)
            {
              framerateID = cameraResolution.DefaultFramerate.ID;
            }
          }
        }
        if (XmlDeviceSerializer.CameraTemplates != null && !string.IsNullOrEmpty(cameraModel.CameraTemplateID) && XmlDeviceSerializer.CameraTemplates.ContainsKey(cameraModel.CameraTemplateID))
        {
          CameraTemplate cameraTemplate = XmlDeviceSerializer.CameraTemplates[cameraModel.CameraTemplateID];

          compressionID = (cameraTemplate.DefaultCompression != null) ? cameraTemplate.DefaultCompression.ID : null;

          rotationID = (cameraTemplate.DefaultRotation != null) ? cameraTemplate.DefaultRotation.ID : null;

          // The template's default stream serves only as a pointer to a stream template. The
          // returned ID is that of the first stream in the list that has DefaultVideo set. If no
          // stream matches, streamID stays null.
          CameraStream cameraStream = cameraTemplate.DefaultStream;
          if (cameraStream != null && !string.IsNullOrEmpty(cameraStream.TemplateID) && XmlDeviceSerializer.CameraStreamTemplates != null && XmlDeviceSerializer.CameraStreamTemplates.ContainsKey(cameraStream.TemplateID))
          {
            CameraStreamTemplate cameraStreamTemplate = XmlDeviceSerializer.CameraStreamTemplates[cameraStream.TemplateID];
            if (cameraStreamTemplate != null && cameraStreamTemplate.StreamList != null)
            {
              cameraStream = cameraStreamTemplate.StreamList.Find(delegate(CameraStream camStream) { return camStream.DefaultVideo; });
              if (cameraStream != null)
              {
                streamID = cameraStream.ID;
              }
            }
          }
          // Pan is available only when a pan/tilt URL exists and at least one direction value is
          // set. Tilt follows the same rule with Up and Down, and zoom with ZoomIn and ZoomOut.
          panEnabled = !string.IsNullOrEmpty(cameraTemplate.PanTiltUrl) && (!string.IsNullOrEmpty(cameraTemplate.Left) || !string.IsNullOrEmpty(cameraTemplate.Right));
          tiltEnabled = !string.IsNullOrEmpty(cameraTemplate.PanTiltUrl) && (!string.IsNullOrEmpty(cameraTemplate.Up) || !string.IsNullOrEmpty(cameraTemplate.Down));
          zoomEnabled = !string.IsNullOrEmpty(cameraTemplate.ZoomUrl) && (!string.IsNullOrEmpty(cameraTemplate.ZoomIn) || !string.IsNullOrEmpty(cameraTemplate.ZoomOut));
          // Presets count as available only when the template has a goto URL and the model defines
          // at least one preset.
          presetEnabled = !string.IsNullOrEmpty(cameraTemplate.GotoPresetUrl) && cameraModel.PresetNumber > 0;
          // Patrol values are reported only when the model has a camera template. Without one,
          // they stay false and null, like every other output.
          patrolEnabled = cameraModel.PatrolModeEnabled;
          patrolSpeed = cameraModel.PatrolSpeed;
        }
      }
    }
    #endregion

    #region GetCameraStreamUrl
    /// <summary>
    /// Get camera URLs from XML configuration file.
    /// </summary>
    /// <param name="cameraBO">Camera Business Object</param>
    /// <param name="getStreams">Get streams</param>
    /// <param name="getPTZ">Get PTZ</param>
    /// <param name="cameraModelID">Camera model ID</param>
    /// <param name="ip">IP address</param>
    /// <param name="port">Port number</param>
    /// <param name="authentication">Authentication</param>
    /// <param name="login">Login</param>
    /// <param name="password">Password</param>
    /// <param name="resolutionID">Resolution ID</param>
    /// <param name="framerateID">Framerate ID</param>
    /// <param name="compressionID">Compression ID</param>
    /// <param name="rotationID">Rotation ID</param>
    /// <param name="channelID">Channel ID</param>
    /// <param name="streamID">Stream ID</param>
    /// <returns>Camera Business Object with URLs</returns>
    public static CameraBO GetCameraStreamUrl(CameraBO cameraBO, bool getStreams, bool getPTZ, string cameraModelID, string ip, int port, bool authentication, string login, string password, string resolutionID, string framerateID, string compressionID, string rotationID, string channelID, string streamID)
    {
      // When neither streams nor PTZ are requested, or the model is unknown, the object is
      // returned with its URLs untouched.
      if (getStreams || getPTZ)
      {
        if (!String.IsNullOrEmpty(cameraModelID) && XmlDeviceSerializer.CameraModels != null && XmlDeviceSerializer.CameraModels.ContainsKey(cameraModelID))
        {
          CameraModel cameraModel = XmlDeviceSerializer.CameraModels[cameraModelID];
          CameraTemplate cameraTemplate = null;
          CameraStream stillImage = null, stream = null;
          // The channel is resolved for both stream and PTZ requests, because channelUrlParam is
          // used by every URL that is built.
          CameraChannel channel = GetChannel(channelID, cameraModel);
          CameraCompression compression = null;
          CameraRotation rotation = null;

          CameraResolution resolution = null;
          CameraFramerate framerate = null;
          if (getStreams)
          {
            // Resolution and framerate are looked up only for stream requests. For PTZ-only calls
            // they stay null.
            GetResolutionFramerate(resolutionID, framerateID, cameraModel, ref resolution, ref framerate);
          }

          // Without a camera template, no URL on cameraBO is set. Only the patrol step below can
          // still run.
          if (cameraModel != null && !String.IsNullOrEmpty(cameraModel.CameraTemplateID) && XmlDeviceSerializer.CameraTemplates != null && XmlDeviceSerializer.CameraTemplates.ContainsKey(cameraModel.CameraTemplateID))
          {
            cameraTemplate = XmlDeviceSerializer.CameraTemplates[cameraModel.CameraTemplateID];

            if (getStreams)
            {
              compression = GetCompression(compressionID, cameraTemplate, compression);

              rotation = GetRotation(rotationID, cameraTemplate, rotation);

              GetStream(streamID, cameraTemplate, ref stillImage, ref stream);
            }
          }

          string resolutionUrlParam = String.Empty;
          string compressionUrlParam = String.Empty;
          string rotationUrlParam = String.Empty;
          string framerateUrlParam = String.Empty;
          string channelUrlParam = String.Empty;
          string panLeftUrl = String.Empty;
          string panRightUrl = String.Empty;
          string tiltUpUrl = String.Empty;
          string tiltDownUrl = String.Empty;
          string zoomInUrl = String.Empty;
          string zoomOutUrl = String.Empty;

          // patrol speed
          if (cameraModel != null && cameraModel.PatrolSpeedUrlParam != null)
          {
            if (getPTZ) { cameraModel.PatrolSpeedUrlParam.Replace("{URLVALUE}", cameraBO.PatrolSpeed); }
          }
          if (cameraTemplate != null)
          {
            // Parameters are always computed, even for PTZ-only calls. When getStreams is false,
            // resolution, framerate, compression and rotation are null, so their {URLVALUE}
            // becomes empty.
            GetUrlParams(cameraTemplate, channel, resolution, framerate, compression, rotation, ref resolutionUrlParam, ref compressionUrlParam, ref rotationUrlParam, ref framerateUrlParam, ref channelUrlParam, ref panLeftUrl, ref panRightUrl, ref tiltUpUrl, ref tiltDownUrl, ref zoomInUrl, ref zoomOutUrl);
            if (getStreams)
            {
              // Still image and video URLs are built only after GetUrlParams, because they depend
              // on its resolved parameter strings.
              GetStillImage(cameraBO, ip, port, cameraTemplate, stillImage, resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam);

              GetVideoStream(cameraBO, ip, port, authentication, login, password, cameraTemplate, stream, framerate, resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam);
            }
            if (getPTZ)
            {
              // PTZ URLs get only the address, port and channel. The other placeholders are passed
              // as null, so any of them left in a PTZ template are removed.
              GetPTZUrl(cameraBO, ip, port, null, null, null, null, channelUrlParam, panLeftUrl, panRightUrl, tiltUpUrl, tiltDownUrl, zoomInUrl, zoomOutUrl);

              // Preset URLs are built from the template even when GotoPresetUrl is empty. Only the
              // channel parameter is substituted.
              GetPresetUrls(cameraBO, ip, port, cameraTemplate, null, null, null, null, channelUrlParam);
            }
          }
        }
      }
      // The same instance that was passed in is returned, with its properties updated in place.
      return cameraBO;
    }

    /// <summary>
    /// Gets the preset urls.
    /// </summary>
    /// <param name="cameraBO">The camera bo.</param>
    /// <param name="ip">The ip address.</param>
    /// <param name="port">The port number.</param>
    /// <param name="cameraTemplate">The camera template.</param>
    /// <param name="resolutionUrlParam">The resolution URL param.</param>
    /// <param name="compressionUrlParam">The compression URL param.</param>
    /// <param name="rotationUrlParam">The rotation URL param.</param>
    /// <param name="framerateUrlParam">The framerate URL param.</param>
    /// <param name="channelUrlParam">The channel URL param.</param>
    private static void GetPresetUrls(CameraBO cameraBO, string ip, int port, CameraTemplate cameraTemplate, string resolutionUrlParam, string compressionUrlParam, string rotationUrlParam, string framerateUrlParam, string channelUrlParam)
    {
      // Preset URLs
      cameraBO.GotoPresetUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new StringBuilder(cameraTemplate.GotoPresetUrl), resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
      cameraBO.SavePresetUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new StringBuilder(cameraTemplate.SavePresetUrl), resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
      cameraBO.DeletePresetUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new StringBuilder(cameraTemplate.DeletePresetUrl), resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
    }


    /// <summary>
    /// Gets the PTZ URL.
    /// </summary>
    /// <param name="cameraBO">The camera bo.</param>
    /// <param name="ip">The ip address.</param>
    /// <param name="port">The port number.</param>
    /// <param name="resolutionUrlParam">The resolution URL param.</param>
    /// <param name="compressionUrlParam">The compression URL param.</param>
    /// <param name="rotationUrlParam">The rotation URL param.</param>
    /// <param name="framerateUrlParam">The framerate URL param.</param>
    /// <param name="channelUrlParam">The channel URL param.</param>
    /// <param name="panLeftUrl">The pan left URL.</param>
    /// <param name="panRightUrl">The pan right URL.</param>
    /// <param name="tiltUpUrl">The tilt up URL.</param>
    /// <param name="tiltDownUrl">The tilt down URL.</param>
    /// <param name="zoomInUrl">The zoom in URL.</param>
    /// <param name="zoomOutUrl">The zoom out URL.</param>
    private static void GetPTZUrl(CameraBO cameraBO, string ip, int port, string resolutionUrlParam, string compressionUrlParam, string rotationUrlParam, string framerateUrlParam, string channelUrlParam, string panLeftUrl, string panRightUrl, string tiltUpUrl, string tiltDownUrl, string zoomInUrl, string zoomOutUrl)
    {
      // PTZ Up / Down / Left / Right URLs
      cameraBO.PanLeftUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new StringBuilder(panLeftUrl), resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
      cameraBO.PanRightUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new StringBuilder(panRightUrl), resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
      cameraBO.TiltUpUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new StringBuilder(tiltUpUrl), resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
      cameraBO.TiltDownUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new StringBuilder(tiltDownUrl), resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
      cameraBO.ZoomInUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new StringBuilder(zoomInUrl), resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
      cameraBO.ZoomOutUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new StringBuilder(zoomOutUrl), resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
    }

    /// <summary>
    /// Gets the video stream.
    /// </summary>
    /// <param name="cameraBO">The camera bo.</param>
    /// <param name="ip">The ip address.</param>
    /// <param name="port">The port number.</param>
    /// <param name="authentication">The authentication.</param>
    /// <param name="login">The login.</param>
    /// <param name="password">The password.</param>
    /// <param name="cameraTemplate">The camera template.</param>
    /// <param name="stream">The CameraStream.</param>
    /// <param name="framerate">The framerate.</param>
    /// <param name="resolutionUrlParam">The resolution URL param.</param>
    /// <param name="compressionUrlParam">The compression URL param.</param>
    /// <param name="rotationUrlParam">The rotation URL param.</param>
    /// <param name="framerateUrlParam">The framerate URL param.</param>
    /// <param name="channelUrlParam">The channel URL param.</param>
    private static void GetVideoStream(CameraBO cameraBO, string ip, int port, bool authentication, string login, string password, CameraTemplate cameraTemplate, CameraStream stream, CameraFramerate framerate, string resolutionUrlParam, string compressionUrlParam, string rotationUrlParam, string framerateUrlParam, string channelUrlParam)
    {
      // Video stream URL
      if (cameraTemplate.MotionImageUrl != null)
      {
        // A missing stream yields an empty inner URL, so captureUrl becomes just "/".
        StringBuilder streamUrl = new StringBuilder(stream == null ? String.Empty : stream.UrlValue);
        streamUrl = ReplaceUrlValueParam(ip, port, streamUrl, resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam);

        // Handle characters that are not allowed in Xml.
        streamUrl = streamUrl.Replace("?", "%3f");
        // The stream URL is escaped before being placed into the motion URL, so its own query
        // characters travel as one value instead of splitting the outer query. The '?' and '='
        // replacements must run only on this inner URL, never on the outer template.
        streamUrl = streamUrl.Replace("=", "%3d");
        streamUrl = streamUrl.Replace("&", "%26");

        // Erase leading and trailing spaces and add slash to URL command
        string captureUrl = '/' + CleanUrl(streamUrl.ToString());
        // Get final URL.
        StringBuilder streamMotionUrl = new StringBuilder(cameraTemplate.MotionImageUrl);
        // Placeholders inside the motion template are filled before the escaped stream URL is
        // inserted at {URLVALUE}. The escaped text is therefore never scanned for {ADDRESS},
        // {PORT} or the other tokens.
        streamMotionUrl = ReplaceUrlValueParam(ip, port, streamMotionUrl, resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam);
        // Authentication is written as the .NET boolean text, "True" or "False".
        streamMotionUrl = streamMotionUrl.Replace("{AUTHENTICATION}", authentication.ToString());
        // A null login or password is passed to StringBuilder.Replace, which removes the
        // placeholder.
        streamMotionUrl = streamMotionUrl.Replace("{LOGIN}", login);
        streamMotionUrl = streamMotionUrl.Replace("{PASSWORD}", password);
        // {FRAMERATE_VALUE} receives the framerate ID, not its UrlValue. The UrlValue form goes
        // into {FRAMERATE} through the framerate URL param.
        streamMotionUrl = streamMotionUrl.Replace("{FRAMERATE_VALUE}", framerate == null ? String.Empty : framerate.ID);
        // Stream type is written as the enum member name.
        streamMotionUrl = streamMotionUrl.Replace("{STREAM_TYPE}", stream == null ? String.Empty : stream.Type.ToString());

        // Remove leading and trailing spaces
        string videoStreamMotionUrl = CleanUrl(streamMotionUrl.ToString());
        string videoStreamPreviewMotionUrl = CleanUrl(streamMotionUrl.ToString());
        // Both properties get the same motion URL. They differ only in the order in which the two
        // identical strings were produced.
        cameraBO.VideoPreviewURL = videoStreamMotionUrl.Replace("{URLVALUE}", captureUrl);
        cameraBO.VideoURL = videoStreamPreviewMotionUrl.Replace("{URLVALUE}", captureUrl);
      }
    }

    /// <summary>
    /// Gets the still image.
    /// </summary>
    /// <param name="cameraBO">The camera bo.</param>
    /// <param name="ip">The ip address.</param>
    /// <param name="port">The port number.</param>
    /// <param name="cameraTemplate">The camera template.</param>
    /// <param name="stillImage">The still image.</param>
    /// <param name="resolutionUrlParam">The resolution URL param.</param>
    /// <param name="compressionUrlParam">The compression URL param.</param>
    /// <param name="rotationUrlParam">The rotation URL param.</param>
    /// <param name="framerateUrlParam">The framerate URL param.</param>
    /// <param name="channelUrlParam">The channel URL param.</param>
    private static void GetStillImage(CameraBO cameraBO, string ip, int port, CameraTemplate cameraTemplate, CameraStream stillImage, string resolutionUrlParam, string compressionUrlParam, string rotationUrlParam, string framerateUrlParam, string channelUrlParam)
    {
      // Still image URL
      if (cameraTemplate.StillImageUrl != null)
      {
        // {URLVALUE} is filled before the other placeholders are replaced, so any {ADDRESS} or
        // {PORT} tokens inside the still image's UrlValue are also resolved by the next call.
        StringBuilder streamStillUrl = new StringBuilder(cameraTemplate.StillImageUrl.Replace("{URLVALUE}", stillImage == null ? String.Empty : stillImage.UrlValue));
        cameraBO.StillImageURL = CleanUrl(ReplaceUrlValueParam(ip, port, streamStillUrl, resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
      }
    }

    /// <summary>
    /// Gets the URL params.
    /// </summary>
    /// <param name="cameraTemplate">The camera template.</param>
    /// <param name="channel">The channel.</param>
    /// <param name="resolution">The resolution.</param>
    /// <param name="framerate">The framerate.</param>
    /// <param name="compression">The compression.</param>
    /// <param name="rotation">The rotation.</param>
    /// <param name="resolutionUrlParam">The resolution URL param.</param>
    /// <param name="compressionUrlParam">The compression URL param.</param>
    /// <param name="rotationUrlParam">The rotation URL param.</param>
    /// <param name="framerateUrlParam">The framerate URL param.</param>
    /// <param name="channelUrlParam">The channel URL param.</param>
    /// <param name="panLeftUrl">The pan left URL.</param>
    /// <param name="panRightUrl">The pan right URL.</param>
    /// <param name="tiltUpUrl">The tilt up URL.</param>
    /// <param name="tiltDownUrl">The tilt down URL.</param>
    /// <param name="zoomInUrl">The zoom in URL.</param>
    /// <param name="zoomOutUrl">The zoom out URL.</param>
    private static void GetUrlParams(CameraTemplate cameraTemplate, CameraChannel channel, CameraResolution resolution, CameraFramerate framerate, CameraCompression compression, CameraRotation rotation, ref string resolutionUrlParam, ref string compressionUrlParam, ref string rotationUrlParam, ref string framerateUrlParam, ref string channelUrlParam, ref string panLeftUrl, ref string panRightUrl, ref string tiltUpUrl, ref string tiltDownUrl, ref string zoomInUrl, ref string zoomOutUrl)
    {
      if (cameraTemplate.ResolutionUrlParam != null)
      {
        // Each parameter is filled only when the template defines it. Otherwise it keeps the
        // caller's value, which is String.Empty in GetCameraStreamUrl.
        resolutionUrlParam = cameraTemplate.ResolutionUrlParam.Replace("{URLVALUE}", resolution == null ? String.Empty : resolution.UrlValue);
      }
      if (cameraTemplate.CompressionUrlParam != null)
      {
        compressionUrlParam = cameraTemplate.CompressionUrlParam.Replace("{URLVALUE}", compression == null ? String.Empty : compression.UrlValue);
      }
      if (cameraTemplate.RotationUrlParam != null)
      {
        rotationUrlParam = cameraTemplate.RotationUrlParam.Replace("{URLVALUE}", rotation == null ? String.Empty : rotation.UrlValue);
      }
      if (cameraTemplate.FramerateUrlParam != null)
      {
          framerateUrlParam = cameraTemplate.FramerateUrlParam.Replace("{URLVALUE}", framerate == null ? String.Empty : framerate.UrlValue);
      }
      if (cameraTemplate.ChannelUrlParam != null)
      {
        channelUrlParam = cameraTemplate.ChannelUrlParam.Replace("{URLVALUE}", channel == null ? String.Empty : channel.UrlValue);
      }
      if (cameraTemplate.PanTiltUrl != null)
      {
        // Direction values are inserted as they are. A null Left, Right, Up or Down value removes
        // {URLVALUE} and leaves the bare pan/tilt URL.
        panLeftUrl = cameraTemplate.PanTiltUrl.Replace("{URLVALUE}", cameraTemplate.Left);
        panRightUrl = cameraTemplate.PanTiltUrl.Replace("{URLVALUE}", cameraTemplate.Right);
        tiltUpUrl = cameraTemplate.PanTiltUrl.Replace("{URLVALUE}", cameraTemplate.Up);
        tiltDownUrl = cameraTemplate.PanTiltUrl.Replace("{URLVALUE}", cameraTemplate.Down);
      }
      if (cameraTemplate.ZoomUrl != null)
      {
        // A null ZoomIn or ZoomOut value removes the placeholder, the same as for the pan and tilt
        // directions.
        zoomInUrl = cameraTemplate.ZoomUrl.Replace("{URLVALUE}", cameraTemplate.ZoomIn);
        zoomOutUrl = cameraTemplate.ZoomUrl.Replace("{URLVALUE}", cameraTemplate.ZoomOut);
      }
    }

    /// <summary>
    /// Gets the stream.
    /// </summary>
    /// <param name="streamID">The stream ID.</param>
    /// <param name="cameraTemplate">The camera template.</param>
    /// <param name="stillImage">The still image.</param>
    /// <param name="stream">The stream.</param>
    private static void GetStream(string streamID, CameraTemplate cameraTemplate, ref CameraStream stillImage, ref CameraStream stream)
    {
      // The stream template comes from the camera template's default stream. The requested
      // streamID must belong to that same template.
      if (cameraTemplate != null && cameraTemplate.DefaultStream != null && !string.IsNullOrEmpty(cameraTemplate.DefaultStream.TemplateID) && XmlDeviceSerializer.CameraStreamTemplates.ContainsKey(cameraTemplate.DefaultStream.TemplateID))
      {
        CameraStreamTemplate cameraStreamTemplate = XmlDeviceSerializer.CameraStreamTemplates[cameraTemplate.DefaultStream.TemplateID];
        if (cameraStreamTemplate != null && cameraStreamTemplate.StreamList != null)
        {
          // The still image stream is the first stream of StillImage type, whatever streamID is.
          // The video stream matches streamID exactly. An unmatched or null ID leaves stream null.
          stillImage = cameraStreamTemplate.StreamList.Find(delegate(CameraStream streamTest) { return streamTest.Type == CameraStreamType.stilljpeg; });
          stream = cameraStreamTemplate.StreamList.Find(delegate(CameraStream streamTest) { return streamTest.ID == streamID; });
        }
      }
    }

    /// <summary>
    /// Gets the rotation.
    /// </summary>
    /// <param name="rotationID">The rotation ID.</param>
    /// <param name="cameraTemplate">The camera template.</param>
    /// <param name="rotation">The rotation.</param>
    /// <returns>
    /// Camera Rotation
    /// </returns>
    private static CameraRotation GetRotation(string rotationID, CameraTemplate cameraTemplate, CameraRotation rotation)
    {
      if (cameraTemplate != null && cameraTemplate.DefaultRotation != null && !string.IsNullOrEmpty(cameraTemplate.DefaultRotation.TemplateID) && XmlDeviceSerializer.CameraRotationTemplates.ContainsKey(cameraTemplate.DefaultRotation.TemplateID))
      {
        CameraRotationTemplate cameraRotationTemplate = XmlDeviceSerializer.CameraRotationTemplates[cameraTemplate.DefaultRotation.TemplateID];
        if (cameraRotationTemplate != null && cameraRotationTemplate.RotationList != null)
        {
          // Lookup is by exact ID within the default rotation's template. No match returns null
          // and replaces the value passed in.
          rotation = cameraRotationTemplate.RotationList.Find(delegate(CameraRotation rotationTest) { return rotationTest.ID == rotationID; });
        }
      }
      return rotation;
    }

    /// <summary>
    /// Gets the compression.
    /// </summary>
    /// <param name="compressionID">The compression ID.</param>
    /// <param name="cameraTemplate">The camera template.</param>
    /// <param name="compression">The compression.</param>
    /// <returns>Camera compression</returns>
    private static CameraCompression GetCompression(string compressionID, CameraTemplate cameraTemplate, CameraCompression compression)
    {
      if (cameraTemplate != null && cameraTemplate.DefaultCompression != null && !string.IsNullOrEmpty(cameraTemplate.DefaultCompression.TemplateID) && XmlDeviceSerializer.CameraCompressionTemplates.ContainsKey(cameraTemplate.DefaultCompression.TemplateID))
      {
        CameraCompressionTemplate cameraCompressionTemplate = XmlDeviceSerializer.CameraCompressionTemplates[cameraTemplate.DefaultCompression.TemplateID];
        if (cameraCompressionTemplate != null && cameraCompressionTemplate.CompressionList != null)
        {
          // Lookup is by exact ID within the default compression's template. No match returns
          // null.
          compression = cameraCompressionTemplate.CompressionList.Find(delegate(CameraCompression compressionTest) { return compressionTest.ID == compressionID; });
        }
      }
      return compression;
    }

    /// <summary>
    /// Gets the resolution and framerate.
    /// </summary>
    /// <param name="resolutionID">The resolution ID.</param>
    /// <param name="framerateID">The framerate ID.</param>
    /// <param name="model">The model.</param>
    /// <param name="resolution">The resolution.</param>
    /// <param name="framerate">The framerate.</param>
    private static void GetResolutionFramerate(string resolutionID, string framerateID, CameraModel model, ref CameraResolution resolution, ref CameraFramerate framerate)
    {
      if (model != null && model.DefaultResolution != null && !string.IsNullOrEmpty(model.DefaultResolution.TemplateID) && XmlDeviceSerializer.CameraResolutionFPSTemplates != null && XmlDeviceSerializer.CameraResolutionFPSTemplates.ContainsKey(model.DefaultResolution.TemplateID))
      {
        CameraResolutionTemplate cameraResolutionTemplate = XmlDeviceSerializer.CameraResolutionFPSTemplates[model.DefaultResolution.TemplateID];
        if (cameraResolutionTemplate != null && cameraResolutionTemplate.ResolutionList != null)
        {
          // The resolution must belong to the template of the model's default resolution. The
          // framerate must belong to the template of the chosen resolution's default framerate.
          resolution = cameraResolutionTemplate.ResolutionList.Find(delegate(CameraResolution resolutionTest) { return resolutionTest.ID == resolutionID; });
          if (resolution != null && resolution.DefaultFramerate != null && !string.IsNullOrEmpty(resolution.DefaultFramerate.TemplateID) && XmlDeviceSerializer.CameraFramerateTemplates.ContainsKey(resolution.DefaultFramerate.TemplateID))
          {
            CameraFramerateTemplate cameraFramerateTemplate = XmlDeviceSerializer.CameraFramerateTemplates[resolution.DefaultFramerate.TemplateID];
            if (cameraFramerateTemplate != null && cameraFramerateTemplate.FramerateList != null)
            {
              // If the resolution is not found, the framerate stays null even when framerateID is
              // valid.
              framerate = cameraFramerateTemplate.FramerateList.Find(delegate(CameraFramerate framerateTest) { return framerateTest.ID == framerateID; });
            }
          }
        }
      }
    }

    /// <summary>
    /// Gets the channel.
    /// </summary>
    /// <param name="channelID">The channel ID.</param>
    /// <param name="model">The model.</param>
    /// <returns>Camera Channel</returns>
    private static CameraChannel GetChannel(string channelID, CameraModel model)
    {
      CameraChannel channel = null;
      if (model != null && model.DefaultChannel != null && !string.IsNullOrEmpty(model.DefaultChannel.TemplateID) && XmlDeviceSerializer.CameraChannelTemplates != null && XmlDeviceSerializer.CameraChannelTemplates.ContainsKey(model.DefaultChannel.TemplateID))
      {
        CameraChannelTemplate cameraChannelTemplate = XmlDeviceSerializer.CameraChannelTemplates[model.DefaultChannel.TemplateID];
        if (cameraChannelTemplate != null && cameraChannelTemplate.ChannelList != null)
        {
          // The channel must exist in the template of the model's default channel. An unmatched or
          // null ID returns null, and the channel param is then filled with an empty value.
          channel = cameraChannelTemplate.ChannelList.Find(delegate(CameraChannel channelTest) { return channelTest.ID == channelID; });
        }
      }
      return channel;
    }

    /// <summary>
    /// Returns the URL string as it is.
    /// </summary>
    /// <param name="captureUrl">Camera url string.</param>
    /// <returns>The same URL string.</returns>
    private static string CleanUrl(string captureUrl)
    {
      // The input is returned unchanged, so "cleaning" adds nothing to any URL built here.
      return captureUrl;
    }


    /// <summary>
    /// Replace URL values.
    /// </summary>
    /// <param name="ip">IP address</param>
    /// <param name="port">Port number</param>
    /// <param name="streamUrl">Stream url.</param>
    /// <param name="resolutionUrlParam">Resolution ID.</param>
    /// <param name="compressionUrlParam">Compression ID.</param>
    /// <param name="rotationUrlParam">Rotation ID.</param>
    /// <param name="framerateUrlParam">Framerate ID.</param>
    /// <param name="channelUrlParam">Channel ID.</param>
    /// <returns>URL string.</returns>
    private static StringBuilder ReplaceUrlValueParam(string ip, int port, StringBuilder streamUrl, string resolutionUrlParam, string compressionUrlParam, string rotationUrlParam, string framerateUrlParam, string channelUrlParam)
    {
      // StringBuilder.Replace changes the builder in place and returns it. Reassigning the result
      // keeps the same instance. A null replacement value removes the placeholder.
      streamUrl = streamUrl.Replace("{ADDRESS}", ip);
      streamUrl = streamUrl.Replace("{PORT}", port.ToString());
      streamUrl = streamUrl.Replace("{RESOLUTION}", resolutionUrlParam);
      streamUrl = streamUrl.Replace("{COMPRESSION}", compressionUrlParam);
      streamUrl = streamUrl.Replace("{ROTATION}", rotationUrlParam);
      streamUrl = streamUrl.Replace("{FRAMERATE}", framerateUrlParam);
      // The order of replacements matters only if one parameter value contains another placeholder
      // token. In that case a later token inside an earlier value is also replaced.
      streamUrl = streamUrl.Replace("{CHANNEL}", channelUrlParam);
      return streamUrl;
    }

    #endregion
  }
}
