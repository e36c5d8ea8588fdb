/*
 * Adds remote-access settings to the camera business object: an on/off flag, an address string and
 * a port. It can be built from the full argument list, from the same list with the two delays
 * given as tick counts, or by converting a CameraBO or CameraBOV2. A conversion gives the settings
 * its source lacks fixed defaults and copies BaseType last. Equals checks the three remote fields
 * before handing over to the base comparison, and the hash is left to the base class.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// DataContractSerializer writes only members marked [DataMember], and none of the three
	/// properties below carry it, so they are not part of this contract.
	/// </summary>
	[DataContract]
	public class CameraBOV3 : CameraBOV2
	{
        protected Boolean m_DistantAccessActivated;
        /// <summary>
        /// Null after the parameterless constructor and after a conversion. Equals compares it as a
        /// string value, so two nulls match but null never matches an empty string.
        /// </summary>
        protected String m_DistantAddressIP;
        /// <summary>
        /// 0 after the parameterless constructor but -1 after a conversion, so an unset port can
        /// hold either value.
        /// </summary>
        protected Int32 m_DistantPort;

		#region Properties

        /// <summary>
        /// Gets or sets DistantAccessActivated
        /// </summary>
        public Boolean DistantAccessActivated
        {
            set { this.m_DistantAccessActivated = value; }
            get { return m_DistantAccessActivated; }
        }

        /// <summary>
        /// Gets or sets DistantAddressIP
        /// </summary>
        public String DistantAddressIP
        {
            set { this.m_DistantAddressIP = value; }
            get { return m_DistantAddressIP; }
        }

        /// <summary>
        /// Gets or sets DistantPort
        /// </summary>
        public Int32 DistantPort
        {
            set { this.m_DistantPort = value; }
            get { return m_DistantPort; }
        }

		#endregion Properties
		
		#region Constructor(s)
		/// <summary>
		/// Leaves the three remote fields at false, null and 0; the base fields keep whatever the
		/// base parameterless constructor sets.
		/// </summary>
		public CameraBOV3()
		{}
		
		/// <summary>
		/// Every other constructor here chains to this one. The first thirty-nine arguments go
		/// unchanged to the CameraBOV2 constructor, and the last three are stored below once the
		/// base has finished.
		/// </summary>
		public CameraBOV3(Int32 id, String name, String icon, String urn, String addressIP, Int32 port, String login, String password, Boolean authenticate, String cameraModelID, List<Int32> listParentID, Int32 publicationScope, Boolean panEnabled, Boolean tiltEnabled, Boolean zoomEnabled, Int32 presetNumber, Boolean presetEnabled, Boolean patrolEnabled, String patrolSpeed, CameraResolution resolution, CameraFramerate framerate, CameraCompression compression, CameraRotation rotation, CameraStream stream, List<CameraPresetBO> presets, CameraChannel channel, String stillImageURL, String videoURL, List<CameraArchiveBO> archives, String description, String bellUrn, String pulseButtonUrn, String lighturn, Boolean isDoorPhone, Boolean displayPulseButton, Boolean displayLightButtons, Boolean sendNotification, TimeSpan jumpDelay, TimeSpan notificationInterval, Boolean distantAccessActivated  , String distantAddressIP , Int32 distantPort  )
            :base(id,name,icon,urn,addressIP,port,login,password,authenticate,cameraModelID,listParentID,publicationScope,
            panEnabled,tiltEnabled,zoomEnabled,presetNumber,presetEnabled,patrolEnabled,patrolSpeed,resolution, framerate, 
            compression , rotation , stream , presets , channel , stillImageURL , videoURL , archives , description , 
            bellUrn , pulseButtonUrn , lighturn , isDoorPhone , displayPulseButton , displayLightButtons , sendNotification,
            jumpDelay , notificationInterval )
		{
            // No validation: a null address or a negative port is stored as given.
            this.m_DistantAccessActivated = distantAccessActivated;
            this.m_DistantAddressIP = distantAddressIP;
            this.m_DistantPort = distantPort;
        }

		
		/// <summary>
		/// Takes the two delays as Int64 tick counts. new TimeSpan(long) reads them as
		/// 100-nanosecond ticks, so 200000000 becomes 20 seconds.
		/// </summary>
		public CameraBOV3(Int32 id, String name, String icon, String urn, String addressIP, Int32 port, String login, String password, Boolean authenticate, String cameraModelID, List<Int32> listParentID, Int32 publicationScope, Boolean panEnabled, Boolean tiltEnabled, Boolean zoomEnabled, Int32 presetNumber, Boolean presetEnabled, Boolean patrolEnabled, String patrolSpeed, CameraResolution resolution, CameraFramerate framerate, CameraCompression compression, CameraRotation rotation, CameraStream stream, List<CameraPresetBO> presets, CameraChannel channel, String stillImageURL, String videoURL, List<CameraArchiveBO> archives, String description, String bellUrn, String pulseButtonUrn, String lighturn, Boolean isDoorPhone, Boolean displayPulseButton, Boolean displayLightButtons, Boolean sendNotification, Int64 jumpDelay, Int64 notificationInterval, Boolean distantAccessActivated  , String distantAddressIP , Int32 distantPort  )
			:this(id, name, icon, urn, addressIP, port, login, password, authenticate, cameraModelID, listParentID, publicationScope, panEnabled, tiltEnabled,
			zoomEnabled, presetNumber, presetEnabled, patrolEnabled, patrolSpeed, resolution, framerate, compression, rotation,
			stream, presets, channel, stillImageURL, videoURL, archives, description, bellUrn, pulseButtonUrn, lighturn, isDoorPhone, displayPulseButton, displayLightButtons, sendNotification , new TimeSpan( jumpDelay ) , new TimeSpan( notificationInterval )
           , distantAccessActivated , distantAddressIP  , distantPort  )
		{
		}

		/// <summary>
		/// The fields a CameraBO lacks get fixed values: empty bell, pulse-button and light URNs,
		/// not a door phone, both buttons shown, notifications on, both delays at 20 seconds, and
		/// remote access off with a null address and port -1. A null camera throws
		/// NullReferenceException while the arguments are read.
		/// </summary>
		public CameraBOV3(CameraBO camera)
            : this(camera.ID, camera.Name, camera.Icon, camera.Urn, camera.AddressIP, camera.Port,
            camera.Login, camera.Password, camera.Authenticate, camera.CameraModelID, camera.ListParentID, camera.PublicationScope,
            camera.PanEnabled, camera.TiltEnabled, camera.ZoomEnabled, camera.PresetNumber, camera.PresetEnabled, camera.PatrolEnabled,
            camera.PatrolSpeed, camera.Resolution, camera.Framerate, camera.Compression, camera.Rotation, camera.Stream,
            camera.Presets, camera.Channel, camera.StillImageURL, camera.VideoURL, camera.Archives, camera.Description,
            String.Empty, String.Empty, String.Empty, false, true, true, true,//Manage Calls
            TimeSpan.FromSeconds(20), TimeSpan.FromSeconds(20),
            false , null , -1  )
		{
			// BaseType is not a constructor argument, so it is copied here after the whole chain
			// has run.
			this.BaseType = camera.BaseType;
		}

		/// <summary>
		/// Keeps the door-phone and notification values and sets remote access off, with a null
		/// address and port -1. CameraBOV3 derives from CameraBOV2, so passing a CameraBOV3 binds
		/// to this overload and its remote settings are replaced by these defaults.
		/// </summary>
		public CameraBOV3(CameraBOV2 camera )
			: this(camera.ID, camera.Name, camera.Icon, camera.Urn, camera.AddressIP, camera.Port,
			camera.Login, camera.Password, camera.Authenticate, camera.CameraModelID, camera.ListParentID, camera.PublicationScope,
			camera.PanEnabled, camera.TiltEnabled, camera.ZoomEnabled, camera.PresetNumber, camera.PresetEnabled, camera.PatrolEnabled,
			camera.PatrolSpeed, camera.Resolution, camera.Framerate, camera.Compression, camera.Rotation, camera.Stream,
			camera.Presets, camera.Channel, camera.StillImageURL, camera.VideoURL, camera.Archives, camera.Description,
			camera.BellUrn, camera.PulseButtonUrn, camera.LightUrn, camera.IsDoorPhone, camera.DisplayPulseButton,
			camera.DisplayLightButtons, camera.SendNotification, camera.JumpDelay, camera.NotificationInterval ,
			false , null  , -1   )
		{
			this.BaseType = camera.BaseType;
		}
		#endregion Constructor(s)

        #region Tests d'egalites
        /// <summary>
        /// Teste l'egalite entre deux objets CameraBOV3 en se basant sur leur accès distant puis sur la classe de base
        /// </summary>
        /// <param name="obj">l'objet a comparer</param>
        /// <returns>true si les objets sont egaux</returns>
        public override bool Equals(Object obj)
        {
            // Stops at the first difference; base.Equals runs only when all three remote fields
            // match. For example, objects equal everywhere except ports 8080 and 8081 return false
            // without calling the base.
            Boolean IsEqual;

            // Any object that is not a CameraBOV3 (including null) gives a false result.
            if (!(obj is CameraBOV3))
                IsEqual = false;
            else if (((CameraBOV3)obj).DistantAccessActivated != this.DistantAccessActivated )
                IsEqual = false;
            else if (((CameraBOV3)obj).DistantAddressIP != this.DistantAddressIP )
                IsEqual = false;
            else if (((CameraBOV3)obj).DistantPort != this.DistantPort )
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
            // The remote fields are left out of the hash, so objects that differ only in them
            // share a hash code yet compare unequal, which hashing containers allow.
            return base.GetHashCode();
        }
        #endregion Tests d'egalites
    }
}
