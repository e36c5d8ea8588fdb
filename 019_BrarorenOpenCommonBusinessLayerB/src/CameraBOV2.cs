/*
 * Extends the remote-camera object with door-phone settings: bell, pulse-button and light URNs,
 * two display flags, a notification flag, and two time spans. Every constructor that takes values
 * funnels into the full constructor. That constructor hands the thirty shared values to CameraBO
 * and then stores the nine extra ones. The other constructors convert from tick counts, from a
 * plain CameraBO with fixed defaults, or from a CameraBOV3. Equality checks the extra fields first
 * and only then defers to CameraBO's field-and-list comparison.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
  /// <summary>
  /// Represents a remote camera.
  /// </summary>
  [DataContract]
  public class CameraBOV2 : CameraBO
  {

    #region Properties

    /// <summary>
    /// Each URN string below stays null after the parameterless constructor and is empty when
    /// converted from a plain CameraBO.
    /// </summary>
    protected string m_BellUrn;
    public string BellUrn { get { return m_BellUrn; } set { m_BellUrn = value; } }
    protected string m_PulseButtonUrn;
    public string PulseButtonUrn { get { return m_PulseButtonUrn; } set { m_PulseButtonUrn = value; } }
    protected string m_Lighturn;
    public string LightUrn { get { return m_Lighturn; } set { m_Lighturn = value; } }
    protected bool m_IsDoorPhone;
    public bool IsDoorPhone { get { return m_IsDoorPhone; } set { m_IsDoorPhone = value; } }
    protected bool m_DisplayPulseButton;
    public bool DisplayPulseButton { get { return m_DisplayPulseButton; } set { m_DisplayPulseButton = value; } }
    protected bool m_DisplayLightButtons;
    public bool DisplayLightButtons { get { return m_DisplayLightButtons; } set { m_DisplayLightButtons = value; } }

    protected bool m_SendNotification;
    public bool SendNotification { get { return m_SendNotification; } set { m_SendNotification = value; } }

    /// <summary>
    /// Set to 20 seconds when built from a plain CameraBO, and TimeSpan.Zero after the
    /// parameterless constructor.
    /// </summary>
    protected TimeSpan m_JumpDelay;
    public TimeSpan JumpDelay { get { return m_JumpDelay; } set { m_JumpDelay = value; } }

    /// <summary>
    /// Like JumpDelay, this defaults to 20 seconds when converting from a plain CameraBO.
    /// </summary>
    protected TimeSpan m_NotificationInterval;
    public TimeSpan NotificationInterval { get { return m_NotificationInterval; } set { m_NotificationInterval = value; } }
    #endregion

    #region Constructors

    /// <summary>
    /// Runs CameraBO's parameterless constructor, so ListParentID starts as an empty list, the
    /// extra strings stay null, the flags stay false and both spans are zero.
    /// </summary>
    public CameraBOV2()
    {
    }

    /// <summary>
    /// The first thirty arguments go unchanged to CameraBO, which stores the list references it
    /// receives as given, so the caller and this object share those lists. BaseType is not a
    /// parameter, so it stays null unless set afterwards.
    /// </summary>
    public CameraBOV2(int id, string name, string icon, string urn,
      string addressIP, int port, string login, string password,
      bool authenticate,
      string cameraModelID,
      List<int> listParentID,
      int publicationScope,
      bool panEnabled, bool tiltEnabled, bool zoomEnabled,
      int presetNumber, bool presetEnabled, bool patrolEnabled,
      string patrolSpeed,
      CameraResolution resolution,
      CameraFramerate framerate,
      CameraCompression compression,
      CameraRotation rotation,
      CameraStream stream,
      List<CameraPresetBO> presets,
      CameraChannel channel,
      string stillImageURL,
      string videoURL,
      List<CameraArchiveBO> archives,
      string description,
      string bellUrn, string pulseButtonUrn, string lighturn, bool isDoorPhone,
      bool displayPulseButton, bool displayLightButtons,
      bool sendNotification, TimeSpan jumpDelay, TimeSpan notificationInterval)
      : base(id, name, icon, urn,addressIP, port, login, password,authenticate,cameraModelID,listParentID,publicationScope,panEnabled, tiltEnabled, zoomEnabled,
      presetNumber, presetEnabled, patrolEnabled, patrolSpeed, resolution, framerate, compression, rotation, stream, presets, channel, stillImageURL,
      videoURL,archives, description)
    {
      this.m_BellUrn = bellUrn;
      this.m_PulseButtonUrn = pulseButtonUrn;
      this.m_Lighturn = lighturn;
      this.m_IsDoorPhone = isDoorPhone;
      this.m_DisplayPulseButton = displayPulseButton;
      this.m_DisplayLightButtons = displayLightButtons;
      this.m_SendNotification = sendNotification;
      this.m_JumpDelay = jumpDelay;
      this.m_NotificationInterval = notificationInterval;                                                                                            
    }

    /// <summary>
    /// TimeSpan(long) reads its argument as 100-nanosecond ticks, not milliseconds or seconds. For
    /// example, passing 200000000 yields 20 seconds.
    /// </summary>
    public CameraBOV2(int id, string name, string icon, string urn,
      string addressIP, int port, string login, string password,
      bool authenticate,
      string cameraModelID,
      List<int> listParentID,
      int publicationScope,
      bool panEnabled, bool tiltEnabled, bool zoomEnabled,
      int presetNumber, bool presetEnabled, bool patrolEnabled,
      string patrolSpeed,
      CameraResolution resolution,
      CameraFramerate framerate,
      CameraCompression compression,
      CameraRotation rotation,
      CameraStream stream,
      List<CameraPresetBO> presets,
      CameraChannel channel,
      string stillImageURL,
      string videoURL,
      List<CameraArchiveBO> archives,
      string description,
      string bellUrn, string pulseButtonUrn, string lighturn, bool isDoorPhone,
      bool displayPulseButton, bool displayLightButtons,
      bool sendNotification, long jumpDelay, long notificationInterval)
      : this(id, name, icon, urn, addressIP, port, login, password,authenticate, cameraModelID, listParentID, publicationScope, panEnabled, tiltEnabled, zoomEnabled,
      presetNumber, presetEnabled, patrolEnabled, patrolSpeed, resolution, framerate, compression, rotation, stream, presets, channel, stillImageURL,
      videoURL, archives, description, bellUrn, pulseButtonUrn, lighturn, isDoorPhone,
      displayPulseButton, displayLightButtons, sendNotification, new TimeSpan(jumpDelay),new TimeSpan(notificationInterval))
    {                                  
    }

    /// <summary>
    /// Upgrades a plain camera by copying every shared value. For the new fields it uses empty URNs
    /// and IsDoorPhone false, while both display flags and SendNotification are true and both spans
    /// are 20 seconds. The Presets, Archives and ListParentID lists are the same instances as in
    /// the source camera.
    /// </summary>
    public CameraBOV2(CameraBO camera)
      : this(camera.ID, camera.Name, camera.Icon, camera.Urn, camera.AddressIP, camera.Port, camera.Login, camera.Password,camera.Authenticate,
      camera.CameraModelID, camera.ListParentID, camera.PublicationScope,camera.PanEnabled, camera.TiltEnabled, camera.ZoomEnabled,
      camera.PresetNumber, camera.PresetEnabled, camera.PatrolEnabled, camera.PatrolSpeed, camera.Resolution, camera.Framerate,
      camera.Compression, camera.Rotation, camera.Stream, camera.Presets, camera.Channel, camera.StillImageURL, camera.VideoURL,
      camera.Archives, camera.Description, string.Empty, string.Empty, string.Empty, false, true, true, true, TimeSpan.FromSeconds(20), TimeSpan.FromSeconds(20))
    {
      // BaseType has no constructor parameter, so it is copied here after chaining; without this
      // line it would be null.
      this.BaseType = camera.BaseType;
    }

    /// <summary>
    /// Copies every value, including the door-phone fields, so a CameraBOV3 converts without losing
    /// any data this class can hold.
    /// </summary>
    public CameraBOV2(CameraBOV3 camera)
      : this(camera.ID, camera.Name, camera.Icon, camera.Urn, camera.AddressIP, camera.Port, camera.Login, camera.Password,camera.Authenticate,
      camera.CameraModelID, camera.ListParentID, camera.PublicationScope, camera.PanEnabled, camera.TiltEnabled, camera.ZoomEnabled,
      camera.PresetNumber, camera.PresetEnabled, camera.PatrolEnabled, camera.PatrolSpeed, camera.Resolution, camera.Framerate,
      camera.Compression, camera.Rotation, camera.Stream, camera.Presets, camera.Channel, camera.StillImageURL, camera.VideoURL,
      camera.Archives, camera.Description, camera.BellUrn, camera.PulseButtonUrn, camera.LightUrn, camera.IsDoorPhone,
      camera.DisplayPulseButton, camera.DisplayLightButtons, camera.SendNotification, camera.JumpDelay, camera.NotificationInterval)
    {
      this.BaseType = camera.BaseType;
    }

    #endregion

    /// <summary>
    /// Only a CameraBOV2 can match, so a plain CameraBO never equals this object from this side.
    /// The first differing extra field ends the check with false. Only when all nine extra fields
    /// agree does CameraBO.Equals compare the shared fields and the list contents.
    /// </summary>
    public override bool Equals(object obj)
    {
      bool ret = true;
      if( obj == null ) ret = false;
      else if( !( obj is CameraBOV2 ) ) ret = false;
      else if( ( ( CameraBOV2 )obj ).BellUrn != this.BellUrn ) ret = false;
      else if( ( ( CameraBOV2 )obj ).PulseButtonUrn != this.PulseButtonUrn ) ret = false;
      else if( ( ( CameraBOV2 )obj ).LightUrn != this.LightUrn ) ret = false;
      else if( ( ( CameraBOV2 )obj ).IsDoorPhone != this.IsDoorPhone ) ret = false;
      else if( ( ( CameraBOV2 )obj ).DisplayLightButtons != this.DisplayLightButtons ) ret = false;
      else if( ( ( CameraBOV2 )obj ).DisplayPulseButton != this.DisplayPulseButton ) ret = false;
      else if( ( ( CameraBOV2 )obj ).SendNotification != this.SendNotification ) ret = false;
      else if( ( ( CameraBOV2 )obj ).JumpDelay != this.JumpDelay ) ret = false;
      else if( ( ( CameraBOV2 )obj ).NotificationInterval != this.NotificationInterval ) ret = false;
      else ret = base.Equals( obj );
      return ret;
    }

    /// <summary>
    /// Defers to CameraBO, which in turn returns AObjectBO's hash. AObjectBO does not override
    /// GetHashCode, so the value comes from object.GetHashCode.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
  }
}
