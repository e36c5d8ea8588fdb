/*
 * Writes an edited camera back to the SQL CE database and returns it as stored. SetCamera first
 * rejects missing or oversized fields, then runs one parameterized UPDATE on the shared connection
 * while holding a lock on this DAL instance. If no row was changed, it throws. After the lock is
 * released, it replaces the camera's presets through RemoveCameraPresets and AddCameraPreset. It
 * then reloads the camera with GetCameraByID, copies preview images from the caller's presets onto
 * the reloaded ones, and applies the caller's parent group IDs through SetCameraGroup.
 */
using System.Linq.Expressions;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlServerCe;
    using log4net;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Server.DAL.DALExceptions;
    using Braroren.Open.Server.DAL.DALInterfaces;
    using Braroren.Framework.System;

    public sealed partial class DALSqlCE :
        IDAL,
        IDALDevice,
        IDALCamera,
        IDALHouseStatus,
        IDALJournal,
        IDALCameraArchive,
        IDALContactInfo,
        IDALServer,
        IDALSequence,
        IDALController,
        IDALDataBaseVersion,
        IDALEasy,
        IDALNotifier,
        IDALFavorite,
        IDALGroup,
        IDALProfile,
        IDALProfileExtension,
        IDALResource,
        IDALPortal,
        IDALBRIEPTransaction,
        IDALSequenceData,
        IDALSequenceDataFolder,
        IDALScheduler,
        IDALMeasuring,
        IDALETSInstallation,
        IDALCRUDAccessor
    {

        #region Methods


        #region Camera

        /// <summary>
        /// Takes the edited camera, whose ID must name an existing row. It returns a freshly loaded
        /// CameraBOV4 rather than the argument, so callers should use the returned object.
        /// </summary>
        public CameraBOV4 SetCamera(CameraBOV4 camera)
        {
            // Required references must be non-null, ID and Port must be at least 1, and
            // PresetNumber must not be negative. With Authenticate set, Login and Password may not
            // both be empty: Login "" with Password "" is rejected, but Login "" with Password "x"
            // passes.
            if (camera == null || camera.ID < 1 || camera.Name == null || camera.Icon == null || camera.AddressIP == null || camera.CameraModelID == null ||
                (camera.Authenticate && String.IsNullOrEmpty(camera.Login) && String.IsNullOrEmpty(camera.Password)) ||
                (camera.Port < 1 || camera.Login == null || camera.Password == null || camera.PresetNumber < 0 || camera.BaseType == null))
            {
                // Validation happens before any database work, so an invalid camera leaves the
                // table untouched.
                throw new DALExceptionInvalidParameter("SQLCeDAL SetCamera Invalid parameters");
            }

            // Required strings are already known to be non-null from the check above, so their
            // Length is read directly. Optional values are measured only when present. Most limits
            // come from NORMAL_FIELD_SIZE or SHORT_FIELD_SIZE. Stream ID uses 300, the two URLs
            // use 500, and Description uses 200.
            if (camera.Name.Length > NORMAL_FIELD_SIZE || camera.Icon.Length > SHORT_FIELD_SIZE || (camera.Urn != null && camera.Urn.Length > SHORT_FIELD_SIZE) ||
                camera.AddressIP.Length > SHORT_FIELD_SIZE || camera.CameraModelID.Length > NORMAL_FIELD_SIZE ||
                camera.Login.Length > NORMAL_FIELD_SIZE || camera.Password.Length > NORMAL_FIELD_SIZE || camera.BaseType.Length > NORMAL_FIELD_SIZE ||
                (camera.Resolution != null && camera.Resolution.ID != null && camera.Resolution.ID.Length > NORMAL_FIELD_SIZE) || (camera.Framerate != null && camera.Framerate.ID != null &&
                camera.Framerate.ID.Length > NORMAL_FIELD_SIZE) || (camera.Compression != null && camera.Compression.ID != null && camera.Compression.ID.Length > NORMAL_FIELD_SIZE) ||
                (camera.Rotation != null && camera.Rotation.ID != null && camera.Rotation.ID.Length > NORMAL_FIELD_SIZE) || (camera.Stream != null && camera.Stream.ID != null &&
                camera.Stream.ID.Length > 300) || (camera.Channel != null && camera.Channel.ID != null && camera.Channel.ID.Length > NORMAL_FIELD_SIZE) ||
                (camera.PatrolSpeed != null && camera.PatrolSpeed.Length > NORMAL_FIELD_SIZE) || (camera.StillImageURL != null && camera.StillImageURL.Length > 500) ||
                (camera.VideoURL != null && camera.VideoURL.Length > 500) || (camera.Description != null && camera.Description.Length > 200) ||
                 (camera.BellUrn != null && camera.BellUrn.Length > SHORT_FIELD_SIZE)||
                 (camera.LightUrn != null && camera.LightUrn.Length > SHORT_FIELD_SIZE) ||
                (camera.PulseButtonUrn != null && camera.PulseButtonUrn.Length > SHORT_FIELD_SIZE)
                ||
                  (camera.DistantAddressIP != null && camera.DistantAddressIP.Length > SHORT_FIELD_SIZE) )
            {
                // Oversized values are rejected here rather than left for the database to refuse.
                throw new DALExceptionInvalidParameter("SQLCeDAL SetCamera Too long parameters");
            }

            // Every listed column is overwritten on each call, so a field left null on the camera
            // clears that column. The WHERE clause limits the update to the row whose id equals
            // camera.ID. The same text is reused in the error messages below.
            string cmd = "UPDATE camera " +
                         @"SET name=@name, icon=@icon, urn=@urn, cameramodelid=@modelid, 
                                   addressip=@ip, port=@port, login=@login, password=@password, authenticate=@authenticate, 
                                   basetype=@basetype, publicationscope=@publicationscope, 
                                   resolution=@resolution, framerate=@framerate, compression=@compression, rotation=@rotation, 
                                   resolutionlevel=@resolutionlevel, frameratelevel=@frameratelevel, compressionlevel=@compressionlevel, 
                                   rotationlevel=@rotationlevel, camerachannellevel=@camerachannellevel, 
                                   stream=@stream, streamlevel=@streamlevel, panenabled=@panenabled, tiltenabled=@tiltenabled, zoomenabled=@zoomenabled, 
                                   presetenabled=@presetenabled, presetnumber=@presetnumber, patrolenabled=@patrolenabled, 
                                   patrolspeed=@patrolspeed, camerachannel=@camerachannel, stillimageurl=@stillimageurl, 
                                   videourl=@videourl, description=@description,
                                   bellurn=@bellurn, pulsebuttonurn=@pulsebuttonurn, lighturn=@lighturn, isdoorphone=@isdoorphone,
                                   displaypulsebutton=@displaypulsebutton, displaylightbuttons=@displaylightbuttons, sendnotification=@sendnotification,
                                   jumpdelay=@jumpdelay, notificationinterval=@notificationinterval, 
                                   distantaccessactivated=@distantaccessactivated, distantaddressip=@distantaddressip, distantport=@distantport,
                                   issipdoorphone=@issipdoorphone,sipconfigurationversion=@sipconfigurationversion,sipcalllist=@sipcalllist,sipdoorphonenumber=@sipdoorphonenumber,dtmfmode=@dtmfmode,dtmfdoor=@dtmfdoor,dtmflight=@dtmflight
                            WHERE id=@cameraid";

            // Starts at 0 so that a failed or skipped ExecuteNonQuery is caught by the res < 1
            // check.
            int res = 0;
            // The update and its row-count check run under a lock on this instance. The preset and
            // group steps further down run after the lock is released.
            lock (this)
            {
                // The command is disposed at the end of the block. The connection comes from
                // SqlCeConnectionInstance and is only borrowed here.
                using (SqlCeCommand sqlCommand = new SqlCeCommand(cmd, this.SqlCeConnectionInstance))
                {
                    try
                    {
                        // Each named placeholder in cmd gets one parameter with its column type.
                        // Matching is by name, so the order here need not follow the SQL text.
                        sqlCommand.Parameters.Add("@name", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@icon", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@urn", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@modelid", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@ip", SqlDbType.NVarChar);
                        // Port was checked above to be at least 1.
                        sqlCommand.Parameters.Add("@port", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@login", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@password", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@authenticate", SqlDbType.Bit);
                        sqlCommand.Parameters.Add("@basetype", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@publicationscope", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@resolution", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@framerate", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@compression", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@rotation", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@resolutionlevel", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@frameratelevel", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@compressionlevel", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@rotationlevel", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@streamlevel", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@stream", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@panenabled", SqlDbType.Bit);
                        sqlCommand.Parameters.Add("@tiltenabled", SqlDbType.Bit);
                        sqlCommand.Parameters.Add("@zoomenabled", SqlDbType.Bit);
                        sqlCommand.Parameters.Add("@presetenabled", SqlDbType.Bit);
                        sqlCommand.Parameters.Add("@presetnumber", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@patrolenabled", SqlDbType.Bit);
                        sqlCommand.Parameters.Add("@patrolspeed", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@camerachannel", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@camerachannellevel", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@stillimageurl", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@videourl", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@cameraid", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@description", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@bellurn", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@pulsebuttonurn", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@lighturn", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@isdoorphone", SqlDbType.Bit);
                        sqlCommand.Parameters.Add("@displaypulsebutton", SqlDbType.Bit);
                        sqlCommand.Parameters.Add("@displaylightbuttons", SqlDbType.Bit);
                        sqlCommand.Parameters.Add("@sendnotification", SqlDbType.Bit);
                        sqlCommand.Parameters.Add("@jumpdelay", SqlDbType.BigInt);
                        sqlCommand.Parameters.Add("@notificationinterval", SqlDbType.BigInt);
                        sqlCommand.Parameters.Add("@distantaccessactivated", SqlDbType.Bit);
                        sqlCommand.Parameters.Add("@distantaddressip", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@distantport", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@issipdoorphone", SqlDbType.Bit);
                        sqlCommand.Parameters.Add("@sipconfigurationversion", SqlDbType.UniqueIdentifier);
                        sqlCommand.Parameters.Add("@sipcalllist", SqlDbType.NVarChar);
                        sqlCommand.Parameters.Add("@sipdoorphonenumber", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@dtmfmode", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@dtmfdoor", SqlDbType.Int);
                        sqlCommand.Parameters.Add("@dtmflight", SqlDbType.Int);
                        // The parameter types are fixed before Prepare. Values are assigned only
                        // afterwards.
                        sqlCommand.Prepare();

                        sqlCommand.Parameters["@name"].Value = camera.Name;
                        sqlCommand.Parameters["@icon"].Value = camera.Icon;
                        sqlCommand.Parameters["@urn"].Value = camera.Urn;
                        sqlCommand.Parameters["@modelid"].Value = camera.CameraModelID;
                        sqlCommand.Parameters["@ip"].Value = camera.AddressIP;
                        sqlCommand.Parameters["@port"].Value = camera.Port;
                        sqlCommand.Parameters["@login"].Value = camera.Login;
                        sqlCommand.Parameters["@password"].Value = camera.Password;
                        sqlCommand.Parameters["@authenticate"].Value = camera.Authenticate;
                        sqlCommand.Parameters["@basetype"].Value = camera.BaseType;
                        sqlCommand.Parameters["@publicationscope"].Value = camera.PublicationScope;
                        // Setting objects may be absent. Their ID is then written as null, which
                        // the loop below turns into DBNull.
                        sqlCommand.Parameters["@resolution"].Value = camera.Resolution == null ? null : camera.Resolution.ID;
                        sqlCommand.Parameters["@framerate"].Value = camera.Framerate == null ? null : camera.Framerate.ID;
                        sqlCommand.Parameters["@compression"].Value = camera.Compression == null ? null : camera.Compression.ID;
                        sqlCommand.Parameters["@rotation"].Value = camera.Rotation == null ? null : camera.Rotation.ID;
                        // When a setting object is absent, its level is stored as
                        // CameraSettingLevel.Auto and its ID column becomes NULL.
                        sqlCommand.Parameters["@resolutionlevel"].Value = camera.Resolution == null ? CameraSettingLevel.Auto : camera.Resolution.Level;
                        sqlCommand.Parameters["@frameratelevel"].Value = camera.Framerate == null ? CameraSettingLevel.Auto : camera.Framerate.Level;
                        sqlCommand.Parameters["@compressionlevel"].Value = camera.Compression == null ? CameraSettingLevel.Auto : camera.Compression.Level;
                        sqlCommand.Parameters["@streamlevel"].Value = camera.Stream == null ? CameraSettingLevel.Auto : camera.Stream.Level;
                        sqlCommand.Parameters["@rotationlevel"].Value = camera.Rotation == null ? CameraSettingLevel.Auto : camera.Rotation.Level;
                        // A missing Stream gives a NULL stream column, just like the other setting
                        // IDs.
                        sqlCommand.Parameters["@stream"].Value = camera.Stream == null ? null : camera.Stream.ID;
                        sqlCommand.Parameters["@panenabled"].Value = camera.PanEnabled;
                        sqlCommand.Parameters["@tiltenabled"].Value = camera.TiltEnabled;
                        sqlCommand.Parameters["@zoomenabled"].Value = camera.ZoomEnabled;
                        sqlCommand.Parameters["@presetenabled"].Value = camera.PresetEnabled;
                        // Zero is accepted here, because only negative preset numbers are rejected
                        // above.
                        sqlCommand.Parameters["@presetnumber"].Value = camera.PresetNumber;
                        sqlCommand.Parameters["@patrolenabled"].Value = camera.PatrolEnabled;
                        sqlCommand.Parameters["@patrolspeed"].Value = camera.PatrolSpeed;
                        // Channel follows the same rule as the other settings: a null object gives
                        // a NULL ID and an Auto level.
                        sqlCommand.Parameters["@camerachannel"].Value = camera.Channel == null ? null : camera.Channel.ID;
                        sqlCommand.Parameters["@camerachannellevel"].Value = camera.Channel == null ? CameraSettingLevel.Auto : camera.Channel.Level;
                        sqlCommand.Parameters["@stillimageurl"].Value = camera.StillImageURL;
                        sqlCommand.Parameters["@videourl"].Value = camera.VideoURL;
                        // This is the key for the WHERE clause, not a column being changed.
                        sqlCommand.Parameters["@cameraid"].Value = camera.ID;
                        sqlCommand.Parameters["@description"].Value = camera.Description;
                        sqlCommand.Parameters["@bellurn"].Value = camera.BellUrn;
                        sqlCommand.Parameters["@pulsebuttonurn"].Value = camera.PulseButtonUrn;
                        sqlCommand.Parameters["@lighturn"].Value = camera.LightUrn;
                        sqlCommand.Parameters["@isdoorphone"].Value = camera.IsDoorPhone;
                        sqlCommand.Parameters["@displaypulsebutton"].Value = camera.DisplayPulseButton;
                        sqlCommand.Parameters["@displaylightbuttons"].Value = camera.DisplayLightButtons;
                        sqlCommand.Parameters["@sendnotification"].Value = camera.SendNotification;
                        // The delay is stored as its tick count in a BigInt column, in
                        // 100-nanosecond units. For example, a 2-second delay is written as
                        // 20,000,000.
                        sqlCommand.Parameters["@jumpdelay"].Value = camera.JumpDelay.Ticks;
                        // The notification interval is also stored as a tick count, so a reader
                        // must rebuild it from ticks.
                        sqlCommand.Parameters["@notificationinterval"].Value = camera.NotificationInterval.Ticks;
                        sqlCommand.Parameters["@distantaccessactivated"].Value = camera.DistantAccessActivated;
                        // The remote address may be null, which becomes NULL in the database. Its
                        // length was only checked when present.
                        sqlCommand.Parameters["@distantaddressip"].Value = camera.DistantAddressIP;
                        sqlCommand.Parameters["@distantport"].Value = camera.DistantPort;
                        sqlCommand.Parameters["@issipdoorphone"].Value = camera.IsSipDoorphone;
                        // This value is bound as a UniqueIdentifier column.
                        sqlCommand.Parameters["@sipconfigurationversion"].Value = camera.SipConfigurationVersion;
                        sqlCommand.Parameters["@sipcalllist"].Value = camera.SipCallList;
                        sqlCommand.Parameters["@sipdoorphonenumber"].Value = camera.SipDoorphoneNumber;
                        sqlCommand.Parameters["@dtmfmode"].Value = camera.DtmfMode;
                        sqlCommand.Parameters["@dtmfdoor"].Value = camera.DtmfDoor;
                        sqlCommand.Parameters["@dtmflight"].Value = camera.DtmfLight;

                        // In ADO.NET, a parameter whose Value is null counts as not supplied, so
                        // any null is replaced with DBNull.Value to write SQL NULL. Value-type
                        // properties are never null, so only the optional strings and setting IDs
                        // are affected.
                        foreach (SqlCeParameter param in sqlCommand.Parameters)
                        {
                            if (param.Value == null)
                            {
                                param.Value = DBNull.Value;
                            }
                        }
                        // The number of affected rows is kept to confirm that a row with camera.ID
                        // existed.
                        res = sqlCommand.ExecuteNonQuery();
                    }
                    catch (Exception e)
                    {
                        // Errors from adding parameters, preparing or executing the command are
                        // passed to ExceptionManager along with the SQL text. If control comes
                        // back, res is still 0.
                        this.ExceptionManager(e, "SetCamera " + cmd);
                    }
                }

                // A zero count means no row matched the ID. For example, an ID of 42 with no
                // camera 42 gives res = 0, which raises DALExceptionRequestFailed before any
                // preset or group change is made.
                if (res < 1)
                {
                    logger.Error("SQLCeDAL SetCamera error res<1, Command : " + cmd);
                    throw new DALExceptionRequestFailed("SQLCeDAL SetCamera Failed Command : " + cmd); 
                }
            }

            // The camera's current presets are handled before the caller's list is re-added. This
            // runs even when camera.Presets is null.
            this.RemoveCameraPresets(camera);
            if (camera.Presets != null)
            {
                camera.Presets.ForEach(cameraPreset =>
                {
                    // Each preset is tied to this camera by writing the integer ID as a string
                    // before AddCameraPreset is called.
                    cameraPreset.CameraID = camera.ID.ToString();
                    cameraPreset = this.AddCameraPreset(cameraPreset);
                });
            }
            // The caller's preset list is saved before the camera variable is replaced by the
            // reload below.
            List<CameraPresetBO> presets = camera.Presets;

            // The parent IDs are copied now because the reload on the next line swaps camera for a
            // different object.
            List<int> parentIDs = new List<int>(camera.ListParentID);
            // From here on, camera is the object read back from the database, not the argument
            // that was passed in.
            camera = this.GetCameraByID(camera.ID);
            camera.Presets.ForEach(preset =>
            {
                // Presets are matched by ID between the reloaded list and the caller's list. Only
                // a preset with a match gets its PreviewImage copied.
                var camPreset = presets.Find(presetF => presetF.ID == preset.ID);
                if (camPreset != null)
                {
                    preset.PreviewImage = camPreset.PreviewImage;
                }
            });
            // The group links are set from the IDs the caller supplied, using the stored camera's
            // ID.
            this.SetCameraGroup(camera.ID, parentIDs);
            // A new list is assigned so the returned camera does not share the list that was
            // passed to SetCameraGroup.
            camera.ListParentID = new List<int>(parentIDs);

            // The returned camera has the stored values, the caller's preview images and the
            // caller's parent IDs.
            return (camera);
        }

        #endregion
        #endregion
    }
}
