/*
 * Wraps a remote profile servant so callers can read, change and act on profile items. Every read
 * ends in GetProfileItems, every single-item write in UpdateProfileItem, and batch writes in the
 * request overload of UpdateProfileItems. Each remote call runs inside the session's ExecuteAction
 * and passes a nonzero error code to ExceptionManager. The favorite methods send only the delta to
 * the server, then build and return a merged local copy. Incoming server events are filtered down
 * to profile-item changes and re-raised as ProfileItemsChanged, and once Clean has run, the remote
 * methods have no proxy left to call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Exceptions;
using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Ice;
using ProfileServant = Braroren.Open.Common.CommunicationLayer.ContractsV2.ProfileServantPrx;
using ProfileServantHelper = Braroren.Open.Common.CommunicationLayer.ContractsV2.ProfileServantPrxHelper;
using ProfileExtensionRequest = Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Servants
{
    public class ProfileServantProxy : IServantProxy
    {
        /// <summary>
        /// One static serializer is shared by all instances and encodes the values that go into
        /// Criteria (ids and extension types) before they are sent.
        /// </summary>
        private static readonly GenericSerializer SERIALIZER = new GenericSerializer();

        private readonly ClientSession m_Session;
        /// <summary>
        /// Not readonly because Clean sets it to null.
        /// </summary>
        private ProfileServant m_ProfileServantPrx;

        public ProfileServantProxy(ClientSession session, ProfileServant profileServant)
        {
            m_Session = session;
            m_ProfileServantPrx = profileServant;
        }

        /// <summary>
        /// Ice checkedCast asks the server whether the object supports the profile servant
        /// interface and yields null if it does not, so the stored proxy can be null.
        /// </summary>
        public ProfileServantProxy(ClientSession session, ObjectPrx profileServant) : 
            this(session, ProfileServantHelper.checkedCast(profileServant))
        {
        }

        public List<ProfileItem> GetAllProfileItems()
        {
            // Sends three selectors in one request and gets one flat list back: the first uses
            // type 0 with the flag set, the other two name Profile and ProfileExtension with the
            // flag cleared, and none carries criteria.
            return GetProfileItems(
                new ProfileExtensionRequest(
                    new List<GetProfileItem>
                        {
                            new GetProfileItem(null, true, 0),
                            new GetProfileItem(null, false, (int)Enumerations.ProfileItemType.Profile),
                            new GetProfileItem(null, false, (int)Enumerations.ProfileItemType.ProfileExtension)
                        }));
        }

        public List<Profile> GetAllProfiles()
        {
            return GetAllItem<Profile>(Enumerations.ProfileItemType.Profile);
        }

        public List<Favorite> GetAllFavorites()
        {
            return GetAllItem<Favorite>(Enumerations.ProfileItemType.Favorite);
        }

        public List<ProfileExtension> GetAllProfileExtensions()
        {
            return GetAllItem<ProfileExtension>(Enumerations.ProfileItemType.ProfileExtension);
        }

        /// <summary>
        /// Shared body of the GetAll* methods: one selector with no criteria, the flag set and the
        /// requested type; returns null when the remote call returned null.
        /// </summary>
        private List<T> GetAllItem<T>(Enumerations.ProfileItemType itemType) where T : ProfileItem
        {
            List<T> result = null;
            ProfileExtensionRequest request = new ProfileExtensionRequest(
                                                        new List<GetProfileItem>
                                                        {
                                                            new GetProfileItem(null, true, (int)itemType)
                                                        });
            List<ProfileItem> profileResults = GetProfileItems(request);

            if (profileResults != null)
            {
                // The "as" cast turns any item that is not a T into null instead of dropping it or
                // throwing, so the list keeps the same length as the server's result.
                result = profileResults.ConvertAll(item => item as T);
            }
            return result;
        }

        public Profile GetProfile(int profileId)
        {
            return GetProfileItem<Profile>(Enumerations.ProfileItemType.Profile, profileId);
        }

        public Favorite GetFavorite(int favoriteId)
        {
            return GetProfileItem<Favorite>(Enumerations.ProfileItemType.Favorite, favoriteId);
        }

        /// <summary>
        /// Filters by a single "Id" criterion holding the serialized id, with the flag set, and
        /// returns the first match or default(T).
        /// </summary>
        public T GetProfileItem<T>(Enumerations.ProfileItemType itemType, int profileItemId) where T : ProfileItem
        {
            T result = default(T);
            ProfileExtensionRequest request = new ProfileExtensionRequest(
                                                        new List<GetProfileItem>
                                                        {
                                                            new GetProfileItem(
                                                                new List<Criteria>
                                                                {
                                                                    new Criteria("Id",
                                                                                 SERIALIZER.Serialize(profileItemId))
                                                                },
                                                                true,
                                                                (int)itemType)
                                                        });
            List<ProfileItem> profileResults = GetProfileItems(request);

            if (profileResults != null)
            {
                // FirstOrDefault gives null on an empty list; unlike GetAllItem, this is a direct
                // cast, so a first item of another type throws InvalidCastException.
                result = (T)profileResults.FirstOrDefault();
            }

            return result;
        }

        /// <summary>
        /// Same "Id" criterion as GetProfileItem, but with the flag cleared and the type fixed to
        /// ProfileExtension; mismatching items become null entries, as in GetAllItem.
        /// </summary>
        public List<ProfileExtension> GetProfileExtensionsByProfileId(int profileId)
        {
            List<ProfileExtension> result = null;
            ProfileExtensionRequest request = new ProfileExtensionRequest(
                                                        new List<GetProfileItem>
                                                        {
                                                            new GetProfileItem(
                                                                new List<Criteria>
                                                                {
                                                                    new Criteria("Id",
                                                                                 SERIALIZER.Serialize(profileId))
                                                                },
                                                                false,
                                                                (int)Enumerations.ProfileItemType.ProfileExtension)
                                                        });
            List<ProfileItem> profileResults = GetProfileItems(request);

            if (profileResults != null)
            {
                result =
                    profileResults.ConvertAll(proItem => proItem as ProfileExtension);
            }
            return result;
        }

        /// <summary>
        /// Adds an "ExtensionType" criterion next to "Id", so both values go to the server and at
        /// most the first returned item is used.
        /// </summary>
        public ProfileExtension GetProfileExtensionByProfileId(int profileId, Enumerations.ProfileExtensionTypes extensionTypes)
        {
            ProfileExtension result = null;
            ProfileExtensionRequest request = new ProfileExtensionRequest(
                                                        new List<GetProfileItem>
                                                        {
                                                            new GetProfileItem(
                                                                new List<Criteria>
                                                                {
                                                                    new Criteria("Id",
                                                                                 SERIALIZER.Serialize(profileId)),
                                                                    new Criteria("ExtensionType",
                                                                                 SERIALIZER.Serialize(extensionTypes))
                                                                },
                                                                false,
                                                                (int)Enumerations.ProfileItemType.ProfileExtension)
                                                        });
            List<ProfileItem> profileResults = GetProfileItems(request);

            if (profileResults != null)
            {
                result = (ProfileExtension)profileResults.FirstOrDefault();
            }
            return result;
        }

        public List<ProfileItem> GetProfileItems(ProfileExtensionRequest request)
        {
            // The remote call runs as a lambda through the session, so any connection handling the
            // session does applies to every read in this class.
            return m_Session.ExecuteAction<List<ProfileItem>>(() =>
                {
                    GetProfileItemsResult result = m_ProfileServantPrx.GetProfileItems(request);

                    // A nonzero code is handed to ExceptionManager; if that helper returns instead
                    // of throwing, the lambda yields null, which every caller above checks before
                    // using the list.
                    if (result.RequestResult.ErrorCode != 0)
                    {
                        ExceptionManager.ThrowGetProfileItemsException(result);
                        return null;
                    }

                    return result.ProfileItems;
                });
        }

        public void UpdateProfile(Profile profile)
        {
            SendProfileItemOperation(profile, Enumerations.Operation.Update);
        }

        public void UpdateProfileExtension(ProfileExtension profileExtension)
        {
            SendProfileItemOperation(profileExtension, Enumerations.Operation.Update);
        }

        /// <summary>
        /// Returns null and sends nothing when favorite is null or itemsToAdd is null or empty.
        /// </summary>
        public Favorite AddItemsToFavorite(Favorite favorite, Dictionary<Enumerations.ObjectType, List<string>> itemsToAdd)
        {
            Favorite updatedFavorite = null;
            if (favorite != null && itemsToAdd != null && itemsToAdd.Count > 0)
            {
                // Enum keys are cast to int for the wire format; ToDictionary keeps references to
                // the caller's lists rather than copying them.
                Dictionary<int, List<string>> newFavoritesList =
                    itemsToAdd.ToDictionary(favs => (int)favs.Key, favs => favs.Value);

                // Only the items to add are sent, under the favorite's id, not the whole favorite.
                Favorite addOperationFav = new Favorite(favorite.Id, newFavoritesList);

                // The remote add runs before the local copy is built, so if it throws, the caller
                // gets no updated favorite.
                SendProfileItemOperation(addOperationFav, Enumerations.Operation.Add);

                //Update the favorite object
                updatedFavorite = new Favorite(favorite.Id,
                                               new Dictionary<int, List<string>>());
                foreach (KeyValuePair<int, List<string>> favs in favorite.FavoriteItems)
                {
                    if (!updatedFavorite.FavoriteItems.ContainsKey(favs.Key))
                    {
                        updatedFavorite.FavoriteItems.Add(favs.Key, new List<string>(favs.Value));
                    }
                }

                // Merges the added items into the copy and skips values already there. Example:
                // existing {1:[a,b]} plus added {1:[b,c], 2:[d]} gives {1:[a,b,c], 2:[d]}; a value
                // repeated in the added list is also kept only once.
                foreach (KeyValuePair<int, List<string>> favs in newFavoritesList)
                {
                    if (!updatedFavorite.FavoriteItems.ContainsKey(favs.Key))
                    {
                        updatedFavorite.FavoriteItems.Add(favs.Key, new List<string>());
                    }

                    favs.Value.ForEach(it =>
                    {
                        if (!updatedFavorite.FavoriteItems[favs.Key].Contains(it))
                        {
                            updatedFavorite.FavoriteItems[favs.Key].Add(it);
                        }
                    });
                }
            }
            return updatedFavorite;
        }

        /// <summary>
        /// Returns null and sends nothing when favorite is null or itemsToRemove is null or empty;
        /// otherwise it sends the removal delta first, then returns a trimmed copy.
        /// </summary>
        public Favorite RemoveItemsFromFavorite(Favorite favorite, Dictionary<Enumerations.ObjectType, List<string>> itemsToRemove)
        {
            Favorite updatedFavorite = null;
            if (favorite != null && itemsToRemove != null && itemsToRemove.Count > 0)
            {
                Dictionary<int, List<string>> newFavoritesList =
                    itemsToRemove.ToDictionary(favs => (int)favs.Key, favs => favs.Value);

                Favorite removalOperationFav = new Favorite(favorite.Id, newFavoritesList);

                SendProfileItemOperation(removalOperationFav, Enumerations.Operation.Remove);

                //Update the favorite object
                updatedFavorite = new Favorite(favorite.Id,
                                               new Dictionary<int, List<string>>());
                foreach (KeyValuePair<int, List<string>> favs in favorite.FavoriteItems)
                {
                    if (!updatedFavorite.FavoriteItems.ContainsKey(favs.Key))
                    {
                        updatedFavorite.FavoriteItems.Add(favs.Key, new List<string>(favs.Value));
                    }
                }

                // Keys that are not in the favorite are ignored. Example: {1:[a,b], 2:[c]} minus
                // {1:[a], 2:[c], 3:[x]} gives {1:[b]}, because key 2 ends up empty and is dropped.
                foreach (KeyValuePair<int, List<string>> favs in newFavoritesList)
                {
                    if (updatedFavorite.FavoriteItems.ContainsKey(favs.Key))
                    {
                        favs.Value.ForEach(it =>
                        {
                            if (updatedFavorite.FavoriteItems[favs.Key].Contains(it))
                            {
                                // List.Remove deletes only the first occurrence, so a value stored
                                // twice loses one copy for each time it is listed.
                                updatedFavorite.FavoriteItems[favs.Key].Remove(it);
                            }
                        });

                        // Keys whose list becomes empty are removed, so the returned favorite
                        // never holds an empty list for a touched key.
                        if (updatedFavorite.FavoriteItems[favs.Key].Count == 0)
                        {
                            updatedFavorite.FavoriteItems.Remove(favs.Key);
                        }
                    }
                }
            }
            return updatedFavorite;
        }

        /// <summary>
        /// Wraps one item and its operation (the enum cast to int) into a single-operation request,
        /// used by UpdateProfile, UpdateProfileExtension and the favorite methods.
        /// </summary>
        public void SendProfileItemOperation(ProfileItem profileItem, Enumerations.Operation operation)
        {
         ProfileItemOperation operationItem =
             new ProfileItemOperation(profileItem, (int) operation);

            UpdateProfileItem(new UpdateProfileItemRequest(operationItem));
        }

        public void UpdateProfileItem(UpdateProfileItemRequest request)
        {
            // Nothing is returned; success is the absence of an exception from ExceptionManager
            // when ErrorCode is nonzero.
            m_Session.ExecuteAction(() =>
                {
                    ResultContainer result = m_ProfileServantPrx.UpdateProfileItem(request);
                    if (result.ErrorCode != 0)
                    {
                        ExceptionManager.ThrowMethodException(result);
                    }
                });
        }

        public void UpdateProfiles(List<Profile> profiles)
        {
            UpdateProfileItems(profiles);
        }

        public void UpdateProfileExtensions(List<ProfileExtension> profileExtensions)
        {
            UpdateProfileItems(profileExtensions);
        }

        /// <summary>
        /// A null list sends nothing, but an empty list still sends a request with zero operations;
        /// each item is sent with the Set operation, not Update.
        /// </summary>
        private void UpdateProfileItems<T>(List<T> itemsToUpdate) where T : ProfileItem
        {
            if (itemsToUpdate != null)
            {
                UpdateProfileItemsRequest request =
                    new UpdateProfileItemsRequest(new List<ProfileItemOperation>());

                itemsToUpdate.ForEach(itemToUpdate =>
                request.Operations.Add(new ProfileItemOperation(itemToUpdate, (int)Enumerations.Operation.Set)));

                // Overload resolution picks the public
                // UpdateProfileItems(UpdateProfileItemsRequest), so this is a call to the remote
                // batch method, not recursion.
                UpdateProfileItems(request);
            }
        }

        public void UpdateProfileItems(UpdateProfileItemsRequest request)
        {
            m_Session.ExecuteAction(() =>
                {
                    ResultContainer result = m_ProfileServantPrx.UpdateProfileItems(request);
                    if (result.ErrorCode != 0)
                    {
                        ExceptionManager.ThrowMethodException(result);
                    }
                });
        }

        /// <summary>
        /// Returns the single MethodResult from the action response, or null if ExceptionManager
        /// returns without throwing on a nonzero ActionResult code.
        /// </summary>
        public MethodResult SendAction(SendProfileActionRequest request)
        {
            return m_Session.ExecuteAction<MethodResult>(() =>
            {
                SendActionResult result = m_ProfileServantPrx.SendAction(request);

                if (result.ActionResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(result.ActionResult);
                    return null;
                }

                return result.ActionResponse.Result;
            });
        }

        /// <summary>
        /// Batch form of SendAction: one remote call, one error code for the whole batch, and the
        /// list of per-action results.
        /// </summary>
        public List<MethodResult> SendActions(SendProfileActionsRequest request)
        {
            return m_Session.ExecuteAction<List<MethodResult>>(() =>
            {
                SendActionsResult result = m_ProfileServantPrx.SendActions(request);

                if (result.ActionResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(result.ActionResult);
                    return null;
                }

                return result.ActionResponse.Results;
            });
        }

        /// <summary>
        /// Sends the "CheckPassword" action for the profile with the password under parameter key
        /// 0; returns false unless the server answers with a CheckPasswordResultMethod.
        /// </summary>
        public bool CheckProfilePassword(int profileId, string password)
        {
            bool result = false;
            SendProfileActionRequest request =
                new SendProfileActionRequest(
                    new ProfileAction(profileId, "CheckPassword",
                                      new Dictionary<int, string>
                                          {
                                              {0, password}
                                          }));

            // The "as" cast yields null both for a null result and for any other MethodResult
            // subtype, and both cases leave result false.
            CheckPasswordResultMethod passwordResult = SendAction(request) as CheckPasswordResultMethod;
            if (passwordResult != null)
            {
                result = passwordResult.Result;
            }

            return result;
        }

        /// <summary>
        /// Fixed identity string that this proxy reports through IServantProxy.
        /// </summary>
        public string ServantIdentity
        {
            get
            {
                return "ProfileServant";
            }
        }

        /// <summary>
        /// A null sequence is ignored; events of other types are skipped, and each
        /// ProfileItemsChangedServerEvent raises its own notification, in sequence order.
        /// </summary>
        public void ProcessServerEvents(IEnumerable<ServerEvent> serverEvents)
        {
            if (serverEvents == null)
            {
                return;
            }

            foreach (ServerEvent serverEvent in serverEvents)
            {
                ProfileItemsChangedServerEvent profilesChangedEvent = serverEvent as ProfileItemsChangedServerEvent;

                if (profilesChangedEvent != null)
                {
                    FireProfileItemsChangedEvent(profilesChangedEvent.Operations);
                }
            }
        }

        /// <summary>
        /// Drops the remote proxy; any later read, write or action has no servant to call.
        /// </summary>
        public void Clean()
        {
            m_ProfileServantPrx = null;
        }

        public event EventHandler<ProfileItemsEventArgs> ProfileItemsChanged;

        /// <summary>
        /// Raised synchronously on the thread that processes the events, with this proxy as sender;
        /// nothing happens when there are no subscribers.
        /// </summary>
        private void FireProfileItemsChangedEvent(List<ProfileItemOperation> profileItems)
        {
            if (ProfileItemsChanged != null)
            {
                ProfileItemsChanged(this, new ProfileItemsEventArgs(profileItems));
            }
        }
    }
}
