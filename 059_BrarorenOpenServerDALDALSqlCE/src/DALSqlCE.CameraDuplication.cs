/*
 * Creates a new camera row from the values of an existing camera object, then gives that copy its
 * own presets and group membership. The argument's fields are checked for presence and length
 * first. The INSERT runs on the shared connection inside a lock on this instance. After a one-row
 * insert, the argument receives the generated ID and its presets are re-created under that ID. The
 * camera is then reloaded, OnCameraChanged is raised with an Add action, the original parent group
 * IDs are applied, and the camera is reloaded again. The returned object is the one read back from
 * the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using Braroren.Framework.System;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;
using log4net;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
    /// <summary>
    /// DAL with SQL Compact 3.5
    /// </summary>
    public sealed partial class DALSqlCE : IDAL
    {
        #region IDALCamera Members

        /// <summary>
        /// Duplique la caméra passée en paramètre. 
        /// </summary>
        /// <param name="camera">Objet à ajouter</param>
        /// <returns>Renvoi l'objet ajouté</returns>
        /// <exception cref="DALExceptionInvalidParameter">La caméra passée en paramètre est nulle</exception>
        /// <exception cref="DALExceptionRequestFailed">Une erreur est survenue lors de l'éxécution de la requête</exception>
        public CameraBOV4 DuplicateCamera(CameraBOV4 camera)
        {
            // Presence checks run before any database work. An ID below 1 is rejected, so the
            // source must already carry a stored ID. Login and Password must be non-null in every
            // case. The Authenticate clause only rejects a camera when both are empty:
            // Authenticate=true with Login="" and Password="x" passes, while Login="" and
            // Password="" fails. PresetNumber may be 0 but not negative, and Port must be at least
            // 1.
            if (camera == null
                || camera.ID < 1
                || camera.Name == null
                || camera.Icon == null
                || camera.AddressIP == null
                || camera.CameraModelID == null
                || ((camera.Authenticate) && (String.IsNullOrEmpty(camera.Login)) && (String.IsNullOrEmpty(camera.Password)))
                || camera.Port < 1
                || camera.Login == null
                || camera.Password == null
                || camera.PresetNumber < 0
                || camera.BaseType == null
                || camera.Description == null)
            {
                // Nothing has been written yet, so an invalid argument leaves the database
                // untouched.
                throw new DALExceptionInvalidParameter("SQLCeDAL DuplicateCamera Invalid parameters");
            }

            // Length limits mirror the column sizes. Description is capped at 200, Stream ID at
            // 300, and StillImageURL and VideoURL at 500; the other fields use NORMAL_FIELD_SIZE
            // or SHORT_FIELD_SIZE. Optional values (Resolution, Framerate, Compression, Rotation,
            // Stream, Channel, PatrolSpeed, the URNs, DistantAddressIP) are only measured when
            // present. A null or empty VideoURL, for example, passes and is later stored as NULL.
            if (camera.Name.Length > NORMAL_FIELD_SIZE
                || camera.Icon.Length > SHORT_FIELD_SIZE
                || camera.Description.Length > 200
                || camera.AddressIP.Length > SHORT_FIELD_SIZE
                || camera.CameraModelID.Length > NORMAL_FIELD_SIZE
                || camera.Login.Length > NORMAL_FIELD_SIZE
                || camera.Password.Length > NORMAL_FIELD_SIZE
                || camera.BaseType.Length > NORMAL_FIELD_SIZE
                || (camera.Resolution != null && camera.Resolution.ID != null && camera.Resolution.ID.Length > NORMAL_FIELD_SIZE)
                || (camera.Framerate != null && camera.Framerate.ID != null && camera.Framerate.ID.Length > NORMAL_FIELD_SIZE)
                || (camera.Compression != null && camera.Compression.ID != null && camera.Compression.ID.Length > NORMAL_FIELD_SIZE)
                || (camera.Rotation != null && camera.Rotation.ID != null && camera.Rotation.ID.Length > NORMAL_FIELD_SIZE)
                || (camera.Stream != null && camera.Stream.ID != null && camera.Stream.ID.Length > 300)
                || (camera.Channel != null && camera.Channel.ID != null && camera.Channel.ID.Length > NORMAL_FIELD_SIZE)
                || (camera.PatrolSpeed != null && camera.PatrolSpeed.Length > NORMAL_FIELD_SIZE)
                || (camera.StillImageURL != null && camera.StillImageURL.Length > 500)
                || (!string.IsNullOrEmpty(camera.VideoURL) && camera.VideoURL.Length > 500)
                || (!string.IsNullOrEmpty(camera.BellUrn) && camera.BellUrn.Length > SHORT_FIELD_SIZE)
                || (!string.IsNullOrEmpty(camera.LightUrn) && camera.LightUrn.Length > SHORT_FIELD_SIZE)
                || (!string.IsNullOrEmpty(camera.PulseButtonUrn) && camera.PulseButtonUrn.Length > SHORT_FIELD_SIZE)
                || (camera.DistantAddressIP != null && camera.DistantAddressIP.Length > SHORT_FIELD_SIZE))
            {
                throw new DALExceptionInvalidParameter("SQLCeDAL DuplicateCamera invalid parameters");
            }

            // The column list has no identifier column, so the database assigns a new key to the
            // copy. Every @name placeholder here must have a matching parameter declared below, or
            // the command fails when executed.
            string query = "INSERT INTO camera (name, icon, urn, cameramodelid, \r\n" +
                                 "                                addressip, port, login, password, authenticate, basetype, publicationscope, \r\n" +
                                 "                                resolution, framerate, compression, rotation, resolutionlevel, frameratelevel, compressionlevel, \r\n" +
                                 "                                rotationlevel, streamlevel, camerachannellevel, stream, panenabled, tiltenabled, zoomenabled, \r\n" +
                                 "                                presetenabled, presetnumber, patrolenabled, patrolspeed, camerachannel, stillimageurl, \r\n" +
                                 "                                videourl, description, \r\n" +
                                 "                                bellurn, pulsebuttonurn, lighturn, isdoorphone, displaypulsebutton, displaylightbuttons, \r\n" +
                                 "                                sendnotification, jumpdelay, notificationinterval,\r\n" +
                                 "                                distantaccessactivated, distantaddressip, distantport,\r\n" +
                                 "                                issipdoorphone, sipconfigurationversion, sipcalllist, sipdoorphonenumber, dtmfmode, dtmfdoor,dtmflight)\r\n" +
                                 "                            VALUES (@name, @icon, @urn, @modelid, @ip, @port, @login, @password, @authenticate, \r\n" +
                                 "                                @basetype, @publicationscope, @resolution, @framerate, @compression, @rotation, \r\n" +
                                 "                                @resolutionlevel, @frameratelevel, @compressionlevel, @rotationlevel, @streamlevel, @camerachannellevel, \r\n" +
                                 "                                @stream, @panenabled, @tiltenabled, @zoomenabled, @presetenabled, @presetnumber, @patrolenabled, \r\n" +
                                 "                                @patrolspeed, @camerachannel, @stillimageurl, @videourl, @description,\r\n" +
                                 "                                @bellurn, @pulsebuttonurn, @lighturn, @isdoorphone, @displaypulsebutton, @displaylightbuttons,\r\n" +
                                 "                                @sendnotification, @jumpdelay, @notificationinterval,\r\n" +
                                 "                                @distantaccessactivated, @distantaddressip, @distantport,\r\n" +
                                 "                                @issipdoorphone,@sipconfigurationversion,@sipcalllist,@sipdoorphonenumber,@dtmfmode,@dtmfdoor,@dtmflight)";
            // res stays 0 if ExecuteNonQuery never completes. If the exception handler returns
            // instead of throwing, the res < 1 check below then raises DALExceptionRequestFailed.
            int res = 0;
            // The lock serializes this whole sequence against other code that locks the same
            // instance. That sequence covers the insert, reading the generated ID, the preset
            // calls, both reloads and the group update. Another insert taken under the same lock
            // therefore cannot slip in between ExecuteNonQuery and GetInsertedId.
            lock (this)
            {
                // Only the command is disposed at the end of the using block;
                // SqlCeConnectionInstance is shared and stays open for the calls that follow.
                using (SqlCeCommand myCommand = new SqlCeCommand(query, SqlCeConnectionInstance))
                {
                    try
                    {
                        // Each parameter is declared with its SQL type before Prepare, and its
                        // value is assigned afterwards. The NVarChar parameters receive the
                        // strings whose lengths were checked above.
                        myCommand.Parameters.Add("@name", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@icon", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@urn", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@modelid", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@ip", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@port", SqlDbType.Int);
                        myCommand.Parameters.Add("@login", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@password", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@authenticate", SqlDbType.Bit);
                        myCommand.Parameters.Add("@basetype", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@publicationscope", SqlDbType.Int);
                        myCommand.Parameters.Add("@resolution", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@framerate", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@compression", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@rotation", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@resolutionlevel", SqlDbType.Int);
                        myCommand.Parameters.Add("@frameratelevel", SqlDbType.Int);
                        myCommand.Parameters.Add("@compressionlevel", SqlDbType.Int);
                        myCommand.Parameters.Add("@rotationlevel", SqlDbType.Int);
                        myCommand.Parameters.Add("@streamlevel", SqlDbType.Int);
                        myCommand.Parameters.Add("@stream", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@panenabled", SqlDbType.Bit);
                        myCommand.Parameters.Add("@tiltenabled", SqlDbType.Bit);
                        myCommand.Parameters.Add("@zoomenabled", SqlDbType.Bit);
                        myCommand.Parameters.Add("@presetenabled", SqlDbType.Bit);
                        myCommand.Parameters.Add("@presetnumber", SqlDbType.Int);
                        myCommand.Parameters.Add("@patrolenabled", SqlDbType.Bit);
                        myCommand.Parameters.Add("@patrolspeed", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@camerachannel", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@camerachannellevel", SqlDbType.Int);
                        myCommand.Parameters.Add("@stillimageurl", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@videourl", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@cameraid", SqlDbType.Int);
                        myCommand.Parameters.Add("@description", SqlDbType.NVarChar);
                        #region V2
                        // These parameters carry the door-phone, bell, light and notification
                        // settings.
                        myCommand.Parameters.Add("@bellurn", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@pulsebuttonurn", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@lighturn", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@isdoorphone", SqlDbType.Bit);
                        myCommand.Parameters.Add("@displaypulsebutton", SqlDbType.Bit);
                        myCommand.Parameters.Add("@displaylightbuttons", SqlDbType.Bit);
                        myCommand.Parameters.Add("@sendnotification", SqlDbType.Bit);
                        // JumpDelay and NotificationInterval are stored as their 64-bit tick
                        // counts, in 100-nanosecond units, which is why BigInt is used. A 2-second
                        // value is written as 20,000,000.
                        myCommand.Parameters.Add("@jumpdelay", SqlDbType.BigInt);
                        myCommand.Parameters.Add("@notificationinterval", SqlDbType.BigInt);
                        #endregion

                        #region V3
                        // These parameters carry the remote-access address and port.
                        myCommand.Parameters.Add("@distantaccessactivated", SqlDbType.Bit);
                        myCommand.Parameters.Add("@distantaddressip", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@distantport", SqlDbType.Int);
                        #endregion

                        #region V4
                        myCommand.Parameters.Add("@issipdoorphone", SqlDbType.Bit);
                        // UniqueIdentifier maps to a Guid value in SqlCe.
                        myCommand.Parameters.Add("@sipconfigurationversion", SqlDbType.UniqueIdentifier);
                        myCommand.Parameters.Add("@sipcalllist", SqlDbType.NVarChar);
                        myCommand.Parameters.Add("@sipdoorphonenumber", SqlDbType.Int);
                        myCommand.Parameters.Add("@dtmfmode", SqlDbType.Int);
                        myCommand.Parameters.Add("@dtmfdoor", SqlDbType.Int);
                        myCommand.Parameters.Add("@dtmflight", SqlDbType.Int);
                        #endregion
                        // Prepare runs once all parameter names and types exist. The values set
                        // below are bound to this prepared command.
                        myCommand.Prepare();

                        // Values are copied field by field from the argument. Booleans become Bit,
                        // and integer and enum-like fields become Int.
                        myCommand.Parameters["@name"].Value = camera.Name;
                        myCommand.Parameters["@icon"].Value = camera.Icon;
                        myCommand.Parameters["@urn"].Value = camera.Urn;
                        myCommand.Parameters["@modelid"].Value = camera.CameraModelID;
                        myCommand.Parameters["@ip"].Value = camera.AddressIP;
                        myCommand.Parameters["@port"].Value = camera.Port;
                        myCommand.Parameters["@login"].Value = camera.Login;
                        myCommand.Parameters["@password"].Value = camera.Password;
                        myCommand.Parameters["@authenticate"].Value = camera.Authenticate;
                        myCommand.Parameters["@basetype"].Value = camera.BaseType;
                        myCommand.Parameters["@publicationscope"].Value = camera.PublicationScope;
                        // Resolution, Framerate, Compression and Rotation are optional objects.
                        // When one is missing, its ID is sent as null (converted to DBNull below)
                        // and its level as 0.
                        myCommand.Parameters["@resolution"].Value = camera.Resolution == null ? null : camera.Resolution.ID;
                        myCommand.Parameters["@framerate"].Value = camera.Framerate == null ? null : camera.Framerate.ID;
                        myCommand.Parameters["@compression"].Value = camera.Compression == null ? null : camera.Compression.ID;
                        myCommand.Parameters["@rotation"].Value = camera.Rotation == null ? null : camera.Rotation.ID;
                        // A level of 0 stands in for an absent setting. Resolution null gives
                        // resolutionlevel = 0 while resolution is stored as NULL.
                        myCommand.Parameters["@resolutionlevel"].Value = camera.Resolution == null ? 0 : camera.Resolution.Level;
                        myCommand.Parameters["@frameratelevel"].Value = camera.Framerate == null ? 0 : camera.Framerate.Level;
                        myCommand.Parameters["@compressionlevel"].Value = camera.Compression == null ? 0 : camera.Compression.Level;
                        myCommand.Parameters["@rotationlevel"].Value = camera.Rotation == null ? 0 : camera.Rotation.Level;
                        myCommand.Parameters["@streamlevel"].Value = camera.Stream == null ? 0 : camera.Stream.Level;
                        // Stream follows the same rule: a null ID and level 0 when absent.
                        myCommand.Parameters["@stream"].Value = camera.Stream == null ? null : camera.Stream.ID;
                        myCommand.Parameters["@panenabled"].Value = camera.PanEnabled;
                        myCommand.Parameters["@tiltenabled"].Value = camera.TiltEnabled;
                        myCommand.Parameters["@zoomenabled"].Value = camera.ZoomEnabled;
                        myCommand.Parameters["@presetenabled"].Value = camera.PresetEnabled;
                        myCommand.Parameters["@presetnumber"].Value = camera.PresetNumber;
                        myCommand.Parameters["@patrolenabled"].Value = camera.PatrolEnabled;
                        myCommand.Parameters["@patrolspeed"].Value = camera.PatrolSpeed;
                        // Channel follows the same rule, filling both camerachannel and
                        // camerachannellevel.
                        myCommand.Parameters["@camerachannel"].Value = camera.Channel == null ? null : camera.Channel.ID;
                        myCommand.Parameters["@camerachannellevel"].Value = camera.Channel == null ? 0 : camera.Channel.Level;
                        myCommand.Parameters["@stillimageurl"].Value = camera.StillImageURL;
                        myCommand.Parameters["@videourl"].Value = camera.VideoURL;
                        myCommand.Parameters["@cameraid"].Value = camera.ID;
                        myCommand.Parameters["@description"].Value = camera.Description;
                        #region V2
                        myCommand.Parameters["@bellurn"].Value = camera.BellUrn;
                        myCommand.Parameters["@pulsebuttonurn"].Value = camera.PulseButtonUrn;
                        myCommand.Parameters["@lighturn"].Value = camera.LightUrn;
                        myCommand.Parameters["@isdoorphone"].Value = camera.IsDoorPhone;
                        myCommand.Parameters["@displaypulsebutton"].Value = camera.DisplayPulseButton;
                        myCommand.Parameters["@displaylightbuttons"].Value = camera.DisplayLightButtons;
                        myCommand.Parameters["@sendnotification"].Value = camera.SendNotification;
                        // Ticks turns the value into a long that fits the BigInt parameter.
                        myCommand.Parameters["@jumpdelay"].Value = camera.JumpDelay.Ticks;
                        myCommand.Parameters["@notificationinterval"].Value = camera.NotificationInterval.Ticks;
                        #endregion

                        #region V3
                        // DistantAddressIP may be null here; the loop below turns it into a
                        // database NULL.
                        myCommand.Parameters["@distantaccessactivated"].Value = camera.DistantAccessActivated;
                        myCommand.Parameters["@distantaddressip"].Value = camera.DistantAddressIP;
                        myCommand.Parameters["@distantport"].Value = camera.DistantPort;
                        #endregion

                        #region V4
                        // SipCallList and the other SIP values are copied unchanged; any null
                        // among them becomes NULL through the loop below.
                        myCommand.Parameters["@issipdoorphone"].Value = camera.IsSipDoorphone;
                        myCommand.Parameters["@sipconfigurationversion"].Value = camera.SipConfigurationVersion;
                        myCommand.Parameters["@sipcalllist"].Value = camera.SipCallList;
                        myCommand.Parameters["@sipdoorphonenumber"].Value = camera.SipDoorphoneNumber;
                        myCommand.Parameters["@dtmfmode"].Value = camera.DtmfMode;
                        myCommand.Parameters["@dtmfdoor"].Value = camera.DtmfDoor;
                        myCommand.Parameters["@dtmflight"].Value = camera.DtmfLight;
                        #endregion

                        // ADO.NET does not send a plain null as SQL NULL, so every parameter still
                        // holding null is switched to DBNull.Value. Without this loop, optional
                        // strings such as VideoURL or BellUrn would make the command fail.
                        foreach (SqlCeParameter par in myCommand.Parameters)
                        {
                            if (par.Value == null) par.Value = DBNull.Value;
                        }

                        // For a single-row INSERT, ExecuteNonQuery returns the number of rows
                        // added, normally 1.
                        res = myCommand.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        // Any provider error is handed to ExceptionManager together with the query
                        // text, which identifies the failing statement.
                        ExceptionManager(ex, "DuplicateCamera " + query);
                    }
                }

                // Zero rows means no camera was created. The query text is logged and included in
                // the exception, but parameter values such as the password are not.
                if (res < 1)
                {
                    logger.Error("SQLCeDAL DuplicateCamera error res<1, Command : " + query);
                    throw new DALExceptionRequestFailed("SQLCeDAL DuplicateCamera Failed Command : " + query);
                }
                // The follow-up steps run only for exactly one inserted row.
                if (res == 1)
                {
                    // The argument object itself receives the generated ID, so from here camera.ID
                    // refers to the new row rather than the source camera.
                    camera.SetID(GetInsertedId());

                    // Presets stored under the new ID are cleared first, so the copies added next
                    // are the only ones linked to it.
                    RemoveCameraPresets(camera);
                    if (camera.Presets != null)
                        camera.Presets.ForEach(delegate(CameraPresetBO cameraPreset)
                        {
                            // CameraID is a string, so the new numeric ID is converted before each
                            // preset is inserted through AddCameraPreset under the new camera.
                            cameraPreset.CameraID = camera.ID.ToString();
                            cameraPreset = AddCameraPreset(cameraPreset);
                        });
                    // This keeps a reference to the in-memory preset list, because the camera
                    // variable is replaced by the reloaded object on the next lines.
                    List<CameraPresetBO> presets = camera.Presets;

                    // The parent group IDs are read before the reload, so the source's group
                    // membership can be applied to the copy afterwards.
                    List<int> idList = camera.ListParentID;
                    // The camera is reloaded from the database, so the returned object and the
                    // event payload reflect stored values, including the stored presets.
                    camera = GetCameraByID(camera.ID);
                    camera.Presets.ForEach(delegate(CameraPresetBO preset)
                    {
                        // Each reloaded preset takes its PreviewImage from the in-memory preset
                        // with the same ID. Presets with no match keep whatever the reload
                        // produced.
                        var p = presets.Find(presetF => presetF.ID == preset.ID);
                        if (p != null) preset.PreviewImage = p.PreviewImage;
                    });

                    // Subscribers are notified with an Add action. They receive the object
                    // reloaded before SetCameraGroup runs, so group membership is applied only
                    // after the event.
                    if ((res == 1) && (OnCameraChanged != null))
                        OnCameraChanged(ChangeActionEvent.Add, camera);

                    // The group links are written for the new ID using the parent list captured
                    // from the argument.
                    SetCameraGroup(camera.ID, idList);
                    // A second reload lets the returned object include the group membership just
                    // written.
                    camera = GetCameraByID(camera.ID);
                }
            }
            // On success this is the object read back after the group update, carrying the new ID,
            // not the instance passed in.
            return camera;
        }
        #endregion

    }
}
