/*
 * Adds SIP door-phone and DTMF settings on top of the remote-access camera object: a flag, a
 * configuration version GUID, a call-list string, a door-phone number and three integer DTMF
 * values. All construction goes through one main constructor. The tick-count overload and the
 * three conversion constructors chain to it, and a conversion fills whatever its source lacks with
 * fixed defaults, mostly -1, then copies BaseType last. Each level's Equals compares its own
 * fields and defers the rest upward, so two instances are equal only when the SIP and DTMF values,
 * the remote-access values and the base comparison all match.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// As in CameraBOV3, nothing here is marked [DataMember], so DataContractSerializer leaves out
	/// the seven new properties.
	/// </summary>
	[DataContract]
	public class CameraBOV4 : CameraBOV3
	{
        protected Boolean m_IsSipDoorphone;
        /// <summary>
        /// Starts as Guid.Empty, the same value the conversions pass, so "no version" is identical
        /// however the object was made.
        /// </summary>
        protected Guid m_SipConfigurationVersion = Guid.Empty;
        /// <summary>
        /// Null after the parameterless constructor but String.Empty after a conversion. Equals
        /// compares string values, so these two states are unequal.
        /// </summary>
        protected String m_SipCallList;
        /// <summary>
        /// 0 after the parameterless constructor and -1 after a conversion; the three DTMF fields
        /// below split the same way.
        /// </summary>
        protected Int32 m_SipDoorphoneNumber;
        protected Int32 m_DtmfMode;
        protected Int32 m_DtmfDoor;
        protected Int32 m_DtmfLight;

		#region Properties

        /// <summary>
        /// Gets or sets IsSipDoorphone
        /// </summary>
        public Boolean IsSipDoorphone
        {
            set { this.m_IsSipDoorphone = value; }
            get { return m_IsSipDoorphone; }
        }

        /// <summary>
        /// Gets or sets SipConfigurationVersion
        /// </summary>
        public Guid SipConfigurationVersion
        {
            set { this.m_SipConfigurationVersion = value; }
            get { return m_SipConfigurationVersion; }
        }

        /// <summary>
        /// Gets or sets SipCallList
        /// </summary>
        public String SipCallList
        {
            set { this.m_SipCallList = value; }
            get { return m_SipCallList; }
        }

        /// <summary>
        /// Gets or sets SipDoorphoneNumber
        /// </summary>
        public Int32 SipDoorphoneNumber
        {
            set { this.m_SipDoorphoneNumber = value; }
            get { return m_SipDoorphoneNumber; }
        }

        /// <summary>
        /// Gets or sets DtmfMode
        /// </summary>
        public Int32 DtmfMode
        {
            set { this.m_DtmfMode = value; }
            get { return m_DtmfMode; }
        }

        /// <summary>
        /// Gets or sets DtmfDoor
        /// </summary>
        public Int32 DtmfDoor
        {
            set { this.m_DtmfDoor = value; }
            get { return m_DtmfDoor; }
        }

        /// <summary>
        /// Gets or sets DtmfLight
        /// </summary>
        public Int32 DtmfLight
        {
            set { this.m_DtmfLight = value; }
            get { return m_DtmfLight; }
        }

		#endregion Properties
		
		#region Constructor(s)
		/// <summary>
		/// Leaves the SIP fields at false, Guid.Empty, null and zeros.
		/// </summary>
		public CameraBOV4()
		{}
		
		/// <summary>
		/// The first forty-two arguments go to the CameraBOV3 main constructor, which passes
		/// thirty-nine of them on to CameraBOV2; the seven SIP and DTMF values are stored
		/// afterwards. Several neighbouring parameters share a type (three Int32 DTMF values,
		/// several strings), so a swapped argument still compiles.
		/// </summary>
		public CameraBOV4(Int32 id, String name, String icon, String urn, String addressIP, Int32 port, String login, String password, Boolean authenticate, String cameraModelID, List<Int32> listParentID, Int32 publicationScope, Boolean panEnabled, Boolean tiltEnabled, Boolean zoomEnabled, Int32 presetNumber, Boolean presetEnabled, Boolean patrolEnabled, String patrolSpeed, CameraResolution resolution, CameraFramerate framerate, CameraCompression compression, CameraRotation rotation, CameraStream stream, List<CameraPresetBO> presets, CameraChannel channel, String stillImageURL, String videoURL, List<CameraArchiveBO> archives, String description, String bellUrn, String pulseButtonUrn, String lighturn, Boolean isDoorPhone, Boolean displayPulseButton, Boolean displayLightButtons, Boolean sendNotification, TimeSpan jumpDelay, TimeSpan notificationInterval, Boolean distantAccessActivated  , String distantAddressIP , Int32 distantPort  , Boolean isSipDoorphone  , Guid sipConfigurationVersion  , String sipCallList  , Int32 sipDoorphoneNumber  , Int32 dtmfMode  , Int32 dtmfDoor  , Int32 dtmfLight  )
            :base(id,name,icon,urn,addressIP,port,login,password,authenticate,cameraModelID,listParentID,publicationScope,
            panEnabled,tiltEnabled,zoomEnabled,presetNumber,presetEnabled,patrolEnabled,patrolSpeed,resolution, framerate, 
            compression , rotation , stream , presets , channel , stillImageURL , videoURL , archives , description , 
            bellUrn , pulseButtonUrn , lighturn , isDoorPhone , displayPulseButton , displayLightButtons , sendNotification,
            jumpDelay , notificationInterval  , distantAccessActivated , distantAddressIP  , distantPort  )
		{
            // Stored as given, with no range checks on the door-phone number or the DTMF values.
            this.m_IsSipDoorphone = isSipDoorphone;
            this.m_SipConfigurationVersion = sipConfigurationVersion;
            this.m_SipCallList = sipCallList;
            this.m_SipDoorphoneNumber = sipDoorphoneNumber;
            this.m_DtmfMode = dtmfMode;
            this.m_DtmfDoor = dtmfDoor;
            this.m_DtmfLight = dtmfLight;
        }

		
		/// <summary>
		/// Tick-count variant: jumpDelay and notificationInterval go through new TimeSpan(long), so
		/// 600000000 ticks gives 60 seconds.
		/// </summary>
		public CameraBOV4(Int32 id, String name, String icon, String urn, String addressIP, Int32 port, String login, String password, Boolean authenticate, String cameraModelID, List<Int32> listParentID, Int32 publicationScope, Boolean panEnabled, Boolean tiltEnabled, Boolean zoomEnabled, Int32 presetNumber, Boolean presetEnabled, Boolean patrolEnabled, String patrolSpeed, CameraResolution resolution, CameraFramerate framerate, CameraCompression compression, CameraRotation rotation, CameraStream stream, List<CameraPresetBO> presets, CameraChannel channel, String stillImageURL, String videoURL, List<CameraArchiveBO> archives, String description, String bellUrn, String pulseButtonUrn, String lighturn, Boolean isDoorPhone, Boolean displayPulseButton, Boolean displayLightButtons, Boolean sendNotification, Int64 jumpDelay, Int64 notificationInterval, Boolean distantAccessActivated  , String distantAddressIP , Int32 distantPort  , Boolean isSipDoorphone  , Guid sipConfigurationVersion  , String sipCallList  , Int32 sipDoorphoneNumber  , Int32 dtmfMode  , Int32 dtmfDoor  , Int32 dtmfLight  )
			:this(id, name, icon, urn, addressIP, port, login, password, authenticate, cameraModelID, listParentID, publicationScope, panEnabled, tiltEnabled,
			zoomEnabled, presetNumber, presetEnabled, patrolEnabled, patrolSpeed, resolution, framerate, compression, rotation,
			stream, presets, channel, stillImageURL, videoURL, archives, description, bellUrn, pulseButtonUrn, lighturn, isDoorPhone, displayPulseButton, displayLightButtons, sendNotification , new TimeSpan( jumpDelay ) , new TimeSpan( notificationInterval )
           , distantAccessActivated , distantAddressIP  , distantPort   , isSipDoorphone , sipConfigurationVersion , sipCallList , sipDoorphoneNumber , dtmfMode , dtmfDoor , dtmfLight  )
		{
		}

		/// <summary>
		/// Uses the same door-phone, delay and remote-access defaults as the CameraBO conversion in
		/// CameraBOV3. It adds SIP off, a Guid.Empty version, an empty call list, and -1 for the
		/// door-phone number and each DTMF value. A null camera throws NullReferenceException while
		/// the arguments are read.
		/// </summary>
		public CameraBOV4(CameraBO camera) 
            : this(camera.ID, camera.Name, camera.Icon, camera.Urn, camera.AddressIP, camera.Port,
            camera.Login, camera.Password, camera.Authenticate, camera.CameraModelID, camera.ListParentID, camera.PublicationScope,
            camera.PanEnabled, camera.TiltEnabled, camera.ZoomEnabled, camera.PresetNumber, camera.PresetEnabled, camera.PatrolEnabled,
            camera.PatrolSpeed, camera.Resolution, camera.Framerate, camera.Compression, camera.Rotation, camera.Stream,
            camera.Presets, camera.Channel, camera.StillImageURL, camera.VideoURL, camera.Archives, camera.Description,
            String.Empty, String.Empty, String.Empty, false, true, true, true,//Manage Calls
            TimeSpan.FromSeconds(20), TimeSpan.FromSeconds(20),
            false , null , -1 , false  , Guid.Empty , String.Empty , -1 , -1 , -1 , -1 )
		{
			// BaseType is outside the constructor chain, so each conversion copies it last.
			this.BaseType = camera.BaseType;
		}

		/// <summary>
		/// Keeps the CameraBOV2 fields, turns remote access off with a null address and port -1,
		/// and applies the SIP defaults.
		/// </summary>
		public CameraBOV4(CameraBOV2 camera )
			: this(camera.ID, camera.Name, camera.Icon, camera.Urn, camera.AddressIP, camera.Port,
			camera.Login, camera.Password, camera.Authenticate, camera.CameraModelID, camera.ListParentID, camera.PublicationScope,
			camera.PanEnabled, camera.TiltEnabled, camera.ZoomEnabled, camera.PresetNumber, camera.PresetEnabled, camera.PatrolEnabled,
			camera.PatrolSpeed, camera.Resolution, camera.Framerate, camera.Compression, camera.Rotation, camera.Stream,
			camera.Presets, camera.Channel, camera.StillImageURL, camera.VideoURL, camera.Archives, camera.Description,
			camera.BellUrn, camera.PulseButtonUrn, camera.LightUrn, camera.IsDoorPhone, camera.DisplayPulseButton,
			camera.DisplayLightButtons, camera.SendNotification, camera.JumpDelay, camera.NotificationInterval ,
			false , null  , -1 , false  , Guid.Empty , String.Empty , -1 , -1 , -1 , -1  )
		{
			this.BaseType = camera.BaseType;
		}

		/// <summary>
		/// Keeps the remote-access values as well. CameraBOV4 derives from CameraBOV3, so passing a
		/// CameraBOV4 binds to this overload and its SIP and DTMF values are reset to the defaults
		/// instead of being copied.
		/// </summary>
		public CameraBOV4(CameraBOV3 camera) 
            : this(camera.ID, camera.Name, camera.Icon, camera.Urn, camera.AddressIP, camera.Port,
            camera.Login, camera.Password, camera.Authenticate, camera.CameraModelID, camera.ListParentID, camera.PublicationScope,
            camera.PanEnabled, camera.TiltEnabled, camera.ZoomEnabled, camera.PresetNumber, camera.PresetEnabled, camera.PatrolEnabled,
            camera.PatrolSpeed, camera.Resolution, camera.Framerate, camera.Compression, camera.Rotation, camera.Stream,
            camera.Presets, camera.Channel, camera.StillImageURL, camera.VideoURL, camera.Archives, camera.Description,
            camera.BellUrn, camera.PulseButtonUrn, camera.LightUrn, camera.IsDoorPhone, camera.DisplayPulseButton,
            camera.DisplayLightButtons, camera.SendNotification, camera.JumpDelay, camera.NotificationInterval ,
            camera.DistantAccessActivated , camera.DistantAddressIP , camera.DistantPort , false  , Guid.Empty , String.Empty , -1 , -1 , -1 , -1 )
		{
			// Copied after the chain, as in the other conversions.
			this.BaseType = camera.BaseType;
		}

		#endregion Constructor(s)

        #region Tests d'egalites
        /// <summary>
        /// Teste l'egalite entre deux objets CameraBOV4 en se basant sur leurs paramètres SIP et DTMF puis sur la classe de base
        /// </summary>
        /// <param name="obj">l'objet a comparer</param>
        /// <returns>true si les objets sont egaux</returns>
        public override bool Equals(Object obj)
        {
            // The seven own fields are compared first. Only when all match does base.Equals run
            // CameraBOV3's checks: its type test passes for any CameraBOV4, then the remote fields
            // are compared, and the comparison goes on up the chain. Guid and string comparisons
            // here are by value. For example, objects equal except for DtmfDoor 1 versus 2 return
            // false at the DtmfDoor test.
            Boolean IsEqual;

            // Passing null, a CameraBOV3 or any other type that is not a CameraBOV4 gives
            // false.
            if (!(obj is CameraBOV4))
                IsEqual = false;
            else if (((CameraBOV4)obj).IsSipDoorphone != this.IsSipDoorphone )
                IsEqual = false;
            else if (((CameraBOV4)obj).SipConfigurationVersion != this.SipConfigurationVersion )
                IsEqual = false;
            else if (((CameraBOV4)obj).SipCallList != this.SipCallList )
                IsEqual = false;
            else if (((CameraBOV4)obj).SipDoorphoneNumber != this.SipDoorphoneNumber )
                IsEqual = false;
            else if (((CameraBOV4)obj).DtmfMode != this.DtmfMode )
                IsEqual = false;
            else if (((CameraBOV4)obj).DtmfDoor != this.DtmfDoor )
                IsEqual = false;
            else if (((CameraBOV4)obj).DtmfLight != this.DtmfLight )
                IsEqual = false;
            else
                IsEqual = base.Equals(obj);

            return IsEqual;
        }

        /// <summary>
        /// Hashage de l'ID de la caméra
        /// </summary>
        /// <returns>La valeur du hash</returns>
        public override int GetHashCode()
        {
            // Delegates to the base hash and leaves out every SIP and DTMF field, so instances
            // that differ only there share a hash code but compare unequal.
            return base.GetHashCode();
        }
        #endregion Tests d'egalites
    }
}
