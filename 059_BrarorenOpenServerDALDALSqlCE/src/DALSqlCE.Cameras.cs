/*
 * Stores, looks up and removes camera rows in a SQL Server Compact database through the shared
 * SqlCeConnectionInstance, with each direct command run under lock(this). Every command declares
 * typed parameters, calls Prepare, then assigns values, and any value still null is swapped for
 * DBNull.Value before running. AddCamera inserts the row, reads back the generated id, stores the
 * presets, reloads the camera, raises OnCameraChanged and then writes the group order.
 * RemoveCamera and RemoveCameras first read each URN, clear that camera's archives and presets,
 * then delete the rows and raise a Remove event per camera.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
  public sealed partial class DALSqlCE
  {
    /// <summary>
    /// Returns the id of the first camera row whose urn matches, or 0 when none does. A null or
    /// empty urn is rejected before any database work, and any failure while running the query is
    /// wrapped in DALExceptionRequestFailed with the SQL text.
    /// </summary>
    public int GetCameraIdByUrn(string urn)
    {
      if (string.IsNullOrEmpty(urn))
      {
        throw new DALExceptionInvalidParameter(string.Format("SQLCeDAL GetCameraIdByUrn Invalid : urn={0}", urn));
      }
      const string command = "SELECT id FROM camera WHERE urn=@urn";
      // Serializes use of the shared connection with the other methods of this class that lock on
      // the same instance.
      lock (this)
      {
        using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
        {
          try
          {
            cmd.Parameters.Add("@urn", SqlDbType.NVarChar);

            cmd.Prepare();

            cmd.Parameters["@urn"].Value = urn;
            foreach (SqlCeParameter param in cmd.Parameters)
            {
              if (param.Value == null)
              {
                param.Value = DBNull.Value;
              }
            }

            using (SqlCeDataReader reader = cmd.ExecuteReader())
            {
              // Only the first row is read and the query sets no ordering, so if several rows
              // share a urn, which id comes back is up to the database.
              if (reader.Read())
              {
                return this.GetColumnValue<int>(reader, "id");
              }
            }
          }
          catch (Exception exc)
          {
            throw new DALExceptionRequestFailed("SQLCeDAL GetCameraPresetList Failed Command : " + command, exc);
          }
        }
      }
      // Reached only when no row matched; 0 is outside the valid id range, which RemoveCamera
      // enforces as 1 or more.
      return 0;
    }

    /// <summary>
    /// Forwards to the full overload with the PTZ and stream settings null or false, presetNumber
    /// 0, publicationScope 1, no presets, not a SIP doorphone, Guid.Empty as the SIP version, an
    /// empty call list and -1 for the doorphone number and the three DTMF values.
    /// </summary>
    public CameraBO AddCamera(string name, string icon, string cameraModelID, string urn, string addressIP, int port,
                                           string login, string password, bool authenticate, List<int> listGroupID,
                                           string description, string baseType)
    {
      return this.AddCamera(name, icon, cameraModelID, urn, addressIP, port, login, password, authenticate, listGroupID,
                            null, null, null, null, null, false, false, false, 0, false, false, null, null,
                            null, null, 1, null, description, baseType, false, Guid.Empty, string.Empty, -1, -1, -1, -1);
    }

    /// <summary>
    /// Validates the arguments, inserts one row, then reads back the generated id, stores the
    /// presets, reloads the camera, raises the Add event and sets the group order. It returns null
    /// when the insert reports a row count other than 1.
    /// </summary>
    public CameraBOV4 AddCamera(string name, string icon, string cameraModelID, string urn, string addressIP, int port,
                                           string login, string password, bool authenticate, List<int> listGroupID, string resolutionID,
                                           string framerateID, string compressionID, string rotationID, string streamID, bool panEnabled,
                                           bool tiltEnabled, bool zoomEnabled, int presetNumber, bool presetEnabled, bool patrolEnabled,
                                           string patrolSpeed, string channelID, string stillImageUrl, string videoUrl,
                                           int publicationScope, List<CameraPresetBO> presets, string description, string baseType,
                                           bool isSipDoorphone, Guid sipConfigurationVersion, string sipCallList,
                                           int sipDoorphoneNumber, int dtmfMode, int dtmfDoor, int dtmfLight)
    {
      //Calls urn ca be null 'No client code has changed yet'
      if (null == name || null == icon || null == addressIP || null == cameraModelID || (authenticate && string.IsNullOrEmpty(login) &&
          string.IsNullOrEmpty(password)) || port < 1 || presetNumber < 0 || description == null || string.IsNullOrEmpty(baseType))
      {
        // Required: non-null name, icon, addressIP, cameraModelID and description, a non-empty
        // baseType, port of 1 or more and presetNumber of 0 or more. With authenticate true, only
        // an empty login together with an empty password is rejected, so login "" with password
        // "x" passes.
        throw new DALExceptionInvalidParameter("SQLCeDAL AddCamera Invalid parameters");
      }
      if (name.Length > NORMAL_FIELD_SIZE || icon.Length > SHORT_FIELD_SIZE || description.Length > 200 ||
          (urn != null && urn.Length > SHORT_FIELD_SIZE) || addressIP.Length > SHORT_FIELD_SIZE || cameraModelID.Length > NORMAL_FIELD_SIZE ||
          (null != login && login.Length > NORMAL_FIELD_SIZE) || (null != password && password.Length > NORMAL_FIELD_SIZE) ||
          (null != resolutionID && resolutionID.Length > NORMAL_FIELD_SIZE) || (null != framerateID && framerateID.Length > NORMAL_FIELD_SIZE) ||
          (null != compressionID && compressionID.Length > NORMAL_FIELD_SIZE) || (null != rotationID && rotationID.Length > NORMAL_FIELD_SIZE) ||
          (null != streamID && streamID.Length > 300) || (null != channelID && channelID.Length > NORMAL_FIELD_SIZE) ||
          null != patrolSpeed && patrolSpeed.Length > NORMAL_FIELD_SIZE || (null != stillImageUrl && stillImageUrl.Length > 500) ||
          (null != videoUrl && videoUrl.Length > 500))
      {
        // The optional strings are length-checked only when non-null. The limits are the class
        // constants for most fields, 200 for description, 300 for streamID and 500 for the two
        // URLs.
        throw new DALExceptionInvalidParameter("SQLCeDAL AddCamera Too long parameters");
      }

      // The five *level columns have no parameter and are always inserted as 0.
      const string command = @"INSERT INTO Camera
    (Name, Icon, Urn, cameramodelID, AddressIP, Port, Login, Password, Authenticate, basetype, publicationscope,
    resolution, framerate, compression, rotation, stream, panenabled, tiltenabled, zoomenabled,
    presetenabled, presetnumber, patrolenabled, patrolspeed, camerachannel, stillimageurl, videourl,
    resolutionlevel, frameratelevel, compressionlevel, rotationlevel, streamlevel, description,
    issipdoorphone, sipconfigurationversion, sipcalllist, sipdoorphonenumber, dtmfmode, dtmfdoor,dtmflight)
VALUES
    (@Name, @Icon, @Urn, @ModelID, @AddressIP, @Port, @Login, @Password, @Authenticate, @basetype,
    @publicationscope, @resolution, @framerate, @compression, @rotation, @stream, @panenabled,
    @tiltenabled, @zoomenabled, @presetenabled, @presetnumber, @patrolenabled, @patrolspeed,
    @camerachannel, @stillimageurl, @videourl, 0, 0, 0, 0, 0, @description,@issipdoorphone,@sipconfigurationversion,@sipcalllist,@sipdoorphonenumber,@dtmfmode,@dtmfdoor,@dtmflight)";
      // The lock spans the insert, GetInsertedId, the preset inserts, the reload and the
      // notification, so no other locked method can use the shared connection between the insert
      // and reading its id.
      lock (this)
      {
        int result = 0;

        using (SqlCeCommand cmd = new SqlCeCommand(command, SqlCeConnectionInstance))
        {
          try
          {
            cmd.Parameters.Add("@Name", SqlDbType.NVarChar);
            cmd.Parameters.Add("@Icon", SqlDbType.NVarChar);
            cmd.Parameters.Add("@Urn", SqlDbType.NVarChar);
            cmd.Parameters.Add("@ModelID", SqlDbType.NVarChar);
            cmd.Parameters.Add("@AddressIP", SqlDbType.NVarChar);
            cmd.Parameters.Add("@Port", SqlDbType.Int);
            cmd.Parameters.Add("@Login", SqlDbType.NVarChar);
            cmd.Parameters.Add("@Password", SqlDbType.NVarChar);
            cmd.Parameters.Add("@Authenticate", SqlDbType.Bit);
            cmd.Parameters.Add("@basetype", SqlDbType.NVarChar);
            cmd.Parameters.Add("@publicationscope", SqlDbType.Int);
            cmd.Parameters.Add("@resolution", SqlDbType.NVarChar);
            cmd.Parameters.Add("@framerate", SqlDbType.NVarChar);
            cmd.Parameters.Add("@compression", SqlDbType.NVarChar);
            cmd.Parameters.Add("@rotation", SqlDbType.NVarChar);
            cmd.Parameters.Add("@stream", SqlDbType.NVarChar);
            cmd.Parameters.Add("@panenabled", SqlDbType.Bit);
            cmd.Parameters.Add("@tiltenabled", SqlDbType.Bit);
            cmd.Parameters.Add("@zoomenabled", SqlDbType.Bit);
            cmd.Parameters.Add("@presetenabled", SqlDbType.Bit);
            cmd.Parameters.Add("@presetnumber", SqlDbType.Int);
            cmd.Parameters.Add("@patrolenabled", SqlDbType.Bit);
            cmd.Parameters.Add("@patrolspeed", SqlDbType.NVarChar);
            cmd.Parameters.Add("@camerachannel", SqlDbType.NVarChar);
            cmd.Parameters.Add("@stillimageurl", SqlDbType.NVarChar);
            cmd.Parameters.Add("@videourl", SqlDbType.NVarChar);
            cmd.Parameters.Add("@description", SqlDbType.NVarChar);

            cmd.Parameters.Add("@issipdoorphone", SqlDbType.Bit);
            cmd.Parameters.Add("@sipconfigurationversion", SqlDbType.UniqueIdentifier);
            cmd.Parameters.Add("@sipcalllist", SqlDbType.NVarChar);
            cmd.Parameters.Add("@sipdoorphonenumber", SqlDbType.Int);

            cmd.Parameters.Add("@dtmfmode", SqlDbType.Int);
            cmd.Parameters.Add("@dtmfdoor", SqlDbType.Int);
            cmd.Parameters.Add("@dtmflight", SqlDbType.Int);

            // Every parameter is declared with its type before Prepare, and values are assigned
            // only afterwards.
            cmd.Prepare();

            cmd.Parameters["@Name"].Value = name;
            cmd.Parameters["@Icon"].Value = icon;
            cmd.Parameters["@Urn"].Value = urn;
            cmd.Parameters["@ModelID"].Value = cameraModelID;
            cmd.Parameters["@AddressIP"].Value = addressIP;
            cmd.Parameters["@Port"].Value = port;
            // A null login or password is stored as an empty string rather than as SQL NULL,
            // unlike the other optional strings.
            cmd.Parameters["@Login"].Value = login ?? string.Empty;
            cmd.Parameters["@Password"].Value = password ?? string.Empty;
            cmd.Parameters["@Authenticate"].Value = authenticate;
            cmd.Parameters["@basetype"].Value = baseType;
            cmd.Parameters["@publicationscope"].Value = publicationScope;
            cmd.Parameters["@resolution"].Value = resolutionID;
            cmd.Parameters["@framerate"].Value = framerateID;
            cmd.Parameters["@compression"].Value = compressionID;
            cmd.Parameters["@rotation"].Value = rotationID;
            cmd.Parameters["@stream"].Value = streamID;
            cmd.Parameters["@panenabled"].Value = panEnabled;
            cmd.Parameters["@tiltenabled"].Value = tiltEnabled;
            cmd.Parameters["@zoomenabled"].Value = zoomEnabled;
            cmd.Parameters["@presetenabled"].Value = presetEnabled;
            cmd.Parameters["@presetnumber"].Value = presetNumber;
            cmd.Parameters["@patrolenabled"].Value = patrolEnabled;
            cmd.Parameters["@patrolspeed"].Value = patrolSpeed;
            cmd.Parameters["@camerachannel"].Value = channelID;
            cmd.Parameters["@stillimageurl"].Value = stillImageUrl;
            cmd.Parameters["@videourl"].Value = videoUrl;
            cmd.Parameters["@description"].Value = description;

            cmd.Parameters["@issipdoorphone"].Value = isSipDoorphone;
            // Guid is a value type, so the Guid.Empty passed by the short overload is stored as
            // that value and never becomes NULL.
            cmd.Parameters["@sipconfigurationversion"].Value = sipConfigurationVersion;
            cmd.Parameters["@sipcalllist"].Value = sipCallList;
            cmd.Parameters["@sipdoorphonenumber"].Value = sipDoorphoneNumber;

            cmd.Parameters["@dtmfmode"].Value = dtmfMode;
            cmd.Parameters["@dtmfdoor"].Value = dtmfDoor;
            cmd.Parameters["@dtmflight"].Value = dtmfLight;

            // Any parameter still holding null, such as an absent urn, resolutionID or
            // stillImageUrl, gets DBNull.Value so that the column receives SQL NULL.
            foreach (SqlCeParameter param in cmd.Parameters)
            {
              if (param.Value == null)
              {
                param.Value = DBNull.Value;
              }
            }

            result = cmd.ExecuteNonQuery();
          }
          catch (Exception exc)
          {
            // Any provider exception from preparing or executing is wrapped with the SQL text, and
            // nothing after the insert runs.
            throw new DALExceptionRequestFailed("SQLCeDAL AddCamera Failed Command : " + command, exc);
          }
        }
        // Any count other than 1 skips the presets, the event and the group order, and the method
        // returns null.
        if (result == 1)
        {
          int insertedId = GetInsertedId();

          if (presets != null)
          {
            presets.ForEach(cameraPreset =>
                            {
                              // Each preset is tied to the new camera by writing the generated id,
                              // as a string, into CameraID before it is inserted.
                              cameraPreset.CameraID = insertedId.ToString();
                              cameraPreset = this.AddCameraPreset(cameraPreset);
                            });
          }

          // Reloading by id makes the returned object reflect what was actually stored, including
          // the presets just inserted.
          CameraBOV4 addedCamera = GetCameraByID(insertedId);
          // call notification before add group to share camera
          addedCamera.Presets.ForEach(preset =>
          {
            // Preview images are copied from the caller's presets, matched by preset ID, onto the
            // reloaded presets.
            CameraPresetBO p = presets.Find(presetF => presetF.ID == preset.ID);
            if (p != null)
              preset.PreviewImage = p.PreviewImage;
          });
          // Subscribers receive the Add event before the group order is written and before
          // ListParentID is set on the object they were given.
          if (OnCameraChanged != null)
            OnCameraChanged(ChangeActionEvent.Add, addedCamera);
          SetCameraGroupOrder(insertedId, listGroupID);
          if (listGroupID != null)
            addedCamera.ListParentID = listGroupID;
          return addedCamera;
        }
      }
      return null;
    }

    /// <summary>
    /// Rejects ids below 1. The URN is read before anything is deleted, because archives are
    /// cleared by URN. Archives are cleared first, then presets, then the camera row, and the
    /// Remove event is raised only when exactly one row was deleted.
    /// </summary>
    public void RemoveCamera(int cameraID)
    {
      if (cameraID < 1)
      {
        throw new DALExceptionInvalidParameter("RemoveCamera cameraID Invalid");
      }

      // récupérer l'URN avant son effacement
      string urn = this.GetSingleValue<string>("SELECT urn FROM camera WHERE id=@id",
                                        null, new SqlCeParameter("@id", SqlDbType.Int) { Value = cameraID });
      // The object passed to subscribers carries only the id and URN, not the rest of the camera.
      CameraBO resCamera = new CameraBO();
      resCamera.SetID(cameraID);
      resCamera.Urn = urn;

      // supression des archives
      ClearCameraArchivesByCameraUrn(resCamera.Urn);
      RemoveCameraPresets(resCamera);
      int affectedrow = this.NonQueryRequest("DELETE FROM Camera WHERE ID = @ID",
                                      new SqlCeParameter("@ID", SqlDbType.Int) { Value = cameraID });

      // A nonexistent id deletes 0 rows, so no event is raised and no exception is thrown.
      if (affectedrow == 1 && OnCameraChanged != null)
      {
        OnCameraChanged(ChangeActionEvent.Remove, resCamera);
      }
    }

    /// <summary>
    /// Remove all cameras with the given ids. <see cref="RemoveCamera"/>
    /// </summary>
    /// <param name="camerasID">List of cam to remove (not null, not empty)</param>
    public int RemoveCameras(List<int> camerasID)
    {
      if (camerasID == null || camerasID.Count <= 0)
      {
        throw new DALExceptionInvalidParameter("RemoveCameras camerasID Invalid");
      }

      // Presets for all the ids are removed before the camera rows are read or deleted.
      RemoveCamerasPresets(camerasID); //#489

      string command = "SELECT Urn, id FROM Camera WHERE ID IN(";
      var parameters = new SqlCeParameter[camerasID.Count];
      int i = 0;
      // Builds one Int parameter per id, and i is shared with the lambda to number them. For ids
      // [5, 9] the command becomes "SELECT Urn, id FROM Camera WHERE ID IN(@id0,@id1," before the
      // trim.
      camerasID.ForEach(idCam =>
      {
        string paramName = "@id" + i;
        command += paramName + ",";
        parameters[i] = new SqlCeParameter(paramName, SqlDbType.Int) { Value = idCam };
        i++;
      });

      // Drops the trailing comma and closes the list, giving "...IN(@id0,@id1)".
      command = command.TrimEnd(',') + ")";

      List<CameraBOV4> cams = new List<CameraBOV4>();
      List<string> urns = new List<string>();

      // This block runs under the same lock that the other methods take.
      lock (this)
      {
      // Unlike the other commands, this one is neither prepared nor wrapped in
      // DALExceptionRequestFailed, so provider exceptions propagate as they are.
      using (var camCommand = new SqlCeCommand(command, SqlCeConnectionInstance))
      {
        camCommand.Parameters.AddRange(parameters);

        using (var reader = camCommand.ExecuteReader())
        {
          while (reader.Read())
          {
            var cam = new CameraBOV4();
            // Missing values fall back to -1 for the id and null for the URN.
            cam.SetID(this.GetColumnValue<int>(reader, "id", -1));
            cam.Urn = this.GetColumnValue<string>(reader, "Urn", null);
            cams.Add(cam);
            urns.Add(cam.Urn);
            // Archives are cleared for each camera while the reader is still open, and ids with no
            // row are skipped silently.
            ClearCameraArchivesByCameraUrn(cam.Urn);
          }
        }
      }
      }
      // The delete runs after the lock is released and filters on the same id list. Its
      // affected-row count is what the method returns.
      int affectedRow = NonQueryRequestWithListFilter("DELETE FROM camera", "id", SqlDbType.Int, camerasID);
      if (affectedRow > 0 && null != OnCameraChanged)
      {
        // When at least one row was deleted, a Remove event is raised for every camera read above,
        // carrying only its id and URN.
        cams.ForEach(cam => OnCameraChanged(ChangeActionEvent.Remove, cam));
      }
      return affectedRow;
    }
  }
}
