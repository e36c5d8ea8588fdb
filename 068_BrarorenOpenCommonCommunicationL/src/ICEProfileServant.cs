/*
 * Serves profile reads, updates and actions over Ice RPC, and pushes profile changes back to
 * clients. Each incoming call is checked for a null argument, then for a session looked up through
 * the session servant by the Ice identity of the call. The wire contract is then converted into
 * the abstract device data contract, passed to the home server device, and the device result is
 * converted back. Failures come back as result containers carrying an error code, not as
 * exceptions. From construction until Clean, the servant also listens to the home server's
 * ProfileItemChanged event and forwards each change as a server event through the session servant.
 */
using Braroren.Open.Common.CommunicationLayer.Contracts.Enumerations;
using log4net;
using System;
using System.Collections.Generic;
using System.Text;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using ADC = Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Serialization.GenericSerialization;

using Ice;

namespace Braroren.Open.Common.CommunicationLayer.ICEHosts
{
    /// <summary>
    /// Ice servant for the profile interface; also implements IServant so the host can ask for its
    /// version, identity, proxy and cleanup.
    /// </summary>
    internal class ICEProfileServant : ProfileServantDisp_, IServant
    {
        #region Members

        /// <summary>
        /// Used only for Info messages when a call arrives without a valid session, each guarded by
        /// IsInfoEnabled.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.ICE.ProfileServant");

        /// <summary>
        /// Device that owns profile data; every read, update and action is delegated to it, and it
        /// raises the change event this servant forwards.
        /// </summary>
        private IHomeServerDevice m_HomeServer;
        /// <summary>
        /// Resolves sessions for incoming calls and broadcasts server events; the event path checks
        /// it for null, while the RPC methods use it directly.
        /// </summary>
        private ICESessionServant m_SessionServant;
        /// <summary>
        /// Converts between typed profile properties and the string values carried in the wire
        /// Profile's property dictionary, in both directions, so both directions must agree on its
        /// format.
        /// </summary>
        private InvariantCultureStringSerializer m_Serializer = new InvariantCultureStringSerializer();

        /// <summary>
        /// Ice communicator of <see cref="ICEHost" />
        /// </summary>
        private Communicator m_Communicator;

        #endregion Members

        /// <summary>
        /// Fixed version text reported by this servant through IServant.
        /// </summary>
        public string VersionNumber
        {
            get { return "3.0.0.0"; }
        }

        /// <summary>
        /// Identity under which the proxy is created in GetProxy; the session lookups and error
        /// entries below pass the same text as a literal, not through this property.
        /// </summary>
        public string IdentityString
        {
            get { return "ProfileServant"; }
        }

        public Communicator Communicator
        {
            get
            {
                return m_Communicator;
            }
        }

        #region Constructors
        
        /// <summary>
        /// Subscribes to the home server's change event right away, so the device keeps a reference
        /// to this servant until Clean removes the handler.
        /// </summary>
        public ICEProfileServant(IHomeServerDevice homeServer, ICESessionServant iceSessionServant, Communicator communicator)
        {
            m_HomeServer = homeServer;
            m_SessionServant = iceSessionServant;
            m_Communicator = communicator;

            m_HomeServer.ProfileItemChanged += OnProfileItemChanged;
        }

        /// <summary>
        /// Undoes the constructor's subscription; without it, change events keep reaching this
        /// servant after the host stops using it.
        /// </summary>
        public void Clean()
        {
            m_HomeServer.ProfileItemChanged -= OnProfileItemChanged;
        }

        /// <summary>
        /// Returns null when there is no call context; otherwise builds the proxy through ICETools
        /// with an unchecked cast, which in Ice narrows the proxy type without a remote check.
        /// </summary>
        public ObjectPrx GetProxy(Current iceContext)
        {
            ObjectPrx ret = null;
            if (iceContext != null)
            {
                ret = ICETools.GetServantPrx(this.IdentityString, this, iceContext, Braroren.Open.Common.CommunicationLayer.ContractsV2.ProfileServantPrxHelper.uncheckedCast);
            }

            return ret;
        }
            
