/*
 * Holds part of a SqlCe data access class: steps that upgrade the data model by rewriting
 * per-profile settings stored as XML in ProfileExtension, and the group operations on the Groups
 * table. Every database step runs inside lock(this) on the shared SqlCeConnectionInstance, and
 * every caught exception is handed to ExceptionManager instead of being rethrown here. The upgrade
 * methods take the caller's transaction, read the ProfileExtension rows of one type, and for each
 * non-empty configuration run an UPDATE in that same transaction, so the caller decides whether
 * the changes are committed. The group methods run without a transaction. AddGroup checks the
 * group count and nesting depth through GetNumberOfGroups and GetGroupParentID before it inserts,
 * then reads the new identity and raises OnGroupChanged, and RemoveGroup raises the same event
 * after deleting a row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Braroren.Open.Server.DAL.DALInterfaces;
using log4net;
using System.Data.SqlServerCe;
using System.Xml.Serialization;
using System.Data;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.DAL.DALSqlCE
{
  /// <summary>
  /// Implementation of IDAL for SqlCe
  /// </summary>
  public sealed partial class DALSqlCE
    : IDAL
  {
    #region methods for the model evolution

    /// <summary>
    /// Copies the settings stored in the configuration of each profile into the profile columns
    /// </summary>
    /// <param name="transaction">transactin to mark all modif</param>
    private void RollbackInsertExtensionsForExistingProfiles(SqlCeTransaction transaction)
    {
      // Reads only the display-type extension rows, whose XML configuration holds the key/value
      // pairs copied into the Profile columns below.
      string sql = "SELECT profileId, configuration FROM ProfileExtension WHERE type = @type";
      // Serializes use of the shared connection with the other data access methods of this
      // instance; the nested UPDATE also runs under this lock.
      lock (this)
      {
        using (SqlCeCommand command = new SqlCeCommand(sql, this.SqlCeConnectionInstance, transaction))
        {
          command.Parameters.Add("@type", SqlDbType.Int);
          // The parameter is declared and the command prepared before its value is set; the same
          // order is used for every command in this class.
          command.Prepare();
          command.Parameters["@type"].Value = ProfileExtensionTypes.Display;
          try
          {
            using (SqlCeDataReader readerConf = command.ExecuteReader())
            {
              while (readerConf.Read())
              {
                string config = readerConf["configuration"] as string;
                // A null or empty configuration skips the row, so that profile's columns keep
                // whatever values they already have.
                if (!string.IsNullOrEmpty(config))
                {
                  int profileId = (int)readerConf["profileId"];
                  // These are the values written when a key is missing from the XML; for example,
                  // a configuration without a ScreenSensibility entry sets the column to 13.
                  bool fullScreen = true;
                  int footerbarvisibility = 0;
                  int itemSize = 0;
                  int screenType = 0;
                  int screensensibility = 13;
                  int defaultviewgroup = 1;
                  int defaultviewsequence = 1;
                  int defaultviewcamera = 0;

                  // Malformed XML throws here, and the outer catch then ends the loop, so later
                  // rows are left unprocessed.
                  XElement configXMLDoc = XElement.Parse(config);
                  IEnumerable<XElement> details = configXMLDoc.Elements();
                  if (details != null)
                  {
                    // Elements() returns an empty sequence rather than null, so in practice only
                    // this count check matters: with no child elements, all eight defaults are
                    // written.
                    if (details.Count() > 0)
                    {
                      // Each lookup takes the first child whose key attribute matches exactly and
                      // with case sensitivity; the last three keys are written in lower case. A
                      // matching element without a value attribute throws, and Convert.ToBoolean
                      // accepts only True or False text in any letter case.
                      XElement detail = details.Where(x => (x.Attribute("key") != null && x.Attribute("key").Value == "FullScreen")).FirstOrDefault();
                      if (detail != null)
                      {
                        fullScreen = Convert.ToBoolean(detail.Attribute("value").Value);
                      }
                      detail = details.Where(x => (x.Attribute("key") != null && x.Attribute("key").Value == "FooterbarVisibility")).FirstOrDefault();
                      if (detail != null)
                      {
                        // For example, an element with key FooterbarVisibility and value 2 gives
                        // footerbarvisibility 2; text that is not an integer throws a
                        // FormatException, which the outer catch receives.
                        footerbarvisibility = Convert.ToInt32(detail.Attribute("value").Value);
                      }
                      detail = details.Where(x => (x.Attribute("key") != null && x.Attribute("key").Value == "ItemSize")).FirstOrDefault();
                      if (detail != null)
                      {
                        itemSize = Convert.ToInt32(detail.Attribute("value").Value);
                      }
                      detail = details.Where(x => (x.Attribute("key") != null && x.Attribute("key").Value == "ScreenType")).FirstOrDefault();
                      if (detail != null)
                      {
                        screenType = Convert.ToInt32(detail.Attribute("value").Value);
                      }
                      detail = details.Where(x => (x.Attribute("key") != null && x.Attribute("key").Value == "ScreenSensibility")).FirstOrDefault();
                      if (detail != null)
                      {
                        screensensibility = Convert.ToInt32(detail.Attribute("value").Value);
                      }
                      detail = details.Where(x => (x.Attribute("key") != null && x.Attribute("key").Value == "defaultviewgroup")).FirstOrDefault();
                      if (detail != null)
                      {
                        defaultviewgroup = Convert.ToInt32(detail.Attribute("value").Value);
                      }
                      detail = details.Where(x => (x.Attribute("key") != null && x.Attribute("key").Value == "defaultviewsequence")).FirstOrDefault();
                      if (detail != null)
                      {
                        defaultviewsequence = Convert.ToInt32(detail.Attribute("value").Value);
                      }
                      detail = details.Where(x => (x.Attribute("key") != null && x.Attribute("key").Value == "defaultviewcamera")).FirstOrDefault();
                      if (detail != null)
                      {
                        defaultviewcamera = Convert.ToInt32(detail.Attribute("value").Value);
                      }
                    }
                  }
                  // All eight columns are overwritten, including those whose keys were absent and
                  // so take the defaults set above.
                  string sql2 = @"UPDATE Profile SET screensensibility=@screensensibility, ScreenType=@ScreenType, 
                                                            footerbarvisibility=@footerbarvisibility, itemsize=@itemsize,
                                                            defaultviewgroup=@defaultviewgroup, FullScreenMode=@FullScreenMode,
                                                            defaultviewsequence=@defaultviewsequence, defaultviewcamera=@defaultviewcamera
                                                            WHERE ID=@ProfileID";

                  // The update is enlisted in the caller's transaction, so it is committed or
                  // rolled back together with the other upgrade steps, and it runs while the
                  // reader above is still open.
                  using (SqlCeCommand command2 = new SqlCeCommand(sql2, this.SqlCeConnectionInstance, transaction))
                  {
                    command2.Parameters.Add("@screensensibility", SqlDbType.Int);
                    command2.Parameters.Add("@ScreenType", SqlDbType.Int);
                    command2.Parameters.Add("@footerbarvisibility", SqlDbType.Int);
                    command2.Parameters.Add("@itemsize", SqlDbType.Int);
                    command2.Parameters.Add("@defaultviewgroup", SqlDbType.Int);
                    command2.Parameters.Add("@FullScreenMode", SqlDbType.Bit);
                    command2.Parameters.Add("@defaultviewsequence", SqlDbType.Int);
                    command2.Parameters.Add("@defaultviewcamera", SqlDbType.Int);
                    command2.Parameters.Add("@ProfileID", SqlDbType.Int);
                    command2.Prepare();

                    command2.Parameters["@screensensibility"].Value = screensensibility;
                    command2.Parameters["@ScreenType"].Value = screenType;
                    command2.Parameters["@footerbarvisibility"].Value = footerbarvisibility;
                    command2.Parameters["@itemsize"].Value = itemSize;
                    command2.Parameters["@defaultviewgroup"].Value = defaultviewgroup;
                    command2.Parameters["@FullScreenMode"].Value = fullScreen;
                    command2.Parameters["@defaultviewsequence"].Value = defaultviewsequence;
                    command2.Parameters["@defaultviewcamera"].Value = defaultviewcamera;
                    command2.Parameters["@ProfileID"].Value = profileId;
                    // Matches on the Profile ID taken from the extension row; a profile ID with no
                    // Profile row updates nothing and raises no error.
                    command2.ExecuteNonQuery();
                  }
                } // end if config not empty
              } // end while
            } // end using readerConf
          }
          catch (Exception ex)
          {
            ExceptionManager(ex, "InsertExtensionsForExistingProfiles " + sql);
          }
        } // end using command
      } // end lock IDal
    }

    /// <summary>
    /// Adds the multi energy display setting to every dashboard configuration
    /// </summary>
    /// <param name="transaction">transaction holding the changes</param>
    private void InsertDisplayMultiEnergy(SqlCeTransaction transaction)
    {
      // Selects the dashboard-type extension rows, each holding one profile's dashboard settings
      // as XML.
      string sql = "SELECT profileId, configuration FROM ProfileExtension WHERE type = @type";
      lock (this)
      {
        using (SqlCeCommand command = new SqlCeCommand(sql, this.SqlCeConnectionInstance, transaction))
        {
          command.Parameters.Add("@type", SqlDbType.Int);
          command.Prepare();
          command.Parameters["@type"].Value = ProfileExtensionTypes.Dashboard;
          try
          {
            using (SqlCeDataReader readerConf = command.ExecuteReader())
            {
              while (readerConf.Read())
              {
                string config = readerConf["configuration"] as string;
                // Rows with no configuration are skipped and do not receive the new setting.
                if (!string.IsNullOrEmpty(config))
                {
                  int profileId = (int)readerConf["profileId"];
                  XElement configXMLDoc = XElement.Parse(config);

                  // Appends the setting with value False without checking for an existing entry,
                  // so running this step a second time adds a second element with the same key.
                  configXMLDoc.Add(new XElement("add",
                                                             new XAttribute("key", "displaymultienergyondashboard"),
                                                             new XAttribute("value", "False")));

                  // Filtering on both profileId and type rewrites only this profile's dashboard
                  // row and leaves its other extension types alone.
                  string sql3 = @"UPDATE ProfileExtension SET configuration=@configuration
                                                            WHERE profileId = @profileId AND type = @type";

                  using (SqlCeCommand command2 = new SqlCeCommand(sql3, this.SqlCeConnectionInstance, transaction))
                  {
                    command2.Parameters.Add("@configuration", SqlDbType.NText);
                    command2.Parameters.Add("@profileId", SqlDbType.Int);
                    command2.Parameters.Add("@type", SqlDbType.Int);
                    command2.Prepare();

                    // XElement.ToString serializes the whole element with indentation, so the
                    // stored text may not match the original layout even though the content is the
                    // same.
                    command2.Parameters["@configuration"].Value = configXMLDoc.ToString();
                    command2.Parameters["@profileId"].Value = profileId;
                    command2.Parameters["@type"].Value = (int)ProfileExtensionTypes.Dashboard;
                    foreach (SqlCeParameter param in command2.Parameters)
                    {
                      if (param.Value == null)
                      {
                        //Assign DBNull.Value for Null variables 
                        param.Value = DBNull.Value;
                      }
                    }
                    // Runs in the caller's transaction, so the appended setting is kept only if
                    // that transaction commits.
                    command2.ExecuteNonQuery();
                  }

                } // end if config not empty
              } // end while
            } // end using readerConf
          }
          catch (Exception ex)
          {
            ExceptionManager(ex, "InsertExtensionsForExistingProfiles " + sql);
          }
        } // end using command
      } // end lock IDal
    }

    /// <summary>
    /// Adds the widget item display time setting to every dashboard configuration
    /// </summary>
    /// <param name="transaction">transaction holding the changes</param>
    private void InsertTimeDisplayForWidgetItem(SqlCeTransaction transaction)
    {
      // Uses the same read-modify-write pattern as InsertDisplayMultiEnergy, this time for the
      // widget item display time.
      string sql = "SELECT profileId, configuration FROM ProfileExtension WHERE type = @type";
      lock (this)
      {
        using (SqlCeCommand command = new SqlCeCommand(sql, this.SqlCeConnectionInstance, transaction))
        {
          command.Parameters.Add("@type", SqlDbType.Int);
          command.Prepare();
          command.Parameters["@type"].Value = ProfileExtensionTypes.Dashboard;
          try
          {
            using (SqlCeDataReader readerConf = command.ExecuteReader())
            {
              while (readerConf.Read())
              {
                string config = readerConf["configuration"] as string;
                if (!string.IsNullOrEmpty(config))
                {
                  int profileId = (int)readerConf["profileId"];
                  XElement configXMLDoc = XElement.Parse(config);

                  // Adds the key with the string value 20 after the existing entries; earlier
                  // entries with the same key are neither checked nor removed.
                  configXMLDoc.Add(new XElement("add",
                                                             new XAttribute("key", "timedisplayforwidgetitem"),
                                                             new XAttribute("value", "20")));

                  string sql3 = @"UPDATE ProfileExtension SET configuration=@configuration
                                                            WHERE profileId = @profileId AND type = @type";

                  using (SqlCeCommand command2 = new SqlCeCommand(sql3, this.SqlCeConnectionInstance, transaction))
                  {
                    command2.Parameters.Add("@configuration", SqlDbType.NText);
                    command2.Parameters.Add("@profileId", SqlDbType.Int);
                    command2.Parameters.Add("@type", SqlDbType.Int);
                    command2.Prepare();

                    // The configuration is written back in full, so the appended element ends up
                    // after all existing children.
                    command2.Parameters["@configuration"].Value = configXMLDoc.ToString();
                    command2.Parameters["@profileId"].Value = profileId;
                    command2.Parameters["@type"].Value = (int)ProfileExtensionTypes.Dashboard;
                    foreach (SqlCeParameter param in command2.Parameters)
                    {
                      if (param.Value == null)
                      {
                        //Assign DBNull.Value for Null variables 
                        param.Value = DBNull.Value;
                      }
                    }
                    // Each profile's row is updated as it is read, inside the shared transaction,
                    // so an error partway leaves earlier rows changed only within that
                    // transaction.
                    command2.ExecuteNonQuery();
                  }

                } // end if config not empty
              } // end while
            } // end using readerConf
          }
          catch (Exception ex)
          {
            ExceptionManager(ex, "InsertExtensionsForExistingProfiles " + sql);
          }
        } // end using command
      } // end lock IDal
    }
    #endregion

    #region IDALGroup Members

    public List<GroupBO> GetGroups()
    {
      // Reads every group, with no filter and no ordering clause.
      String csqlCommand = "SELECT id, name, parentid, iconid, backgroundid, description FROM Groups";
      List<GroupBO> r_Groups = new List<GroupBO>();
      lock (this)
      {
        using (SqlCeCommand command = new SqlCeCommand(csqlCommand, this.SqlCeConnectionInstance))
        {
          try
          {
            using (SqlCeDataReader reader = command.ExecuteReader())
            {
              while (reader.Read())
              {
                // The direct casts fail on a DBNull column; the resulting exception is passed to
                // ExceptionManager, and any groups read before that row stay in the list.
                r_Groups.Add(new GroupBO((int)reader["id"], (String)reader["name"], (int)reader["parentid"], (String)reader["iconid"], (String)reader["backgroundid"], (String)reader["description"]));
              }
            }
          }
          catch (Exception ex)
          {
            ExceptionManager(ex, "GetGroups " + csqlCommand);
          }
        }
      } // end lock this
      // Returns an empty list when the table has no rows.
      return r_Groups;
    }

    public GroupBO GetGroupByID(int id)
    {
      // Negative IDs are rejected before the query; zero is allowed through.
      if (id < 0)
      {
        throw new DALExceptionInvalidParameter("GetGroupByID invalid parameter id");
      }

      String csqlCommand = "SELECT Name, ParentID, IconID, BackgroundID, Description FROM Groups WHERE ID = @id";
      GroupBO r_Group = null;
      lock (this)
      {
        using (SqlCeCommand command = new SqlCeCommand(csqlCommand, this.SqlCeConnectionInstance))
        {
          command.Parameters.Add("@id", SqlDbType.Int);
          command.Prepare();
          command.Parameters["@id"].Value = id;
          try
          {
            using (SqlCeDataReader reader = command.ExecuteReader())
            {
              // Only the first matching row is used, and when no group has this ID the method
              // returns null.
              if (reader.Read())
              {
                // The ID comes from the argument rather than from the row, because the query does
                // not select it.
                r_Group = new GroupBO(id, (String)reader["name"], (int)reader["parentid"], (String)reader["iconid"], (String)reader["backgroundid"], (String)reader["description"]);
              }
            }
          }
          catch (Exception ex)
          {
            ExceptionManager(ex, "GetGroupByID " + csqlCommand);
          }
        }
      }

      return r_Group;
    }

    public List<GroupBO> GetGroupsByParentID(int parentID)
    {
      // Negative parent IDs are rejected; zero is queried like any other value.
      if (parentID < 0)
      {
        throw new DALExceptionInvalidParameter("GetGroupsByParentID invalid parameter parentID");
      }

      // The ID <> @id condition keeps a group whose ParentID equals its own ID out of its own list
      // of children.
      String csqlCommand = @"SELECT ID, Name, IconID, BackgroundID, Description
                               FROM Groups
                               WHERE ParentID = @id AND ID <> @id";
      List<GroupBO> r_Group = new List<GroupBO>();
      lock (this)
      {
        using (SqlCeCommand command = new SqlCeCommand(csqlCommand, this.SqlCeConnectionInstance))
        {
          command.Parameters.Add("@id", SqlDbType.Int);
          command.Prepare();
          command.Parameters["@id"].Value = parentID;
          try
          {
            using (SqlCeDataReader reader = command.ExecuteReader())
            {
              while (reader.Read())
              {
                // The parent ID in each result is the argument, because the query does not select
                // the ParentID column.
                r_Group.Add(new GroupBO((int)reader["id"], (String)reader["name"], parentID, (String)reader["iconid"], (String)reader["backgroundid"], (String)reader["description"]));
              }
            }
          }
          catch (Exception ex)
          {
            ExceptionManager(ex, "GetGroupsByParentID " + csqlCommand);
          }
        }
      }
      return r_Group;
    }

    public GroupBO AddGroup(string name, int parentID, string iconID, string backgroundID, string description)
    {
      // Test if we are not reaching the MAX number of groups
      if (GetNumberOfGroups() >= m_MaxGroups)
      {
        // The count check runs before parameter validation and outside the lock, so the count may
        // change before the insert runs.
        throw new DALExceptionMaxElementReached("The number of groups is equal to max");
      }

      // The name must be non-empty and at most NORMAL_FIELD_SIZE characters, the icon non-empty,
      // the description non-null and at most 200 characters, and the background non-null; it may
      // be empty.
      if (String.IsNullOrEmpty(name) || name.Length > NORMAL_FIELD_SIZE || parentID < 1 ||
        String.IsNullOrEmpty(iconID) || description == null || description.Length > 200 ||
          backgroundID == null)
      {
        throw new DALExceptionInvalidParameter("AddGroup Invalid parameters");
      }
      // depth counts how many non-zero ancestors the new group's parent has.
      int depth = 0;

      // Test if we are not reaching the MAX of depth
      int currentParentId = 0;

      if (parentID != 0)
      {
        // Because parentID is at least 1 at this point, the walk always runs. For example, if the
        // parent's parent is group 5 and group 5's parent is 0, depth ends at 1.
        currentParentId = GetGroupParentID(parentID);
        while (currentParentId != 0)
        {
          depth++;
          currentParentId = GetGroupParentID(currentParentId);
        }
      }

      // A parent with four or more non-zero ancestors is rejected, so the deepest allowed parent
      // has three.
      if (depth >= 4)
      {
        throw new DALExceptionInvalidParameter("SetGroup invalid parameters");
      }
      // New groups always start with local and remote publication scope; the caller cannot choose
      // the scope here.
      int defaultScope = (int)PublicationScope.LocalAndRemoteAccess;
      String csqlCommand = @"INSERT INTO groups 
                               (Name, ParentID, IconID, BackgroundID, Description, publicationscope)
                             VALUES (@Name, @ParentID, @IconID, @BackgroundID, @Description, @publicationscope)";

      // An empty GroupBO is returned, instead of null, when the insert does not affect exactly one
      // row.
      GroupBO r_group = new GroupBO();
      int count = 0; ;
      lock (this)
      {
        using (SqlCeCommand command = new SqlCeCommand(csqlCommand, this.SqlCeConnectionInstance))
        {
          try
          {
            command.Parameters.Add("@Name", SqlDbType.NVarChar);
            command.Parameters.Add("@ParentID", SqlDbType.Int);
            command.Parameters.Add("@IconID", SqlDbType.NVarChar);
            command.Parameters.Add("@BackgroundID", SqlDbType.NVarChar);
            command.Parameters.Add("@Description", SqlDbType.NVarChar);
            command.Parameters.Add("@publicationscope", SqlDbType.Int);

            command.Prepare();
            command.Parameters["@Name"].Value = name;
            command.Parameters["@ParentID"].Value = parentID;
            command.Parameters["@IconID"].Value = iconID;
            command.Parameters["@BackgroundID"].Value = backgroundID;
            command.Parameters["@Description"].Value = description;
            command.Parameters["@publicationscope"].Value = defaultScope;
            // Turns any null parameter value into DBNull.Value so the provider writes SQL NULL.
            foreach (SqlCeParameter param in command.Parameters)
            {
              if (param.Value == null)
              {
                //Assign DBNull.Value for Null variables 
                param.Value = DBNull.Value;
              }
            }
            count = command.ExecuteNonQuery();
          }
          catch (Exception ex)
          {
            ExceptionManager(ex, "AddGroup " + csqlCommand);
          }
        }

        // The identity is read only after a single-row insert, still inside the same lock, so no
        // other command from this instance can run between the insert and the SELECT @@IDENTITY.
        if (count == 1)
        {
          csqlCommand = "SELECT @@IDENTITY";
          int id = 0;
          using (SqlCeCommand command = new SqlCeCommand(csqlCommand, this.SqlCeConnectionInstance))
          {
            try
            {
              // If the scalar cannot be parsed, the exception goes to ExceptionManager and id
              // remains 0 in the returned group.
              id = int.Parse(command.ExecuteScalar().ToString());
            }
            catch (Exception ex)
            {
              ExceptionManager(ex, "AddGroup " + csqlCommand);
            }
          }
          // The returned object is built from the arguments and the new ID, not read back from the
          // table.
          r_group = new GroupBO(id, name, parentID, iconID, backgroundID, description);

          //raise event
          if (null != OnGroupChanged)
          {
            // Handlers run while the lock is still held; because Monitor locks are reentrant, a
            // handler on the same thread may call back into this class.
            OnGroupChanged(ChangeActionEvent.Add, r_group);
          }
        }
      }
      return r_group;
    }

    public void RemoveGroup(int id)
    {
      // Negative IDs are rejected, and so are groups whose parent ID is 0, so top-level groups
      // cannot be removed through this method.
      if (id < 0 || GetGroupParentID(id) == 0)
      {
        throw new DALExceptionInvalidParameter("RemoveGroup invalid parameter id");
      }

      int count = 0;
      String csqlCommand = "DELETE FROM groups WHERE id = @id";
      lock (this)
      {
        using (SqlCeCommand command = new SqlCeCommand(csqlCommand, this.SqlCeConnectionInstance))
        {
          command.Parameters.Add("@id", SqlDbType.Int);
          command.Prepare();
          command.Parameters["@id"].Value = id;
          try
          {
            count = command.ExecuteNonQuery();
            // The event is raised only when exactly one row was deleted; an ID that matches no row
            // removes nothing, raises no event and reports no error.
            if (count == 1 && null != OnGroupChanged)
            {
              // The event object carries only the ID, because the other fields of the deleted row
              // are not read.
              GroupBO r_group = new GroupBO(id, null, 0, null, null, null);
              OnGroupChanged(ChangeActionEvent.Remove, r_group);
            }
          }
          catch (Exception ex)
          {
            ExceptionManager(ex, "RemoveGroup " + csqlCommand);
          }
        }
      }

    }

    #endregion

  }
}
