using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
  /// <summary>
  /// Represents a remote camera.
  /// </summary>
  [DataContract]
  public class CameraBO : AObjectBO
  {
    #region Variables
    /// <summary>
    /// Camera description.
    /// </summary>
    protected string m_Description;
    /// <summary>
    /// Camera model id, used to get the url template.
    /// </summary>
    protected string m_CameraModelID;
    /// <summary>
    /// Camera IPV4 adress (for example: 127.0.0.1).
    /// </summary>
    protected string m_AddressIP;
    /// <summary>
    /// Camera port number.
    /// </summary>
    protected int m_Port;
    /// <summary>
    /// Is authentication required to connect to the camera ?
    /// </summary>
    protected bool m_Authenticate;
    /// <summary>
    /// Login to connect to the camera.
    /// </summary>
    protected string m_Login;
    /// <summary>
    /// Password to connect to the camera.
    /// </summary>
    protected string m_Password;
    /// <summary>
    /// Unique identifier of the camera (for example r2_222b6950-0e13-11dd-bd0b-0800200c9a66)
    /// </summary>
    protected string m_Urn;
    /// <summary>
    /// Base type of the camera.
    /// </summary>
    protected string m_baseType;

    /// <summary>
    /// Does the camera support panning ?
    /// </summary>
    protected bool m_PanEnabled;
    /// <summary>
    /// Does the camera support tilting ?
    /// </summary>
    protected bool m_TiltEnabled;
    /// <summary>
    /// Does the camera support zoom ?
    /// </summary>
    protected bool m_ZoomEnabled;
    /// <summary>
    /// The number of preset locations supported by the camera.
    /// </summary>
    protected int m_PresetNumber;
    /// <summary>
    /// Does the camera support presets ?
    /// </summary>
    protected bool m_PresetEnabled;
    /// <summary>
    /// Does the camera support patrols ?
    /// </summary>
    protected bool m_PatrolEnabled;
    /// <summary>
    /// Speed of the cameras built-in patrol. Value can be Slow, Normal or Fast.
    /// </summary>
    protected string m_PatrolSpeed;

    /// <summary>
    /// These settings types are serialized with the camera and are compared by neither Equals here
    /// nor the V2 one.
    /// </summary>
    protected CameraResolution m_Resolution;
    protected CameraFramerate m_Framerate;
    protected CameraCompression m_Compression;
    protected CameraRotation m_Rotation;
    protected CameraStream m_Stream;
    protected CameraChannel m_Channel;

    /// <summary>
    /// The presets name defined for the camera
    /// </summary>
    protected List<CameraPresetBO> m_Presets;

    /// <summary>
    /// The still image URL
    /// </summary>
    protected string m_StillImageURL;

    /// <summary>
    /// The video URL
    /// </summary>
    protected string m_VideoURL;

    /// <summary>
    /// The video preview URL
    /// </summary>
    protected string m_VideoPreviewURL;

    /// <summary>
    /// The archives captured for the camera
    /// </summary>
    protected List<CameraArchiveBO> m_Archives;

    /// <summary>
    /// PanLeftUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    protected string m_PanLeftUrl;
    /// <summary>
    /// PanRightUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    protected string m_PanRightUrl;
    /// <summary>
    /// TiltUpUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    protected string m_TiltUpUrl;
    /// <summary>
    /// TiltDownUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    protected string m_TiltDownUrl;
    /// <summary>
    /// ZoomInUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    protected string m_ZoomInUrl;
    /// <summary>
    /// ZoomOutUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    protected string m_ZoomOutUrl;
    /// <summary>
    /// GotoPresetUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    protected string m_GotoPresetUrl;
    /// <summary>
    /// SavePresetUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    protected string m_SavePresetUrl;
    /// <summary>
    /// DeletePresetUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    protected string m_DeletePresetUrl;
    /// <summary>
    /// the camera publication scope
    /// </summary>
    protected int m_PublicationScope;
    #endregion
    #region Properties
    /// <summary>
    /// Camera description.
    /// </summary>
    [DataMember]
    public string Description { get { return m_Description; } set { m_Description = value; } }
    /// <summary>
    /// Camera IPV4 adress (for example: 127.0.0.1).
    /// </summary>
    [DataMember]
    public string AddressIP { get { return m_AddressIP; } set { m_AddressIP = value; } }
    /// <summary>
    /// Is authentication required to connect to the camera ?
    /// </summary>
    [DataMember]
    public bool Authenticate { get { return m_Authenticate; } set { m_Authenticate = value; } }
    /// <summary>
    /// Camera model id, used to get the url template.
    /// </summary>
    [DataMember]
    public string CameraModelID { get { return m_CameraModelID; } set { m_CameraModelID = value; } }
    /// <summary>
    /// Login to connect to the camera.
    /// </summary>
    [DataMember]
    public string Login { get { return m_Login; } set { m_Login = value; } }
    /// <summary>
    /// Password to connect to the camera.
    /// </summary>
    [DataMember]
    public string Password { get { return m_Password; } set { m_Password = value; } }
    /// <summary>
    /// Camera port number.
    /// </summary>
    [DataMember]
    public int Port { get { return m_Port; } set { m_Port = value; } }
    /// <summary>
    /// Unique identifier of the camera (for example r2_222b6950-0e13-11dd-bd0b-0800200c9a66)
    /// </summary>
    [DataMember]
    public string Urn { get { return m_Urn; } set { m_Urn = value; } }
    /// <summary>
    /// List of IDs of the widget that can access to this object
    /// </summary>
    [DataMember]
    public List<int> ListParentID { get { return m_ListParentID; } set { m_ListParentID = value; } }
    /// <summary>
    /// Publication scope of the current object
    /// </summary>
    [DataMember]
    public int PublicationScope { get { return m_PublicationScope; } set { m_PublicationScope = value; } }
    /// <summary>
    /// Base type of the camera.
    /// </summary>
    [DataMember]
    public string BaseType { get { return m_baseType; } set { m_baseType = value; } }
    /// <summary>
    /// Does the camera support panning ?
    /// </summary>
    [DataMember]
    public bool PanEnabled { get { return m_PanEnabled; } set { m_PanEnabled = value; } }
    /// <summary>
    /// Does the camera support tilting ?
    /// </summary>
    [DataMember]
    public bool TiltEnabled { get { return m_TiltEnabled; } set { m_TiltEnabled = value; } }
    /// <summary>
    /// Does the camera support zoom ?
    /// </summary>
    [DataMember]
    public bool ZoomEnabled { get { return m_ZoomEnabled; } set { m_ZoomEnabled = value; } }
    /// <summary>
    /// PanLeftUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    [DataMember]
    public string PanLeftUrl { get { return m_PanLeftUrl; } set { m_PanLeftUrl = value; } }
    /// <summary>
    /// PanRightUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    [DataMember]
    public string PanRightUrl { get { return m_PanRightUrl; } set { m_PanRightUrl = value; } }
    /// <summary>
    /// TiltUpUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    [DataMember]
    public string TiltUpUrl { get { return m_TiltUpUrl; } set { m_TiltUpUrl = value; } }
    /// <summary>
    /// TiltDownUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    [DataMember]
    public string TiltDownUrl { get { return m_TiltDownUrl; } set { m_TiltDownUrl = value; } }
    /// <summary>
    /// ZoomInUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    [DataMember]
    public string ZoomInUrl { get { return m_ZoomInUrl; } set { m_ZoomInUrl = value; } }
    /// <summary>
    /// ZoomOutUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    [DataMember]
    public string ZoomOutUrl { get { return m_ZoomOutUrl; } set { m_ZoomOutUrl = value; } }
    /// <summary>
    /// GotoPresetUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    [DataMember]
    public string GotoPresetUrl { get { return m_GotoPresetUrl; } set { m_GotoPresetUrl = value; } }
    /// <summary>
    /// SavePresetUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    [DataMember]
    public string SavePresetUrl { get { return m_SavePresetUrl; } set { m_SavePresetUrl = value; } }
    /// <summary>
    /// DeletePresetUrl of the saved Camera (used in Chat clients -Mobile/SmartPhone).
    /// </summary>
    [DataMember]
    public string DeletePresetUrl { get { return m_DeletePresetUrl; } set { m_DeletePresetUrl = value; } }


    /// <summary>
    /// The number of preset locations supported by the camera.
    /// </summary>
    [DataMember]
    public int PresetNumber { get { return m_PresetNumber; } set { m_PresetNumber = value; } }
    /// <summary>
    /// Does the camera support presets ?
    /// </summary>
    [DataMember]
    public bool PresetEnabled { get { return m_PresetEnabled; } set { m_PresetEnabled = value; } }
    /// <summary>
    /// Does the camera support patrols ?
    /// </summary>
    [DataMember]
    public bool PatrolEnabled { get { return m_PatrolEnabled; } set { m_PatrolEnabled = value; } }
    /// <summary>
    /// Speed of the cameras built-in patrol. Value can be Slow, Normal or Fast.
    /// </summary>
    [DataMember]
    public string PatrolSpeed { get { return m_PatrolSpeed; } set { m_PatrolSpeed = value; } }


    /// <summary>
    /// Gets or sets the camera settings.
    /// </summary>
    /// <value>The camera settings.</value>
    [DataMember]
    public CameraResolution Resolution { get { return m_Resolution; } set { m_Resolution = value; } }


    /// <summary>
    /// Gets or sets the camera settings.
    /// </summary>
    /// <value>The camera settings.</value>
    [DataMember]
    public CameraFramerate Framerate { get { return m_Framerate; } set { m_Framerate = value; } }

    /// <summary>
    /// Gets or sets the camera settings.
    /// </summary>
    /// <value>The camera settings.</value>
    [DataMember]
    public CameraCompression Compression { get { return m_Compression; } set { m_Compression = value; } }

    /// <summary>
    /// Gets or sets the camera settings.
    /// </summary>
    /// <value>The camera settings.</value>
    [DataMember]
    public CameraRotation Rotation { get { return m_Rotation; } set { m_Rotation = value; } }

    /// <summary>
    /// Gets or sets the camera settings.
    /// </summary>
    /// <value>The camera settings.</value>
    [DataMember]
    public CameraStream Stream { get { return m_Stream; } set { m_Stream = value; } }

    /// <summary>
    /// Gets or sets the camera settings.
    /// </summary>
    /// <value>The camera settings.</value>
    [DataMember]
    public CameraChannel Channel { get { return m_Channel; } set { m_Channel = value; } }

    /// <summary>
    /// Gets the presets.
    /// </summary>
    /// <value>The presets.</value>
    [DataMember]
    public List<CameraPresetBO> Presets { get { return m_Presets; } set { m_Presets = value; } }

    /// <summary>
    /// Gets or sets the still image URL.
    /// </summary>
    /// <value>The still image URL.</value>
    [DataMember]
    public string StillImageURL { get { return m_StillImageURL; } set { m_StillImageURL = value; } }

    /// <summary>
    /// Gets or sets the video URL.
    /// </summary>
    /// <value>The video URL.</value>
    [DataMember]
    public string VideoURL { get { return m_VideoURL; } set { m_VideoURL = value; } }

    /// <summary>
    /// Gets or sets the video preview URL.
    /// </summary>
    /// <value>The video preview URL.</value>
    [DataMember]
    public string VideoPreviewURL { get { return m_VideoPreviewURL; } set { m_VideoPreviewURL = value; } }


    /// <summary>
    /// Gets the archives.
    /// </summary>
    /// <value>The archives.</value>
    [DataMember]
    public List<CameraArchiveBO> Archives { get { return m_Archives; } set { m_Archives = value; } }
    #endregion

    /// <summary>
    /// Starts as an empty list so a default camera has no parent widgets; the full constructor
    /// replaces it with the caller's list, which may be null.
    /// </summary>
    protected List<int> m_ListParentID = new List<int>();

    /// <summary>
    /// Create a new remote camera with default values.
    /// </summary>
    public CameraBO()
      : base()
    {

    }


    /// <summary>
    /// Every list argument is kept as given, not copied, so later changes the caller makes to
    /// presets, archives or parent IDs show up in this camera.
    /// </summary>
    public CameraBO(int id, string name, string icon, string urn,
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
                    string description
      )
      : base(id, name, icon)
    {
      // BaseType is not a parameter; callers that need it must set it after construction.
      this.m_Urn = urn;
      this.m_AddressIP = addressIP;
      this.m_Port = port;
      this.m_Login = login;
      this.m_Password = password;
      this.m_Authenticate = authenticate;
      this.m_CameraModelID = cameraModelID;
      this.m_ListParentID = listParentID;
      this.m_PublicationScope = publicationScope;
      this.m_PanEnabled = panEnabled;
      this.m_TiltEnabled = tiltEnabled;
      this.m_ZoomEnabled = zoomEnabled;
      this.m_PresetNumber = presetNumber;
      this.m_PresetEnabled = presetEnabled;
      this.m_PatrolEnabled = patrolEnabled;
      this.m_PatrolSpeed = patrolSpeed;
      this.m_Resolution = resolution;
      this.m_Framerate = framerate;
      this.m_Compression = compression;
      this.m_Rotation = rotation;
      this.m_Stream = stream;
      this.m_Channel = channel;
      this.m_Presets = presets;
      this.m_StillImageURL = stillImageURL;
      this.m_VideoURL = videoURL;
      this.m_Archives = archives;
      this.m_Description = description;
    }


    /// <summary>
    /// Equality covers identity, connection, PTZ capability, URLs, scope and base type, then the
    /// three lists; description, the settings objects, the PTZ command URLs and the preview URL are
    /// not compared.
    /// </summary>
    public override bool Equals( object obj )
    {
      // Starts true and each check may only clear it, so the first mismatch decides the result and
      // the later checks are skipped.
      bool ret = true;
      if( obj == null ) ret = false;
      else if( !( obj is CameraBO ) ) ret = false;
      else if( ( ( CameraBO )obj ).ID != this.ID ) ret = false;
      else if( ( ( CameraBO )obj ).Name != this.Name ) ret = false;
      else if( ( ( CameraBO )obj ).Icon != this.Icon ) ret = false;
      else if( ( ( CameraBO )obj ).CameraModelID != this.CameraModelID ) ret = false;
      else if( ( ( CameraBO )obj ).Urn != this.Urn ) ret = false;
      else if( ( ( CameraBO )obj ).AddressIP != this.AddressIP ) ret = false;
      else if( ( ( CameraBO )obj ).Port != this.Port ) ret = false;
      else if( ( ( CameraBO )obj ).Login != this.Login ) ret = false;
      else if( ( ( CameraBO )obj ).Password != this.Password ) ret = false;
      else if( ( ( CameraBO )obj ).Authenticate != this.Authenticate ) ret = false;
      else if( ( ( CameraBO )obj ).PanEnabled != this.PanEnabled ) ret = false;
      else if( ( ( CameraBO )obj ).TiltEnabled != this.TiltEnabled ) ret = false;
      else if( ( ( CameraBO )obj ).ZoomEnabled != this.ZoomEnabled ) ret = false;
      else if( ( ( CameraBO )obj ).PresetEnabled != this.PresetEnabled ) ret = false;
      else if( ( ( CameraBO )obj ).PresetNumber != this.PresetNumber ) ret = false;
      else if( ( ( CameraBO )obj ).PatrolEnabled != this.PatrolEnabled ) ret = false;
      else if( ( ( CameraBO )obj ).PatrolSpeed != this.PatrolSpeed ) ret = false;
      else if( ( ( CameraBO )obj ).StillImageURL != this.StillImageURL ) ret = false;
      else if( ( ( CameraBO )obj ).VideoURL != this.VideoURL ) ret = false;
      else if( ( ( CameraBO )obj ).PublicationScope != this.PublicationScope ) ret = false;
      else if( ( ( CameraBO )obj ).BaseType != this.BaseType ) ret = false;
      //null check
      else if( ( ( ( CameraBO )obj ).ListParentID !=null && ListParentID == null) || (((CameraBO)obj).ListParentID ==null  && ListParentID !=null) || (((CameraBO)obj).ListParentID !=null  && ListParentID !=null  && ( ( CameraBO )obj ).ListParentID.Count != ListParentID.Count )) ret = false;
      else if( ( ( ( CameraBO )obj ).Archives != null && Archives == null ) || (((CameraBO)obj).Archives ==null  && Archives !=null) || (((CameraBO)obj).Archives !=null  && Archives !=null  && ( ( CameraBO )obj ).Archives.Count != Archives.Count )) ret = false;
      else if( ( ( ( CameraBO )obj ).Presets !=null  && Presets == null) || (((CameraBO)obj).Presets ==null  && Presets !=null) || (((CameraBO)obj).Presets != null  && Presets !=null  && ( ( CameraBO )obj ).Presets.Count != Presets.Count ) ) ret = false;
      else
      {
        // The lists are compared as sets of members of equal size: order is ignored, and
        // duplicates are not counted, so [1,1,2] equals [1,2,2].
        if( ( ( CameraBO )obj ).ListParentID != null && ListParentID != null )
          foreach( int id in ListParentID )
            if( !( ( CameraBO )obj ).ListParentID.Contains( id ) ) ret = false;
        // Contains uses CameraArchiveBO.Equals, so archives match by name, URN, date and ID, not
        // by reference.
        if( ( ( CameraBO )obj ).Archives != null && Archives != null )
          foreach( CameraArchiveBO archive in Archives )
            if( !( ( CameraBO )obj ).Archives.Contains( archive ) ) ret = false;
        // Contains uses whatever equality CameraPresetBO defines.
        if( ( ( CameraBO )obj ).Presets != null && Presets != null )
          foreach( CameraPresetBO preset in Presets )
            if( !( ( CameraBO )obj ).Presets.Contains( preset ) ) ret = false;
      }
      // The loops above keep running after a miss, but the result stays false once it is cleared.
      return ret;
    }

    public override int GetHashCode()
    {
      // Equal cameras can give different hash codes, because the hash comes from the object
      // reference and not from the compared fields.
      return base.GetHashCode();
    }
  }
}