        #endregion

        #region ProfileServant overrides

        /// <summary>
        /// Has three failure outcomes before the device is reached: a null request gives
        /// InvalidArgument, a missing session gives InvalidSessionId, and any exception during
        /// conversion or the device call gives UnknownError with the exception message.
        /// </summary>
        public override GetProfileItemsResult GetProfileItems(GetProfileItemsRequest profileItemsRequest, Current current__)
        {
            GetProfileItemsResult ret = null;
            if(profileItemsRequest == null)
            {
                // The error result has no profile items and an empty content list.
                ret = new GetProfileItemsResult(null, new ResultContainer((int)ICEErrorCode.InvalidArgument, new List<ResultContent>()));
            }
            else
            {
                // The session is found from the Ice identity of this call; "ProfileServant" is
                // passed as the caller name.
                ICESession session = m_SessionServant.GetSession("ProfileServant", current__.id);
                if (session != null)
                {
                    try
                    {
                        // If the request's GetProfileItems list is null, the conversion yields
                        // null, and that null is what the home server receives.
                        ADC.GetProfileItemsRequest getProfileItemsrequest = this.ConvertFrom(profileItemsRequest);
                        ADC.GetProfileItemsResult getProfileItemResult = m_HomeServer.GetProfileItems(getProfileItemsrequest);

                        ret = this.ConvertTo(getProfileItemResult);
                    }
                    catch (System.Exception ex)
                    {
                        // The single ResultContent repeats the UnknownError code, names this
                        // servant as the source, uses 0 in the third position, and carries the
                        // exception text for the client.
                        ret = new GetProfileItemsResult(null, new ResultContainer((int)ICEErrorCode.UnknownError, new List<ResultContent>() { new ResultContent((int)ICEErrorCode.UnknownError, "ProfileServant", 0, ex.Message) }));
                    }
                }
                else
                {
                    if(logger.IsInfoEnabled) logger.Info("No session has been found when calling GetProfileItems");
                    // Unlike the other error paths in this class, the content list here is null
                    // rather than empty.
                    ret = new GetProfileItemsResult(null, new ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
                }
            }

            return ret;
        }

        /// <summary>
        /// Wraps the one operation in a one-element batch, so the single-item call gets the same
        /// validation, session check and error handling as UpdateProfileItems.
        /// </summary>
        public override ResultContainer UpdateProfileItem(UpdateProfileItemRequest profileRequest, Current current__)
        {
            return UpdateProfileItems(new UpdateProfileItemsRequest(new List<ProfileItemOperation> { profileRequest.Operation }), current__);
        }

        /// <summary>
        /// Returns only a status container; the updated items themselves are not sent back.
        /// </summary>
        public override ResultContainer UpdateProfileItems(UpdateProfileItemsRequest profilesRequest, Current current__)
        {
            ResultContainer ret = null;
            if (profilesRequest == null)
            {
                ret = new ResultContainer((int)ICEErrorCode.InvalidArgument, new List<ResultContent>());
            }
            else
            {
                ICESession session = m_SessionServant.GetSession("ProfileServant", current__.id);
                if (session != null)
                {
                    try
                    {
                        // Operations whose item is not a Favorite, Profile or ProfileExtension, or
                        // whose item fails conversion, become null entries in the converted list
                        // rather than being removed.
                        ADC.UpdateProfileItemsRequest updProfileItemsrequest = this.ConvertFrom(profilesRequest);
                        ADC.Result result = m_HomeServer.UpdateProfiles(updProfileItemsrequest);

                        // ObjectConverter maps the device Result into the wire ResultContainer;
                        // the cast requires that this is the type it produces for a Result.
                        ret = (ResultContainer)ObjectConverter.ConvertTo(result);
                    }
                    catch (System.Exception ex)
                    {
                        // Same error shape as GetProfileItems: UnknownError both at top level and
                        // in the single content entry, which carries the exception message.
                        ret = new ResultContainer((int)ICEErrorCode.UnknownError, new List<ResultContent>() { new ResultContent((int)ICEErrorCode.UnknownError, "ProfileServant", 0, ex.Message) });
                    }
                }
                else
                {
                    if (logger.IsInfoEnabled) logger.Info("No session has been found when calling UpdateProfiles");
                    // As in GetProfileItems, the content list is null when the session is missing.
                    ret = new ResultContainer((int)ICEErrorCode.InvalidSessionId, null);
                }
            }

            return ret;
        }

        /// <summary>
        /// Runs the action as a one-element batch and then reshapes the batch result into a
        /// single-action result.
        /// </summary>
        public override SendActionResult SendAction(SendProfileActionRequest profileActionRequest, Current current__)
        {
            SendActionsResult res = SendActions(new SendProfileActionsRequest(new List<ProfileAction>() { profileActionRequest.Action }), current__);
            MethodResult m = null;
            SendActionResult ret = null;

            if (res != null)
            {
                // The method result is taken only when exactly one result came back; with zero or
                // several, the response wraps a null MethodResult.
                if (res.ActionResponse != null && res.ActionResponse.Results != null && res.ActionResponse.Results.Count == 1)
                {
                    m = res.ActionResponse.Results[0];
                }
                ret = new SendActionResult(new SendActionResponse(m), res.ActionResult);
                // Copies the first result entry's error code to the top-level ErrorCode, so a
                // single-action caller sees the action's own code there; when the result set is
                // null or empty, the top-level code stays as SendActions set it.
                if (res.ActionResult != null && res.ActionResult.ResultSet != null && res.ActionResult.ResultSet.Count > 0)
                {
                    ret.ActionResult.ErrorCode = ret.ActionResult.ResultSet[0].ErrorCode;
                }
            }

            return ret;
        }

        /// <summary>
        /// Unlike the other entry points, this also treats a request with a null Actions list as
        /// InvalidArgument.
        /// </summary>
        public override SendActionsResult SendActions(SendProfileActionsRequest profileActionsRequest, Current current__)
        {
            SendActionsResult ret = null;
            if (profileActionsRequest == null || profileActionsRequest.Actions == null)
            {
                ret = new SendActionsResult(null, new ResultContainer((int)ICEErrorCode.InvalidArgument, new List<ResultContent>()));
            }
            else
            {
                ICESession session = m_SessionServant.GetSession("ProfileServant", current__.id);
                if (session != null)
                {
                    try
                    {
                        // A null action inside the list converts to a null entry, which is passed
                        // on to the device as is.
                        ADC.SendProfileActionsRequest sendProfileActionsRequest = this.ConvertFrom(profileActionsRequest);
                        ADC.SendActionsResult result = m_HomeServer.SendActions(sendProfileActionsRequest);

                        // ObjectConverter must produce the wire SendActionsResult for a device
                        // SendActionsResult, or this cast throws and the catch below reports
                        // UnknownError.
                        ret = (SendActionsResult)ObjectConverter.ConvertTo(result);
                    }
                    catch (System.Exception ex)
                    {
                        ret = new SendActionsResult(null, new ResultContainer((int)ICEErrorCode.UnknownError, new List<ResultContent>() { new ResultContent((int)ICEErrorCode.UnknownError, "ProfileServant", 0, ex.Message) }));
                    }
                }
                else
                {
                    if (logger.IsInfoEnabled) logger.Info("No session has been found when calling SendActions");
                    // Here the invalid-session result carries an empty content list, not null as
                    // in the other two methods.
                    ret = new SendActionsResult(null, new ResultContainer((int)ICEErrorCode.InvalidSessionId, new List<ResultContent>()));
                }
            }

            return ret;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Handler for the home server's change event; null items are ignored. The enum value of
        /// sourceEvent is sent as the integer operation code, and the inbound conversion casts that
        /// integer back to ChangeActionEvent, so both directions depend on the same numbering.
        /// </summary>
        private void OnProfileItemChanged(ChangeActionEvent sourceEvent, ADC.ProfileItem profileItem)
        {
            if (profileItem != null)
            {
                this.FireProfileItemOperation(new ProfileItemOperation(ConvertTo(profileItem), (int)sourceEvent));
            }
        }

        /// <summary>
        /// Each change is sent as its own ProfileItemsChangedServerEvent holding a single
        /// operation, with "ProfileServant" as source and null in the second argument; nothing is
        /// sent when the session servant is null.
        /// </summary>
        private void FireProfileItemOperation(ProfileItemOperation profileOperation)
        {
            if (m_SessionServant != null)
            {
                m_SessionServant.FireServerEvents(new List<ServerEvent>() { new ProfileItemsChangedServerEvent("ProfileServant", null, new List<ProfileItemOperation>() { profileOperation }) });
            }
        }

        #region Serialize and conversion helpers

        /// <summary>
        /// A null request yields null. The request's Operations list must not be null, or
        /// ConvertAll throws; within UpdateProfileItems that exception becomes UnknownError.
        /// </summary>
        private Braroren.Open.Server.Devices.AbstractDevices.ADataContract.UpdateProfileItemsRequest ConvertFrom(UpdateProfileItemsRequest request)
        {
            ADC.UpdateProfileItemsRequest ret = null;
            if (request != null)
            {
                ret = new ADC.UpdateProfileItemsRequest();
                ret.ProfileItemOperations = request.Operations.ConvertAll<ADC.ProfileItemOperation>(delegate(ProfileItemOperation op)
                {
                    ADC.ProfileItemOperation opRet = null;
                    if (op.Item != null)
                    {
                        // Dispatch uses exact type equality, so a subclass of Favorite, Profile or
                        // ProfileExtension matches none of the branches and its operation becomes
                        // null.
                        Type sourceType = op.Item.GetType();
                        ADC.ProfileItem profileItem = null;

                        if (sourceType == typeof(Favorite)) { profileItem = this.ConvertFrom((Favorite)op.Item); }
                        else if (sourceType == typeof(Profile)) { profileItem = this.ConvertFrom((Profile)op.Item); }
                        else if (sourceType == typeof(ProfileExtension)) { profileItem = this.ConvertFrom((ProfileExtension)op.Item); }

                        // The integer wire operation is cast back to ChangeActionEvent; this is
                        // the reverse of the cast in OnProfileItemChanged.
                        if (profileItem != null) { opRet = new ADC.ProfileItemOperation(profileItem, (ChangeActionEvent)op.Operation); }
                    }
                    return opRet;
                });
            }

            return ret;
        }

        /// <summary>
        /// Returns null when the favorite or its FavoriteItems is null. Each integer key is cast to
        /// ObjectType, and the lists are passed through as they are. Keys cannot collide because
        /// the source is itself a dictionary. The description is always set to string.Empty.
        /// </summary>
        private Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Favorite ConvertFrom(Favorite toConvert)
        {
            ADC.Favorite ret = null;
            if (toConvert != null && toConvert.FavoriteItems != null)
            {
                Dictionary<ObjectType, List<string>> favoriteItems = new Dictionary<ObjectType, List<string>>();
                foreach (KeyValuePair<int, List<string>> kvp in toConvert.FavoriteItems)
                {
                    favoriteItems.Add((ObjectType)kvp.Key, kvp.Value);
                }

                ret = new ADC.Favorite(toConvert.Id, string.Empty, favoriteItems);
            }

            return ret;
        }

        /// <summary>
        /// Copies the fields and casts the integer Type to ProfileExtensionTypes; the device
        /// constructor takes Configuration, Version, Type in that order.
        /// </summary>
        private Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ProfileExtension ConvertFrom(ProfileExtension toConvert)
        {
            ADC.ProfileExtension ret = null;
            if (toConvert != null)
            {
                ret = new ADC.ProfileExtension(toConvert.Id, toConvert.ProfileId, toConvert.Configuration, toConvert.Version, (Braroren.Open.Common.Enumerations.ProfileExtensionTypes)toConvert.Type);
            }

            return ret;
        }

        /// <summary>
        /// Returns null when Properties is null. Otherwise the Id is copied and each property is
        /// deserialized by key. Unknown keys are skipped silently, and keys that are absent leave
        /// the device Profile's own defaults in place, so a client can send just the properties it
        /// changes.
        /// </summary>
        private Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Profile ConvertFrom(Profile toConvert)
        {
            ADC.Profile ret = null;
            if (toConvert != null && toConvert.Properties != null)
            {
                ret = new ADC.Profile();
                ret.Id = toConvert.Id;
                foreach(KeyValuePair<string, string> kvp in toConvert.Properties)
                {
                    switch(kvp.Key)
                    {
                        // Each value is parsed with the shared invariant-culture serializer into
                        // the target property's type; a malformed value throws, which the calling
                        // RPC method reports as UnknownError.
                        case "AmPmMode": ret.AmPmMode = m_Serializer.Deserialize<bool>(kvp.Value); break;
                        case "AllowSequenceEdition": ret.AllowSequenceEdition = m_Serializer.Deserialize<bool>(kvp.Value); break;
                        case "BackgroundID": ret.BackgroundID = m_Serializer.Deserialize<string>(kvp.Value); break;
                        case "Confirmations": ret.Confirmations = m_Serializer.Deserialize<bool>(kvp.Value); break;
                        case "CustomSort":
                            // The custom sort arrives as a string and is stored as its UTF-8
                            // bytes; for example "ab" becomes the two bytes 0x61 0x62. An empty or
                            // null string leaves CustomSort unset.
                            string customSort = m_Serializer.Deserialize<string>(kvp.Value);
                            if (!string.IsNullOrEmpty(customSort))
                            {
                                ret.CustomSort = Encoding.UTF8.GetBytes(customSort);
                            }
                            break;
                        case "DefaultGroupID": ret.DefaultGroupID = m_Serializer.Deserialize<int>(kvp.Value); break;
                        case "Description": ret.Description = m_Serializer.Deserialize<string>(kvp.Value); break;
                        case "DisplayCamerasMenuItem": ret.DisplayCamerasMenuItem = m_Serializer.Deserialize<bool>(kvp.Value); break;
                        case "DisplayFavoritesButtonsMode": ret.DisplayFavoritesButtonsMode = m_Serializer.Deserialize<DisplayFavoritesButtonsMode>(kvp.Value); break;
                        case "DisplayGroupsMenuItem": ret.DisplayGroupsMenuItem = m_Serializer.Deserialize<bool>(kvp.Value); break;
                        case "DisplayOverviewMenuItem": ret.DisplayOverviewMenuItem = m_Serializer.Deserialize<bool>(kvp.Value); break;
                        case "DisplaySecurityMenuItem": ret.DisplaySecurityMenuItem = m_Serializer.Deserialize<bool>(kvp.Value); break;
                        case "DisplayEnergyMenuItem": ret.DisplayEnergyMenuItem = m_Serializer.Deserialize<bool>(kvp.Value); break;
                        case "DisplaySequencesMenuItem": ret.DisplaySequencesMenuItem = m_Serializer.Deserialize<bool>(kvp.Value); break;
                        case "DisplaySettingsMenuItem": ret.DisplaySettingsMenuItem = m_Serializer.Deserialize<bool>(kvp.Value); break;
                        case "FavoriteID": ret.FavoriteID = m_Serializer.Deserialize<int>(kvp.Value); break;
                        case "IsDefaultProfile": ret.IsDefaultProfile = m_Serializer.Deserialize<bool>(kvp.Value); break;
                        case "Language": ret.Language = m_Serializer.Deserialize<string>(kvp.Value); break;
                        case "Name": ret.Name = m_Serializer.Deserialize<string>(kvp.Value); break;
                        case "OrderModeV2": ret.OrderModeV2 = m_Serializer.Deserialize<OrderModeV2>(kvp.Value); break;
                        case "Password": ret.Password = m_Serializer.Deserialize<string>(kvp.Value); break;
                        case "ProtectClient": ret.ProtectClient = m_Serializer.Deserialize<bool>(kvp.Value); break;
                        case "ProtectClientExit": ret.ProtectClientExit = m_Serializer.Deserialize<bool>(kvp.Value); break;
                        case "ProtectDefaultGroup": ret.ProtectDefaultGroup = m_Serializer.Deserialize<bool>(kvp.Value); break;
                        case "ProtectSettings": ret.ProtectSettings = m_Serializer.Deserialize<bool>(kvp.Value); break;
                        case "TemperatureID": ret.TemperatureID = m_Serializer.Deserialize<string>(kvp.Value); break;
                        case "WeatherStationID": ret.WeatherStationID = m_Serializer.Deserialize<string>(kvp.Value); break;
                        case "Theme": ret.Theme = m_Serializer.Deserialize<GraphicalThemes>(kvp.Value); break;
                        // Version is parsed as a long, matching how the outbound conversion
                        // serializes p.Version.
                        case "Version": ret.Version = m_Serializer.Deserialize<long>(kvp.Value); break;
                        case "CamerasDashboard":
                            // Same handling as CustomSort: a non-empty string is stored as its
                            // UTF-8 bytes, and an empty one leaves the field unset.
                            string camerasDashboard = m_Serializer.Deserialize<string>(kvp.Value);
                            if (!string.IsNullOrEmpty(camerasDashboard))
                            {
                                ret.CamerasDashboard = Encoding.UTF8.GetBytes(camerasDashboard);
                            }
                            break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns null when the request or its Actions list is null; each action is converted one
        /// by one, and null actions stay null.
        /// </summary>
        private ADC.SendProfileActionsRequest ConvertFrom(SendProfileActionsRequest request)
        {
            ADC.SendProfileActionsRequest ret = null;
            if (request != null && request.Actions != null)
            {
                ret = new ADC.SendProfileActionsRequest();
                ret.ProfileActions = request.Actions.ConvertAll<ADC.ProfileAction>(delegate(ProfileAction action)
                                                                                   { return ConvertFrom(action); });
            }

            return ret;
        }

        private ADC.ProfileAction ConvertFrom(ProfileAction request)
        {
            ADC.ProfileAction ret = null;
            if (request != null)
            {
                // Id, MethodName and Parameters are handed over as is, with no check that the
                // method exists or that the parameters fit it.
                ret = new ADC.ProfileAction(request.Id, request.MethodName, request.Parameters);
            }

            return ret;
        }

        /// <summary>
        /// Returns null when the request or its GetProfileItems list is null; otherwise each query
        /// is converted one to one, keeping the order.
        /// </summary>
        private ADC.GetProfileItemsRequest ConvertFrom(GetProfileItemsRequest request)
        {
            ADC.GetProfileItemsRequest ret = null;
            if (request != null && request.GetProfileItems != null)
            {
                ret = new ADC.GetProfileItemsRequest();
                ret.GetProfileItems = request.GetProfileItems.ConvertAll<ADC.GetProfileItem>(delegate(GetProfileItem req)
                                                                                             { return ConvertFrom(req); });
            }

            return ret;
        }

        /// <summary>
        /// Builds one device query; a null query yields null.
        /// </summary>
        private ADC.GetProfileItem ConvertFrom(GetProfileItem request)
        {
            ADC.GetProfileItem ret = null;
            if (request != null)
            {
                ret = new ADC.GetProfileItem();
                // When Criterias is null, the device query keeps its default criteria; otherwise
                // each Criteria becomes a Criterion with the same name and value.
                if (request.Criterias != null)
                {
                    ret.Criterias = request.Criterias.ConvertAll<ADC.Criterion>(delegate(Criteria criteria)
                                                                                { return new ADC.Criterion(criteria.Name, criteria.Value); });
                }
                // The wire flag IncludeSortingOrder controls whether the device returns
                // CustomSort.
                ret.IncludeCustomSort = request.IncludeSortingOrder;
                // The integer wire type is cast to ProfileItemType, so both sides must use the
                // same numbering.
                ret.Type = (Braroren.Open.Common.Enumerations.ProfileItemType)request.Type;
            }
            return ret;
        }

        /// <summary>
        /// Builds a wire Favorite from a business object, casting each ObjectType key to int;
        /// returns null when the object or its FavoriteItems is null.
        /// </summary>
        private Favorite ConvertTo(FavoriteBO toConvert)
        {
            Favorite ret = null;
            if (toConvert != null && toConvert.FavoriteItems != null)
            {
                ret = new Favorite(toConvert.ID, new Dictionary<int, List<string>>());
                foreach (KeyValuePair<ObjectType, List<string>> kvp in toConvert.FavoriteItems)
                {
                    ret.FavoriteItems.Add((int)kvp.Key, kvp.Value);
                }
            }

            return ret;
        }

        /// <summary>
        /// Converts the status through ObjectConverter and each item through
        /// ConvertTo(ADC.ProfileItem). The device result's ProfileItems must not be null, or
        /// ConvertAll throws, and the catch in GetProfileItems then reports UnknownError.
        /// </summary>
        private GetProfileItemsResult ConvertTo(ADC.GetProfileItemsResult res)
        {
            GetProfileItemsResult ret = null;
            if (res != null)
            {
                ret = new GetProfileItemsResult();
                ret.RequestResult = (ResultContainer)ObjectConverter.ConvertTo(res.RequestResult);
                ret.ProfileItems = res.ProfileItems.ConvertAll<ProfileItem>(delegate(ADC.ProfileItem item)
                                                                            { return ConvertTo(item); });
            }

            return ret;
        }

        /// <summary>
        /// Dispatch uses is-checks, so subclasses of the device types match here, unlike the exact
        /// type comparison on the inbound path; an item of any other type becomes null.
        /// </summary>
        private ProfileItem ConvertTo(ADC.ProfileItem item)
        {
            ProfileItem ret = null;
            if(item != null)
            {
                if (item is ADC.Profile)
                {
                    ADC.Profile p = (ADC.Profile)item;
                    // Byte fields become strings by UTF-8 decoding, and null becomes the empty
                    // string; the inbound conversion treats an empty string as "not set", so a
                    // null value survives a round trip.
                    string customSort = string.Empty;
                    if(p.CustomSort != null)
                    {
                        customSort = Encoding.UTF8.GetString(p.CustomSort, 0, p.CustomSort.Length);
                    }
                    string camerasDashboard = string.Empty;
                    if(p.CamerasDashboard != null)
                    {
                        camerasDashboard = Encoding.UTF8.GetString(p.CamerasDashboard, 0, p.CamerasDashboard.Length);
                    }

                    // Every property is always emitted, and each key must match a case in
                    // ConvertFrom(Profile); a key that is renamed or added on only one side is
                    // silently dropped on the way back in.
                    Dictionary<string, string> properties = new Dictionary<string, string>() 
                    { 
                        { "AmPmMode", m_Serializer.Serialize(p.AmPmMode) },
                        { "AllowSequenceEdition", m_Serializer.Serialize(p.AllowSequenceEdition) },
                        { "BackgroundID", m_Serializer.Serialize(p.BackgroundID)},
                        { "Confirmations", m_Serializer.Serialize(p.Confirmations)},
                        { "CustomSort", customSort },
                        { "DefaultGroupID", m_Serializer.Serialize(p.DefaultGroupID)},
                        { "Description", m_Serializer.Serialize(p.Description)},
                        { "DisplayCamerasMenuItem", m_Serializer.Serialize(p.DisplayCamerasMenuItem)},
                        { "DisplayFavoritesButtonsMode", m_Serializer.Serialize(p.DisplayFavoritesButtonsMode)},
                        { "DisplayGroupsMenuItem", m_Serializer.Serialize(p.DisplayGroupsMenuItem)},
                        { "DisplayOverviewMenuItem", m_Serializer.Serialize(p.DisplayOverviewMenuItem)},
                        { "DisplaySecurityMenuItem", m_Serializer.Serialize(p.DisplaySecurityMenuItem)},
                        { "DisplayEnergyMenuItem", m_Serializer.Serialize(p.DisplayEnergyMenuItem)},
                        { "DisplaySequencesMenuItem", m_Serializer.Serialize(p.DisplaySequencesMenuItem)},
                        { "DisplaySettingsMenuItem", m_Serializer.Serialize(p.DisplaySettingsMenuItem)},
                        { "FavoriteID", m_Serializer.Serialize(p.FavoriteID)},
                        { "IsDefaultProfile", m_Serializer.Serialize(p.IsDefaultProfile)},
                        { "Language", m_Serializer.Serialize(p.Language)},
                        { "Name", m_Serializer.Serialize(p.Name)},
                        { "OrderModeV2", m_Serializer.Serialize(p.OrderModeV2)},
                        { "Password", m_Serializer.Serialize(p.Password)},
                        { "ProtectClient", m_Serializer.Serialize(p.ProtectClient)},
                        { "ProtectClientExit", m_Serializer.Serialize(p.ProtectClientExit)},
                        { "ProtectDefaultGroup", m_Serializer.Serialize(p.ProtectDefaultGroup)},
                        { "ProtectSettings", m_Serializer.Serialize(p.ProtectSettings)},
                        { "TemperatureID", m_Serializer.Serialize(p.TemperatureID)},
                        { "WeatherStationID", m_Serializer.Serialize(p.WeatherStationID)},
                        { "Theme", m_Serializer.Serialize(p.Theme)},
                        { "Version", m_Serializer.Serialize(p.Version)},
                        { "CamerasDashboard", camerasDashboard}
                    };
                    // The wire Profile carries only the Id and the string property map; all typed
                    // data lives in the map.
                    ret = new Profile(p.Id, properties);
                }
                else if (item is ADC.ProfileExtension)
                {
                    ADC.ProfileExtension e = (ADC.ProfileExtension)item;
                    // The wire constructor takes Configuration, Type, Version, while the device
                    // constructor takes Configuration, Version, Type; the argument order must
                    // follow each side when it is edited.
                    ret = new ProfileExtension(e.Id, e.ProfileId, e.Configuration, (int)e.Type, e.Version);
                }
                else if (item is ADC.Favorite)
                {
                    ADC.Favorite f = (ADC.Favorite)item;
                    // A device favorite with null FavoriteItems is sent as an empty map, whereas
                    // the inbound conversion turns a wire favorite with a null map into no item at
                    // all.
                    Dictionary<int,List<string>> items = new Dictionary<int,List<string>>();
                    if (f.FavoriteItems != null)
                    {
                        foreach (KeyValuePair<ObjectType, List<string>> kvp in f.FavoriteItems)
                        {
                            // ObjectType keys become their integer values, which
                            // ConvertFrom(Favorite) casts back, so both ends rely on the same enum
                            // numbering.
                            items.Add((int)kvp.Key, kvp.Value);
                        }
                    }
                    ret = new Favorite(f.Id, items);
                }
            }

            return ret;
        }

        #endregion

        #endregion
    }
}
