/*
 * Implements the profile, favorite, profile-action, shortcut, camera-preset and contact parts of
 * the home server device. Nearly every method forwards to the data layer singleton
 * DALAccessor.Instance.DataLayer and maps between its BO objects and the contract types. The
 * profile and action request methods collect errors instead of throwing: each starts a Result at
 * code 0 with an empty ResultSet, and each failing element overwrites the code and appends a
 * ResultData. The contact and mail methods instead log on the notification logger and rethrow.
 * Favorite changes reported by the data layer are turned into Favorite contract objects and raised
 * through ProfileItemChange.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using log4net;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.ExceptionManagement.Enumerations;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Framework.System;
using System.Xml;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;

using System.IO;
using Braroren.Framework.Serialization.GenericSerialization;

namespace Braroren.Open.Server.Engine.HomeServer
{
    /// <summary>
    ///This class expose all services allowing to configure the home server and manage the house automation system. 
    /// </summary>
    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice, IHomeServer, IConfigurationService, IMonitoringService, ISchedulingService, IExtendedHistoryService, IHistoryService, IBasicDevice, IMetaDataService, IDisposable, IResourceConfigurationService, IProfileConfigurationService, IDeviceService, ISecurityDeviceService, INotifyAutomationPropertyChanged, INotifyServerPropertiesChanged, IEngine, IHomeServerConfiguration, IContainerConfigurationService, IDatabaseConfigurationService, IHouseConfigurationService, IKnxDevicesConfigurationService, INotificationConfigurationService, ISequenceConfigurationService, ISettingsConfigurationServiceV2, ISettingsConfigurationService, IVideoCamerasConfigurationService, IX10DevicesConfigurationService, IEasyDataConfigurationService, ISystemConfigurationService, ISystemConfigurationServiceV3, IExtendedSystemConfigurationService, IMeasuringConfigurationService, IETSInstallationService
    {
        #region IProfileConfigurationService implementation
        /// <summary>
        /// Get favorite(s) if exist.
        /// </summary>
        /// <param name="profileItem">Item to be verified</param>
        /// <returns>result of the operation</returns>
        private GetProfileItemsResult GetFavorites(GetProfileItem profileItem)
        {
            // Error code 0 with an empty result set means success. Each failure below overwrites
            // the code and appends a ResultData, so the last failure sets the code while every
            // failure is listed.
            GetProfileItemsResult result = new GetProfileItemsResult();
            result.RequestResult = new Result(0, new List<ResultData>());
            List<FavoriteBO> favorites = null;

            // A null or empty criteria list means every favorite is returned.
            if (profileItem.Criterias == null || profileItem.Criterias.Count == 0)
            {
                try
                {
                    favorites = DALAccessor.Instance.DataLayer.GetAllFavorites();
                }
                catch (Exception e)
                {
                    logger.Error("GetFavorites: Error while trying to get all favorites");
                    // On this path favorites stays null, so ProfileItems is left unset and the
                    // result carries only the error.
                    result.RequestResult.ErrorCode = (int)ErrorCode.DataBaseAccessError;
                    result.RequestResult.ResultSet.Add(new ResultData("GetProfileItems", ElementType.ElementType_None, string.Format("Error while trying to get all favorites, message : {0}", e.Message), (int)ErrorCode.DataBaseAccessError));
                }
            }
            else
            {
                // With criteria, matches build up in order. For example, two Id criteria "3" and
                // "7" return at most two favorites, in that order.
                favorites = new List<FavoriteBO>();

                profileItem.Criterias.ForEach((Criterion criteria) =>
                {
                    switch (criteria.Key)
                    {
                        // Only the "Id" key is supported, and its value is parsed as an int. A
                        // parse failure such as "abc" falls into the same catch and is reported as
                        // DataBaseAccessError. An id with no stored favorite is skipped without an
                        // error.
                        case "Id":
                            try
                            {
                                int id = Int32.Parse(criteria.Value);
                                FavoriteBO fav = DALAccessor.Instance.DataLayer.GetFavoritesByID(id);
                                if (fav != null)
                                {
                                    favorites.Add(fav);
                                }
                            }
                            catch (Exception e)
                            {
                                logger.Error("GetFavorites: Error while trying to get all favorites");
                                result.RequestResult.ErrorCode = (int)ErrorCode.DataBaseAccessError;
                                result.RequestResult.ResultSet.Add(new ResultData("GetProfileItems", ElementType.ElementType_None, string.Format("Error while trying to get all favorites, message : {0}", e.Message), (int)ErrorCode.DataBaseAccessError));
                            }
                            break;
                        // An unknown key flags ClientBadOperation but does not stop the remaining
                        // criteria, so valid matches are still returned with the error.
                        default:
                            result.RequestResult.ErrorCode = (int)ErrorCode.ClientBadOperation;
                            result.RequestResult.ResultSet.Add(new ResultData("GetFavorites invalid criterion", ElementType.ElementType_None, string.Format("Criteria = {0} is invalid", criteria.Key), (int)ErrorCode.ClientBadOperation));
                            break;
                    }
                });
            }
            // Favorites is null only when the all-favorites query failed. Otherwise each
            // FavoriteBO becomes a Favorite contract carrying its id, name and items.
            if (favorites != null)
            {
                result.ProfileItems = favorites.ConvertAll(new Converter<FavoriteBO, ProfileItem>((FavoriteBO fav) =>
                {
                    return new Favorite(fav.ID, fav.Name, fav.FavoriteItems);
                }));
            }
            return result;
        }
        #endregion 
        #region Action

        /// <summary>
        /// Send all actions resquest and return the results
        /// </summary>
        /// <param name="actionsReq">Action request</param>
        /// <returns>Result(s) of action request</returns>
        public SendActionsResult SendActions(SendProfileActionsRequest actionsReq)
        {
            // The response starts as Success with empty lists. Each action then adds either a
            // MethodResult to ActionResponse.Results or an error entry to ActionResult.
            SendActionsResult messageResult = new SendActionsResult(new SendActionsResponse(), new Result() { ErrorCode = (int)ErrorCode.Success, ResultSet = new List<ResultData>() });

            foreach (ProfileAction action in actionsReq.ProfileActions)
            {
                // Dispatch is on the MethodName string, and only "CheckPassword" is recognised.
                switch (action.MethodName)
                {
                    case "CheckPassword":

                        MethodResult currentResult = this.CheckPasswordProfileAction(action);

                        // A null result means the check could not run, either from a wrong
                        // parameter count or from an exception. It is reported as ErrorCode.Other,
                        // with the method name as the message.
                        if (currentResult != null)
                        {
                            messageResult.ActionResponse.Results.Add(currentResult);
                        }
                        else
                        {
                            messageResult.ActionResult.ResultSet.Add(new ResultData("SendActions", ElementType.ElementType_None, action.MethodName, (int)ErrorCode.Other));
                            messageResult.ActionResult.ErrorCode = (int)ErrorCode.Other;

                        }

                        break;

                    // An unknown method name flags Parameter_Value_Invalid. Later actions still
                    // run, so the final error code reflects the last failing action.
                    default:

                        messageResult.ActionResult.ResultSet.Add(new ResultData("SendActions", ElementType.ElementType_None, action.MethodName, (int)ErrorCode.Parameter_Value_Invalid));
                        messageResult.ActionResult.ErrorCode = (int)ErrorCode.Parameter_Value_Invalid;
                        break;
                }
            }

            return messageResult;
        }

        /// <summary>
        /// Needs exactly one parameter, which is passed with the action's Id to IsCodeValid. Any
        /// other count, or an exception, returns null, and SendActions reports that as an error.
        /// Exceptions are logged on the monitoring logger and are not rethrown.
        /// </summary>
        private CheckPasswordMethodResult CheckPasswordProfileAction(ProfileAction profAction)
        {
             CheckPasswordMethodResult result = null;

            try
            {
                if (profAction.Parameters != null && profAction.Parameters.Count == 1)
                {
                    result = new CheckPasswordMethodResult(IsCodeValid(profAction.Parameters[0],profAction.Id));
                }

            }
            catch (Exception exc)
            {
                loggerMonitoring.Error("CheckPasswordProfileAction error",exc);
            }
            return result;
        }


        /// <summary>
        /// Applies the operations in list order and dispatches each on the exact runtime type of
        /// its item. Failures are merged into one aggregate result.
        /// </summary>
        public Result UpdateProfiles(UpdateProfileItemsRequest profilesRequest)
        { 
            Result result = new Result(0, new List<ResultData>());
            if(profilesRequest != null && profilesRequest.ProfileItemOperations != null)
            {
               profilesRequest.ProfileItemOperations.ForEach( (ProfileItemOperation profileItemOperation) =>
               {
                   if (profileItemOperation.Item != null)
                   {
                       Type type = profileItemOperation.Item.GetType();
                       Result res = null;
                       // The type check uses exact equality, so a class derived from these types
                       // matches none of the branches. An item of any other type leaves res null
                       // and is skipped with no error recorded.
                       if (type == typeof(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Favorite))
                       {
                           res = UpdateFavorite(profileItemOperation);
                       }
                       else if(type == typeof(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Profile))
                       {
                           res = UpdateProfile(profileItemOperation);
                       }
                       else if(type == typeof(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ProfileExtension))
                       {
                           res = UpdateProfileExtension(profileItemOperation);
                       }
                       // Only failing sub-results are merged. The code of the last failing
                       // operation wins, and the messages of all failures accumulate.
                       if(res != null && res.ErrorCode != 0)
                       {
                           result.ErrorCode = res.ErrorCode;

                           if (res.ResultSet != null)
                           {
                               result.ResultSet.AddRange(res.ResultSet);
                           }
                       }
                   }
                   else
                   {
                       // A null item flags Parameter_Null, but the remaining operations are still
                       // processed.
                       logger.Error("UpdateProfiles, The profile item is null");
                       result.ErrorCode = (int)ErrorCode.Parameter_Null;
                       result.ResultSet.Add(new ResultData("UpdateProfiles", ElementType.ElementType_None, "The profile item is null", (int)ErrorCode.Parameter_Null));
                   }

               });
            }
            else
            {
                // This branch is reached when either the request itself or its
                // ProfileItemOperations list is null.
                logger.Error("UpdateProfiles, The request is null");
                result.ErrorCode = (int)ErrorCode.Parameter_Null;
                result.ResultSet.Add(new ResultData("UpdateProfiles", ElementType.ElementType_None, "The request is null", (int)ErrorCode.Parameter_Null));
            }
            return result;
        }

        /// <summary>
        /// Update profileExtension
        /// </summary>
        /// <param name="profileItemOperation">The item with contains the operation (only UPDATE allowed)</param>
        /// <returns>The result</returns>
        private Result UpdateProfileExtension(ProfileItemOperation profileItemOperation)
        {
            // The result stays successful when the operation is null or the item is not a
            // ProfileExtension. UpdateProfiles has already matched the type before calling here.
            Result result = new Result(0, new List<ResultData>());
            if (profileItemOperation != null)
            {
                ProfileExtension prof = profileItemOperation.Item as ProfileExtension;
                if (prof != null)
                {
                    // Only ElementUpdated is accepted; added and removed operations are rejected
                    // with Parameter_Value_Invalid.
                    if (profileItemOperation.Operation == ChangeActionEvent.ElementUpdated)
                    {
                        try
                        {
                            // Copies the contract fields into a ProfileExtensionBO. The second
                            // argument, true, is passed to SetProfileExtension as given.
                            DALAccessor.Instance.DataLayer.SetProfileExtension(new ProfileExtensionBO(prof.Id, prof.ProfileId, prof.Type, prof.Configuration, prof.Version), true);
                        }
                        catch (Exception e)
                        {
                            logger.Error("UpdateProfileExtension, An error occured while trying to update a profile item into DB", e);
                            result.ErrorCode = (int)ErrorCode.DataBaseAccessError;
                            result.ResultSet.Add(new ResultData("UpdateProfiles", ElementType.ElementType_None, string.Format("UpdateProfileExtension, An error occured while trying to {0} profile extension item into DB: {1}", profileItemOperation.Operation, e.Message), (int)ErrorCode.DataBaseAccessError));
                        }
                    }
                    else
                    {
                        logger.Error("UpdateProfileExtension, Invalid operation: add / remove are not allowed on a profile extension");
                        result.ErrorCode = (int)ErrorCode.Parameter_Value_Invalid;
                        result.ResultSet.Add(new ResultData("UpdateProfiles", ElementType.ElementType_None, "UpdateProfileExtension Invalid operation: add / remove are not allowed on a profile extension", (int)ErrorCode.Parameter_Value_Invalid));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Update ProfileConfiguration
        /// </summary>
        /// <param name="profileItemOperation">The item with contains the operation (only UPDATE allowed)</param>
        /// <returns>The result</returns>
        private Result UpdateProfile(ProfileItemOperation profileItemOperation)
        {
            // Follows the same pattern as UpdateProfileExtension: success when the item is null or
            // not a Profile, and only ElementUpdated accepted.
            Result result = new Result(0, new List<ResultData>());
            if (profileItemOperation != null)
            {
                Profile prof = profileItemOperation.Item as Profile;
                if (prof != null)
                {
                    if (profileItemOperation.Operation == ChangeActionEvent.ElementUpdated)
                    {
                        try
                        {
                            // The cameras dashboard is written first, and only when the byte array
                            // is non-empty; a null or empty array leaves the stored dashboard
                            // untouched. The dashboard write and SetProfile are two separate data
                            // layer calls.
                            if(prof.CamerasDashboard != null && prof.CamerasDashboard.Length > 0)
                            {
                                MemoryStream ms = new MemoryStream(prof.CamerasDashboard);
                                DALAccessor.Instance.DataLayer.SetProfileCamerasDashboard(prof.Id, ms);
                            }
                            // Arguments are given in the ProfileBOV9 constructor's positional
                            // order, ending with null. Adding or moving a profile field must keep
                            // this order matching the constructor signature.
                            ProfileBOV9 profile = new ProfileBOV9(prof.Id, prof.Name, prof.Description, prof.Password, prof.ProtectClient, prof.ProtectClientExit, prof.ProtectSettings, prof.ProtectDefaultGroup, prof.OrderModeV2, prof.DefaultGroupID, prof.FavoriteID, prof.TemperatureID, prof.WeatherStationID, prof.Confirmations, prof.DisplayFavoritesButtonsMode, prof.DisplayOverviewMenuItem, prof.DisplayGroupsMenuItem, prof.DisplaySequencesMenuItem, prof.DisplayCamerasMenuItem, prof.DisplaySettingsMenuItem, prof.DisplaySecurityMenuItem, prof.DisplayEnergyMenuItem, prof.Language, prof.BackgroundID, prof.IsDefaultProfile, prof.AllowSequenceEdition, prof.AmPmMode, prof.Theme, prof.Version, null);
                            DALAccessor.Instance.DataLayer.SetProfile(profile);
                        }
                        catch (Exception e)
                        {
                            logger.Error("UpdateProfile, An error occured while trying to upate a profile item into DB", e);
                            result.ErrorCode = (int)ErrorCode.DataBaseAccessError;
                            result.ResultSet.Add(new ResultData("UpdateProfiles", ElementType.ElementType_None, string.Format("UpdateProfileExtension, An error occured while trying to {0} profile extension item into DB: {1}", profileItemOperation.Operation, e.Message), (int)ErrorCode.DataBaseAccessError));
                        }
                    }
                    else
                    {
                        logger.Error("UpdateProfile, Invalid operation: add / remove are not allowed on a profile extension");
                        result.ErrorCode = (int)ErrorCode.Parameter_Value_Invalid;
                        result.ResultSet.Add(new ResultData("UpdateProfiles", ElementType.ElementType_None, "UpdateProfileExtension Invalid operation: add / remove are not allowed on a profile extension", (int)ErrorCode.Parameter_Value_Invalid));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Update favorite
        /// </summary>
        /// <param name="profileItemOperation">favorite item (favorite items operations)</param>
        /// <returns>The result</returns>
        private Result UpdateFavorite(ProfileItemOperation profileItemOperation)
        {
            // Also returns success for a null operation or a non-Favorite item.
            Result result = new Result(0, new List<ResultData>());
            if (profileItemOperation != null)
            {
                Favorite prof = profileItemOperation.Item as Favorite;

                if (prof != null)
                {
                    try
                    {
                        // Favorites accept only item-level changes: ElementAdded adds the given
                        // items to the favorite with that Id, and ElementRemoved removes them.
                        // ElementUpdated and any other value are rejected.
                        switch (profileItemOperation.Operation)
                        {
                            case ChangeActionEvent.ElementAdded:
                                DALAccessor.Instance.DataLayer.AddItemsToFavorite(prof.Id, prof.FavoriteItems);
                                break;
                            case ChangeActionEvent.ElementRemoved:
                                DALAccessor.Instance.DataLayer.RemoveItemsFromFavorite(prof.Id, prof.FavoriteItems);
                                break;
                            default:
                                logger.Error("UpdateFavorite, Invalid operation: update is not allowed on a favorite");
                                result.ErrorCode = (int)ErrorCode.Parameter_Value_Invalid;
                                result.ResultSet.Add(new ResultData("UpdateProfiles", ElementType.ElementType_None, "Invalid operation: update is not allowed on a favorite", (int)ErrorCode.Parameter_Value_Invalid));
                                break;
                        }
                    }
                    catch (Exception e)
                    {
                        // A data layer exception from either add or remove lands here. The message
                        // names the attempted operation.
                        logger.Error("UpdateFavorite, An error occured while trying to add favorite items into DB", e);
                        result.ErrorCode = (int)ErrorCode.DataBaseAccessError;
                        result.ResultSet.Add(new ResultData("UpdateProfiles", ElementType.ElementType_None, string.Format("UpdateFavorite, An error occured while trying to {0} favorite items into DB: {1}", profileItemOperation.Operation, e.Message), (int)ErrorCode.DataBaseAccessError));
                    }
                }
            }
            return result;
        }
        #endregion
        #region IHomeServerDevice Members
        /// <summary>Get all shortcuts<br />
        /// </summary>
        /// <returns>
        /// List of shortcuts</returns>
        public List<ShortcutData> GetAllShortcuts()
        {
            // Loads every shortcut, then resolves the group each one targets. This call is outside
            // the try, so its exceptions reach the caller.
            List<ShortcutBO> colShortcutBO = DALAccessor.Instance.DataLayer.GetShortcuts();
            List<ShortcutData> colShortcutData = new List<ShortcutData>();
            try
            {
                foreach (ShortcutBO ShortcutBO in colShortcutBO)
                {
                    ShortcutData ShortcutData = new ShortcutData();
                    // GroupShortcutID is the group a shortcut points to, while GroupID becomes the
                    // shortcut's ParentID below.
                    GroupBO groupBO = DALAccessor.Instance.DataLayer.GetGroupByID(ShortcutBO.GroupShortcutID);
                    // A shortcut whose target group no longer exists is deleted from the database
                    // during this read and left out of the returned list.
                    if (groupBO == null)
                        DALAccessor.Instance.DataLayer.RemoveShortcut(ShortcutBO.ID);
                    else
                    {
                        // Name, description and icon come from the target group; the ids come from
                        // the shortcut record.
                        ShortcutData.Description = groupBO.Description;
                        ShortcutData.IconID = groupBO.Icon;
                        ShortcutData.ID = ShortcutBO.ID;
                        ShortcutData.Name = groupBO.Name;
                        ShortcutData.ParentID = ShortcutBO.GroupID;
                        ShortcutData.GroupShortcutID = ShortcutBO.GroupShortcutID;
                        colShortcutData.Add(ShortcutData);
                    }
                }
            }
            catch (Exception exc)
            {
                // An exception stops the loop and is not rethrown. Shortcuts converted before it
                // are still returned, and the rest are dropped.
                loggerMonitoring.Error("GetAllShortcuts error", exc);
            }
            return colShortcutData;
        }

        /// <summary>
        /// Get House Status Instance By ID
        /// </summary>
        /// <param name="HouseStatusInstanceID">House Status Instance ID</param>
        /// <returns>BO</returns>
        public HouseStatusInstanceBO GetHouseStatusInstanceByID(int HouseStatusInstanceID)
        {
            // Passes the id straight to the data layer and returns its object unchanged.
            return DALAccessor.Instance.DataLayer.GetHouseStatusInstanceByID(HouseStatusInstanceID);
        }
        #endregion
        #region Notify Property Changed

         /// <summary>
         /// Handles favorite changes from the data layer. It converts the BO into a Favorite
         /// contract and forwards it with the same change action; a null source is ignored.
         /// </summary>
         private void DataLayer_FavoriteChanged(ChangeActionEvent sourceEvent, FavoriteBO source)
         {
             if (source != null)
             {
                 Favorite fav = new Favorite(source.ID, source.Name, source.FavoriteItems);
                 this.FireProfileItemEvent(sourceEvent, fav);
             }
         }

         private void FireProfileItemEvent(ChangeActionEvent sourceEvent, ProfileItem source)
         {
             // Raises the event only when the item is non-null and at least one handler is
             // subscribed.
             if (source != null && this.ProfileItemChange != null)
             {
                 this.ProfileItemChange(sourceEvent, source);
             }
         }

        #endregion
        #region Camera Methode
        /// <summary>
        /// Get Camera Preset Preview
        /// </summary>
        /// <param name="presetID">Preset ID</param>
        /// <returns>Byte array of picture</returns>
        public byte[] GetCameraPresetPreview(int presetID)
        {
            // Returns the stored preview image bytes, or null when no preset has that id.
            CameraPresetBO cameraPresetBO = DALAccessor.Instance.DataLayer.GetCameraPresetByID(presetID);

            if (cameraPresetBO != null)
            {
                return cameraPresetBO.PreviewImage;
            }
            return null;
        }            

        /// <summary>
        /// Get Camera Presets
        /// </summary>
        /// <param name="cameraUrn">Camera URN</param>
        /// <returns>List of BO Preset</returns>
        public List<CameraPresetBO> GetCameraPresets(string cameraUrn)
        {
            // Resolves the URN to a camera id; an id of 0 or below counts as an unknown camera. In
            // that case an empty list is returned, never null.
            int cameraID = DALAccessor.Instance.DataLayer.GetCameraIdByUrn(cameraUrn);
            List<CameraPresetBO> listCameraPreset = new List<CameraPresetBO>();
            if (cameraID > 0)
            {
                listCameraPreset = DALAccessor.Instance.DataLayer.GetCameraPresets(cameraID);
            }
            return listCameraPreset;
        }            
        #endregion Camera Methode
        #region Additional Methods

        public ContactInfoBO AddContactInfo(string icon, string firstName, string lastName, string alias, string eMail, string cellPhone, string officeCellPhone, string im, string url, string address)
        {
            // The new instance is only a default; it is replaced by the object the data layer
            // returns. On failure the error is logged with a timestamp on the notification logger
            // and rethrown, so callers see the exception.
            ContactInfoBO contactInfoBO = new ContactInfoBO();
            try
            {
                contactInfoBO = DALAccessor.Instance.DataLayer.AddContactInfo(icon, firstName, lastName, alias, eMail, cellPhone, officeCellPhone, im, url, address);                
            }
            catch (Exception exc)
            {
                loggerNotification.Error(DateTime.Now + " NotificationData Manager " + exc.Message);
                throw (exc);
            }
            return contactInfoBO;
        }

        public ContactInfoBO GetContactInfo(int id)
        {
            // Returns whatever the data layer returns for this id. Errors are logged and rethrown,
            // as in AddContactInfo.
            ContactInfoBO contactInfoBO = new ContactInfoBO();
            try
            {
                contactInfoBO = DALAccessor.Instance.DataLayer.GetContactInfoByID(id);
            }
            catch (Exception exc)
            {
                loggerNotification.Error(DateTime.Now + " NotificationData Manager " + exc.Message);
                throw (exc);
            }
            return contactInfoBO;
        }

        public List<ContactInfoBO> GetContactInfos()
        {
            // The empty list is replaced by the data layer's list. It is returned as is only if
            // that assignment never happens, because an exception is rethrown.
            List<ContactInfoBO> colContactInfoBO = new List<ContactInfoBO>();
            try
            {
                colContactInfoBO = DALAccessor.Instance.DataLayer.GetContactInfoList(); ;
                
            }
            catch (Exception exc)
            {
                loggerNotification.Error(DateTime.Now + " NotificationData Manager " + exc.Message);
                throw (exc);
            }
            return colContactInfoBO;
        }

        public XmlDocument GetMailConfiguration()
        {
            XmlDocument xmlMailConfiguration = null;
            try
            {
                // Reads the notifier stored under the type "MAIL" and returns its Configuration
                // XML. Any exception is logged as a mail configuration problem and rethrown.
                NotifierBO NotifierBO = DALAccessor.Instance.DataLayer.GetNotifierByType("MAIL");
                xmlMailConfiguration = NotifierBO.Configuration;
            }
            catch (Exception exc)
            {
                loggerNotification.Error(DateTime.Now + " Mail Not Configurated " + exc.Message);
                throw (exc);
            }
            return xmlMailConfiguration;
        }

        public void RemoveContactInfo(int id)
        {
            try
            {
                // Deletion goes straight to the data layer; failures are logged on the
                // notification logger and rethrown.
                DALAccessor.Instance.DataLayer.RemoveContactInfo(id);
            }
            catch (Exception exc)
            {
                loggerNotification.Error(DateTime.Now + " NotificationData Manager " + exc.Message);
                throw (exc);
            }
        }

        /// <summary>
        /// Removes every listed contact in one data layer call. The returned number comes directly
        /// from that call; errors are logged and rethrown.
        /// </summary>
        public int RemoveContacts(List<int> contactsId)
        {
            int result = 0;

            try
            {
                result = DALAccessor.Instance.DataLayer.RemoveContacts(contactsId);
            }
            catch (Exception exc)
            {
                loggerNotification.Error(DateTime.Now + " NotificationData Manager " + exc.Message);
                throw (exc);
            }
            return result;
        }
                
        #endregion
    }
}
