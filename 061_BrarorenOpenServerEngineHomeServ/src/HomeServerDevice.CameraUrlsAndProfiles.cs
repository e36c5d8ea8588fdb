/*
 * Resolves camera template entries and tidies stream URLs, reports KNX field bus state, raises
 * monitoring events, and serves groups, profiles and profile items from the data layer. Camera
 * lookups start from a camera model's default template ID, go into the static template
 * dictionaries on XmlDeviceSerializer, and then search that template's list by item ID. URL
 * helpers fill {ADDRESS}-style placeholders and then strip the separators that empty values leave
 * behind. Profile requests enter through GetProfileItems, which sends each request item to a
 * handler by its type and merges the partial results into one response. Data-layer reads go
 * through the DALAccessor singleton, and many methods log failures and return a fallback instead
 * of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.ExceptionManagement.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.EngineInterface;
using log4net;

namespace Braroren.Open.Server.Engine.HomeServer
{
    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice, IHomeServer, IConfigurationService, IMonitoringService, ISchedulingService, IExtendedHistoryService, IHistoryService, IBasicDevice, IMetaDataService, IDisposable, IResourceConfigurationService, IProfileConfigurationService, IDeviceService, ISecurityDeviceService, INotifyAutomationPropertyChanged, INotifyServerPropertiesChanged, IEngine, IHomeServerConfiguration, IContainerConfigurationService, IDatabaseConfigurationService, IHouseConfigurationService, IKnxDevicesConfigurationService, INotificationConfigurationService, ISequenceConfigurationService, ISettingsConfigurationServiceV2, ISettingsConfigurationService, IVideoCamerasConfigurationService, IX10DevicesConfigurationService, IEasyDataConfigurationService, ISystemConfigurationService, ISystemConfigurationServiceV3, IExtendedSystemConfigurationService, IMeasuringConfigurationService, IETSInstallationService
    {
        #region IMonitoring
        /// <summary>
        /// Resolves a resolution and then a framerate through two template levels. The model's
        /// DefaultResolution.TemplateID picks a resolution template, and resolutionID picks an
        /// entry in its list. That entry's DefaultFramerate.TemplateID then picks the framerate
        /// template, in which framerateID is searched. The ref arguments are written only when
        /// their level is reached, so the caller's values survive an earlier miss. If the template
        /// exists but has no entry with resolutionID, resolution becomes null and framerate is left
        /// untouched.
        /// </summary>
        private void GetResolutionFramerate(string resolutionID, string framerateID, CameraModel model, ref CameraResolution resolution, ref CameraFramerate framerate)
        {
            if (model != null &&
                model.DefaultResolution != null &&
                !string.IsNullOrEmpty(model.DefaultResolution.TemplateID) &&
                XmlDeviceSerializer.CameraResolutionFPSTemplates != null &&
                XmlDeviceSerializer.CameraResolutionFPSTemplates.ContainsKey(model.DefaultResolution.TemplateID)
                )
            {
                CameraResolutionTemplate resolutionTemplate = XmlDeviceSerializer.CameraResolutionFPSTemplates[model.DefaultResolution.TemplateID];
                if (resolutionTemplate != null && resolutionTemplate.ResolutionList != null)
                {
                    resolution = resolutionTemplate.ResolutionList.Find(resolutionTest => resolutionTest.ID == resolutionID);

                    // The framerate lookup depends on the resolution just found, because the
                    // framerate template ID comes from that resolution and not from the model.
                    if (resolution != null && resolution.DefaultFramerate != null &&
                        !string.IsNullOrEmpty(resolution.DefaultFramerate.TemplateID) &&
                        XmlDeviceSerializer.CameraFramerateTemplates.ContainsKey(resolution.DefaultFramerate.TemplateID))
                    {
                        CameraFramerateTemplate framerateTemplate = XmlDeviceSerializer.CameraFramerateTemplates[resolution.DefaultFramerate.TemplateID];

                        if (framerateTemplate != null && framerateTemplate.FramerateList != null)
                        {
                            framerate = framerateTemplate.FramerateList.Find(framerateTest => framerateTest.ID == framerateID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as the resolution lookup, with one level: the model's
        /// DefaultChannel.TemplateID selects a channel template and channelID selects the entry.
        /// Returns null when the model, its default channel, the template dictionary, the template
        /// or a matching entry is missing.
        /// </summary>
        private CameraChannel GetChannel(string channelID, CameraModel model)
        {
            CameraChannel channel = null;

            if (model != null &&
                model.DefaultChannel != null &&
                !string.IsNullOrEmpty(model.DefaultChannel.TemplateID) &&
                XmlDeviceSerializer.CameraChannelTemplates != null &&
                XmlDeviceSerializer.CameraChannelTemplates.ContainsKey(model.DefaultChannel.TemplateID)
                )
            {
                CameraChannelTemplate channelTemplate = XmlDeviceSerializer.CameraChannelTemplates[model.DefaultChannel.TemplateID];
                if (channelTemplate != null && channelTemplate.ChannelList != null)
                {
                    channel = channelTemplate.ChannelList.Find(channelTest => channelTest.ID == channelID);
                }
            }

            return channel;
        }

        /// <summary>
        /// Fills the seven placeholders in place. StringBuilder.Replace changes the builder and
        /// returns that same builder, so the caller's builder holds the result too. A null or empty
        /// replacement removes its placeholder, which is what leaves runs of '&amp;' for CleanUrl
        /// to remove. Tokens are case-sensitive, and placeholders absent from the template are
        /// ignored.
        /// </summary>
        private StringBuilder ReplaceUrlValueParam(string ip, int port, StringBuilder streamUrl, string resolutionUrlParam, string compressionUrlParam, string rotationUrlParam, string framerateUrlParam, string channelUrlParam)
        {
            streamUrl = streamUrl.Replace("{ADDRESS}", ip);
            streamUrl = streamUrl.Replace("{PORT}", port.ToString());
            streamUrl = streamUrl.Replace("{RESOLUTION}", resolutionUrlParam);
            streamUrl = streamUrl.Replace("{COMPRESSION}", compressionUrlParam);
            streamUrl = streamUrl.Replace("{ROTATION}", rotationUrlParam);
            streamUrl = streamUrl.Replace("{FRAMERATE}", framerateUrlParam);
            streamUrl = streamUrl.Replace("{CHANNEL}", channelUrlParam);
            return streamUrl;
        }

        /// <summary>
        /// After changing the {} params in the string a lot a of & or &&&&&&&& may left since those params were empty
        /// This will remove any duplicates from string
        /// </summary>
        private string CleanUrlFromEmptyEntries(string captureUrl, string separator)
        {
            // Split takes the separator as a char array, so each character of separator is a split
            // point; with "&" there is one. Example: "cam?a=1&&&b=2&" splits into ["cam?a=1", "",
            // "", "b=2", ""] and is rebuilt as "cam?a=1&b=2".
            string[] brokenParams = captureUrl.Split(separator.ToCharArray());
            StringBuilder cleanCaptureParam = new StringBuilder();
            // The first segment is kept even when empty, so a leading separator survives ("&a"
            // stays "&a"); only later empty segments are dropped.
            cleanCaptureParam.Append(brokenParams[0]);
            for (int i = 1; i < brokenParams.Length; i++)
            {
                if (!string.IsNullOrEmpty(brokenParams[i]))
                {
                    // The separator is written back as the whole string passed in, not as the
                    // single character that split it.
                    cleanCaptureParam.Append(separator);
                    cleanCaptureParam.Append(brokenParams[i]);
                }
            }
            return cleanCaptureParam.ToString();
        }

        private string CleanUrl(string captureUrl)
        {
            // Null or empty URLs are returned unchanged.
            if (!string.IsNullOrEmpty(captureUrl))                                             //a little cleanup
            {
                captureUrl = CleanUrlFromEmptyEntries(captureUrl, "&");         //get out duplicate "&" (if any)
                // Trimming runs after deduplication. Example: "cam/video?&&" first becomes
                // "cam/video?" and then "cam/video". TrimEnd removes any mix of trailing '&' and
                // '?' characters.
                captureUrl = captureUrl.TrimEnd(new char[] { '&', '?' });       //remove & and ? from the end of url
            }

            return captureUrl;
        }
        #endregion

        #region IEngine
        /// <summary>
        /// Reads the version of the KNX entry in the core's "DeviceEngine" component. Any exception
        /// along the way, including a failed cast, is logged, and the method then returns an empty
        /// string.
        /// </summary>
        public string GetFieldBusVersion()
        {
            if (loggerMonitoring.IsDebugEnabled)
            {
                loggerMonitoring.Debug("IMonitoring GetFieldBusVersion");
            }

            string result = string.Empty;
            try
            {
                result = ((IDeviceEngine)m_Core["DeviceEngine"])[FieldBusType.KNX].Version;
            }
            catch (Exception ex)
            {
                loggerMonitoring.Error("HomeServerMonitoring GetFieldBusVersion", ex);
            }
            return result;
        }

        public FieldBusConnectionData GetFieldBusConnectionState()
        {
            if (loggerMonitoring.IsDebugEnabled)
            {
                loggerMonitoring.Debug("IMonitoring GetFieldBusConnectionState");
            }

            // Unlike GetFieldBusVersion, this method has no catch, so an exception from the device
            // engine reaches the caller. Description is always the same fixed text; only Status
            // carries the controller state.
            return new FieldBusConnectionData { Description = "description", Status = ((IDeviceEngine)m_Core["DeviceEngine"])[FieldBusType.KNX].GetControllerState() };

        }

        public void SendExtendedNotificationResponse(Guid notificationId, NotificationButton responseButton)
        {
            // Passes a client's answer to an extended notification straight to the event raise
            // below; nothing is stored.
            FireExtendedNotificationResponseEvent(notificationId, responseButton);
        }

        #endregion

        #region IMonitoringService
        public void FireExtendedNotificationResponseEvent(Guid notificationId, NotificationButton response)
        {
            // Invokes the subscribed delegate only when one is attached; with no subscriber the
            // response is dropped without any log.
            if (m_ExtendedNotificationResponse != null)
            {
                m_ExtendedNotificationResponse(notificationId, response);
            }
        }

        public void FireFieldBusConnectionStateChange(FieldBusConnectionState fbc)
        {
            if (loggerMonitoring.IsDebugEnabled)
            {
                loggerMonitoring.Debug("IMonitoring FireFieldBusConnectionStateChange");
            }
            // The FieldBusConnectionData wrapper is built only when a handler exists. It carries
            // fbc as Status and the same fixed description that GetFieldBusConnectionState uses.
            if (m_FieldBusConnectionStateChange != null)
            {
                FieldBusConnectionData result = new FieldBusConnectionData();
                result.Description = "description";
                result.Status = fbc;
                m_FieldBusConnectionStateChange(result);
            }
        }

        public void FireServiceClosingEvent()
        {
            if (loggerMonitoring.IsDebugEnabled)
            {
                loggerMonitoring.Debug("IMonitoring FireServiceClosingEvent");
            }
            // The event is raised without arguments, and nothing happens when no handler is
            // attached.
            if (m_ServiceClosing != null)
            {
                m_ServiceClosing();
            }

        }

        #endregion

        #region IMetaDataService
        /// <summary>
        /// this method return all groups from dataBase
        /// </summary>
        /// <returns></returns>
        public List<GroupData> GetAllGroups()
        {
            // The data-layer call sits before the try, so its exceptions reach the caller and only
            // the wrapping loop is guarded. Each GroupBO is wrapped one-to-one in a GroupData, so
            // the order and count follow the data layer.
            List<GroupBO> groups = DALAccessor.Instance.DataLayer.GetGroups();
            List<GroupData>   groupsData = new List<GroupData>();
            try
            {
                GroupData data;
                foreach (GroupBO group in groups)
                {
                    data = new GroupData();
                    data.Group = group;
                    groupsData.Add(data);
                }
            }
            catch (Exception exception)
            {
                loggerMonitoring.Error("GetAllGroups error", exception);
            }
            return groupsData;
        }

        public List<ProfileData> GetAllProfiles()
        {
            // Selects all non-backup profiles with every extension type. As with GetAllGroups,
            // this call is outside the try, so its exceptions propagate.
            var profiles = DALAccessor.Instance.DataLayer.GetProfiles(ProfileSelectionMode.NotABackup, new List<int>(), ProfileExtensionTypes.All, true, true);
            var profileData = new List<ProfileData>();
            try
            {
                foreach (var profile in profiles)
                {
                    var data = new ProfileData { Profile = profile };
                    profileData.Add(data);
                }
            }
            catch (Exception exception)
            {
                loggerMonitoring.Error("GetAllProfiles error", exception);
            }
            return profileData;
        }

        public Dictionary<int, string> GetProfilesList()
        {
            // Starts as an empty dictionary, so a failed read returns an empty dictionary rather
            // than null.
            var result = new Dictionary<int, string>();
            try
            {
                result = DALAccessor.Instance.DataLayer.GetProfilesList();
            }
            catch (Exception exception)
            {
                loggerMonitoring.Error("GetProfilesList error", exception);
            }
            return result;
        }

        public System.IO.Stream GetProfileSortingOrder(int id)
        {
            // Null is returned when the read fails, so callers must handle a null stream.
            System.IO.Stream result = null;
            try
            {
                result = DALAccessor.Instance.DataLayer.GetProfileSortingOrder(id);
            }
            catch (Exception exception)
            {
                loggerMonitoring.Error("GetProfileSortingOrder error", exception);
            }
            return result;
        }

        public System.IO.Stream GetProfileCamerasDashboard(int id)
        {
            // As with the sorting order, a failed read is logged and yields null.
            System.IO.Stream result = null;
            try
            {
                result = DALAccessor.Instance.DataLayer.GetProfileCamerasDashboard(id);
            }
            catch (Exception exception)
            {
                loggerMonitoring.Error("GetProfileCamerasDashboard error", exception);
            }
            return result;
        }

        public ProfileBOV9 GetDefaultProfile()
        {
            // A failure returns this freshly built, empty ProfileBOV9. A successful read with no
            // default profile returns null from FirstOrDefault, so callers can get either value.
            // If several profiles match Default, the first one returned is used.
            ProfileBOV9 result = new ProfileBOV9();
            try
            {
                result = DALAccessor.Instance.DataLayer.GetProfiles(ProfileSelectionMode.Default, new List<int>(), ProfileExtensionTypes.All, true, true).FirstOrDefault();
            }
            catch (Exception exception)
            {
                loggerMonitoring.Error("GetDefaultProfile error", exception);
            }
            return result;
        }

        /// <summary>
        /// Returns the data of a series of profile items (favorites, profiles or extensions) based on criterias such as Id, extensionType 
        /// </summary>
        /// <param name="profileItemsRequest">ProfileItemsRequest</param>
        /// <returns>Result set</returns>
        public GetProfileItemsResult GetProfileItems(GetProfileItemsRequest profileItemsRequest)
        {
            var result = new GetProfileItemsResult();
            // The response starts as S_OK with an empty result set. Sub-results only ever
            // overwrite the code with a non-S_OK value and append their entries.
            result.RequestResult = new Result((int)ErrorManager.ErrorCodes.S_OK, new List<ResultData>());

            if (profileItemsRequest != null && profileItemsRequest.GetProfileItems != null && profileItemsRequest.GetProfileItems.Count > 0)
            {
                // Items are handled in request order. Each code other than S_OK overwrites the
                // combined code, so with several failures the last one wins, and later successes
                // do not reset it. Example: a Profile item failing with DBError followed by an
                // Extension item failing with S_FALSE ends as S_FALSE, with both ResultData
                // entries kept. An item whose Type is not Favorite, Profile or Extension yields no
                // items and no error.
                profileItemsRequest.GetProfileItems.ForEach(profileRequest =>
                {
                    GetProfileItemsResult profileResult = null;
                    switch (profileRequest.Type)
                    {
                        case ProfileItemType.Favorite:
                            profileResult = GetFavorites(profileRequest);
                            break;
                        case ProfileItemType.Profile:
                            profileResult = GetProfiles(profileRequest);
                            break;
                        case ProfileItemType.Extension:
                            profileResult = GetProfileExtensions(profileRequest);
                            break;
                        default:
                            break;
                    }

                    if (profileResult != null)
                    {
                        if (profileResult.ProfileItems != null)
                        {
                            // Profile items from all sub-requests are concatenated in request
                            // order, with no removal of duplicates.
                            result.ProfileItems.AddRange(profileResult.ProfileItems);
                        }

                        if (profileResult.RequestResult != null)
                        {
                            if (profileResult.RequestResult.ErrorCode != (int)ErrorManager.ErrorCodes.S_OK)
                            {
                                result.RequestResult.ErrorCode = profileResult.RequestResult.ErrorCode;
                            }

                            if (profileResult.RequestResult.ResultSet != null)
                            {
                                result.RequestResult.ResultSet.AddRange(profileResult.RequestResult.ResultSet);
                            }
                        }
                    }
                });
            }
            else
            {
                // A null request, a null item list and an empty item list are all treated alike
                // and reported as E_INVALIDARG.
                logger.Error("GetProfileItems, The request is null");
                result.RequestResult.ErrorCode = (int)ErrorManager.ErrorCodes.E_INVALIDARG;
                result.RequestResult.ResultSet.Add(new ResultData("GetProfileItems", ElementType.General, "The request is null", (int)ErrorManager.ErrorCodes.E_INVALIDARG));
            }

            return result;
        }
        #endregion

        #region private
        /// <summary>
        /// Gets the extensions present on the profiles, it can work with on or more profileIds or can get the extensions present in all profiles based on the request criterias
        /// </summary>
        /// <param name="profileItem">Profile item with the get profile extension item criteria</param>
        /// <returns>Profile items with extensions or result failure</returns>
        private GetProfileItemsResult GetProfileExtensions(GetProfileItem profileItem)
        {
            // With no criteria, every extension of every profile is returned. Otherwise at least
            // one Id criterion is needed, an optional ExtensionType criterion narrows the type,
            // and any other keys are ignored. Failures are reported through RequestResult rather
            // than thrown.
            var result = new GetProfileItemsResult();
            result.RequestResult = new Result((int)ErrorManager.ErrorCodes.S_OK, new List<ResultData>());
            List<ProfileExtensionBO> profileExtension = null;

            if (profileItem.Criterias == null || profileItem.Criterias.Count == 0)
            {
                try
                {
                    profileExtension = DALAccessor.Instance.DataLayer.GetProfileExtensions();
                }
                catch (Exception ex)
                {
                    logger.Error("GetProfileExtensions: Error while trying to get all profiles");
                    result.RequestResult.ErrorCode = (int)UserErrorCode.DBError;
                    result.RequestResult.ResultSet.Add(new ResultData("GetProfileItems", ElementType.General, string.Format("Error while trying to get all profile extensions, message : {0}", ex.Message), (int)UserErrorCode.DBError));
                }
            }
            else
            {
                // Set to an empty list first, so a failed Id lookup below still yields an empty
                // ProfileItems list. In the no-criteria branch, a failure leaves the list null and
                // ProfileItems unset.
                profileExtension = new List<ProfileExtensionBO>();
                var idCriterias = profileItem.Criterias.FindAll(crit => crit.Key == KnownProfileItemKeys.Id);
                if (idCriterias != null && idCriterias.Count > 0)
                {
                    string extensionTypes = null;
                    var extensionType = ProfileExtensionTypes.All;
                    // Only the first ExtensionType criterion is used.
                    var extensionTypeCriteria = profileItem.Criterias.Find(criteria => criteria.Key == KnownProfileItemKeys.ExtensionType);
                    if (extensionTypeCriteria != null)
                    {
                        try
                        {
                            // Parsing ignores case. On failure, extensionType stays All, S_FALSE
                            // is recorded, and the lookup still runs.
                            extensionType = (ProfileExtensionTypes)Enum.Parse(typeof(ProfileExtensionTypes), extensionTypeCriteria.Value, true);
                        }
                        catch (Exception ex)
                        {
                            logger.Error("Error while trying to parse the extension types");
                            result.RequestResult.ErrorCode = (int)ErrorManager.ErrorCodes.S_FALSE;
                            result.RequestResult.ResultSet.Add(new ResultData("GetProfileExtensions", ElementType.General, string.Format("Error while trying to parse the extension types {0}, message : {1}", extensionTypes, ex.Message), (int)ErrorManager.ErrorCodes.S_FALSE));
                        }
                    }

                    try
                    {
                        //convert the criteria values to profile ids
                        var profileIds = idCriterias.ConvertAll(id => int.Parse(id.Value));

                        // All Id criteria go to the data layer in one call. Example: criteria Id=3
                        // and Id=7 give profileIds [3, 7]. A non-integer value makes int.Parse
                        // throw before the call, and that is reported as DBError, the same as a
                        // database failure.
                        profileExtension = DALAccessor.Instance.DataLayer.GetProfileExtensions(profileIds, extensionType);
                    }
                    catch (Exception ex)
                    {
                        logger.Error("GetProfileExtensions: Error while trying to get all profiles");
                        result.RequestResult.ErrorCode = (int)UserErrorCode.DBError;
                        result.RequestResult.ResultSet.Add(new ResultData("GetProfileItems", ElementType.General, string.Format("Error while trying to get profile extensions by id, message : {0}", ex.Message), (int)UserErrorCode.DBError));
                    }
                }
                else
                {
                    // Criteria are present but none has the Id key. Nothing is fetched, S_FALSE is
                    // returned, and ProfileItems is an empty list.
                    logger.Error("Error while trying to get id criteria");
                    result.RequestResult.ErrorCode = (int)ErrorManager.ErrorCodes.S_FALSE;
                    result.RequestResult.ResultSet.Add(new ResultData("GetProfileExtensions", ElementType.General, string.Format("Error while trying to get id criteria"), (int)ErrorManager.ErrorCodes.S_FALSE));
                }
            }

            if (profileExtension != null)
            {
                // Each BO is mapped to a ProfileExtension and upcast, so the list matches the
                // ProfileItem element type of ProfileItems.
                result.ProfileItems = profileExtension.ConvertAll(ext => (ProfileItem)new ProfileExtension(ext.ID, ext.ProfileId, ext.Configuration, ext.Version, ext.ExtensionType));
            }

            return result;
        }


        /// <summary>
        /// Gets the profiles based on comma separated profile ids
        /// </summary>
        /// <param name="profileItem">Profile item containing the KnownProfileItemKeys.Id criteria</param>
        /// <returns>Profile items with profiles on success or result on failure</returns>
        private GetProfileItemsResult GetProfiles(GetProfileItem profileItem)
        {
            // With no criteria, every non-backup profile is returned. Otherwise each criterion
            // must be an Id and is looked up on its own. Profiles are fetched without extensions,
            // and the request's IncludeCustomSort is passed through.
            var result = new GetProfileItemsResult();
            result.RequestResult = new Result((int)ErrorManager.ErrorCodes.S_OK, new List<ResultData>());
            List<ProfileBOV9> profiles = null;

            if (profileItem.Criterias == null || profileItem.Criterias.Count == 0)
            {
                //get all profiles
                try
                {
                    profiles = DALAccessor.Instance.DataLayer.GetProfiles(ProfileSelectionMode.NotABackup, null, ProfileExtensionTypes.NONE, profileItem.IncludeCustomSort, true);
                }
                catch (Exception ex)
                {
                    logger.Error("GetFavorites: Error while trying to get all profiles");
                    result.RequestResult.ErrorCode = (int)UserErrorCode.DBError;
                    result.RequestResult.ResultSet.Add(new ResultData("GetProfileItems", ElementType.General, string.Format("Error while trying to get all profiles, message : {0}", ex.Message), (int)UserErrorCode.DBError));
                }
            }
            else
            {
                // Criteria are handled in order. Each Id lookup adds its results to profiles, so
                // the returned profiles come from every Id lookup that succeeded.
                profileItem.Criterias.ForEach(criteria =>
                    {
                        switch (criteria.Key)
                        {
                            case KnownProfileItemKeys.Id:
                                try
                                {
                                    // The Id is parsed before the list is created. An unparsable
                                    // first Id therefore leaves profiles null until a later Id
                                    // succeeds, and if none succeeds, ProfileItems stays unset.
                                    var id = int.Parse(criteria.Value);

                                    // Makes one data-layer call per Id, so a duplicate Id is
                                    // fetched twice and its profiles appear twice.
                                    var found = DALAccessor.Instance.DataLayer.GetProfiles(ProfileSelectionMode.FAProfileIdList, new List<int>() { id }, ProfileExtensionTypes.NONE, profileItem.IncludeCustomSort, true);
                                    if (profiles == null)
                                    {
                                        profiles = new List<ProfileBOV9>();
                                    }
                                    if (found != null)
                                    {
                                        profiles.AddRange(found);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    logger.Error("GetProfiles: Error while trying to get all profiles");
                                    result.RequestResult.ErrorCode = (int)UserErrorCode.DBError;
                                    result.RequestResult.ResultSet.Add(new ResultData("GetProfileItems", ElementType.General, string.Format("Error while trying to get all profiles, message : {0}", ex.Message), (int)UserErrorCode.DBError));
                                }
                                break;
                            default:
                                // Any key other than Id is flagged as InvalidCriterion, but the
                                // remaining criteria are still processed.
                                result.RequestResult.ErrorCode = (int)UserErrorCode.InvalidCriterion;
                                result.RequestResult.ResultSet.Add(new ResultData("GetProfiles invalid criterion", ElementType.General, string.Format("Criteria = {0} is invalid", criteria.Key), (int)UserErrorCode.InvalidCriterion));
                                break;
                        }
                    });
            }
            // profiles is null when the no-criteria read failed or when no Id lookup reached the
            // list creation. In that case ProfileItems is left as the result object was
            // constructed.
            if (profiles != null)
            {
                result.ProfileItems = profiles.ConvertAll(prof => (ProfileItem)new Profile(prof));
            }

            return result;
        }
        #endregion
    }
}
