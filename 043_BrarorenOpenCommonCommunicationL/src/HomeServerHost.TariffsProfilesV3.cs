/*
 * Exposes the device's tariffs, subscriptions, profiles, resource streams and house configuration
 * to socket service callers, and forwards device change notifications as callback events. Most
 * public methods follow one pattern: build an empty result contract, lock m_device while calling
 * the matching device method, copy the device result into the contract, and mark success. Any
 * exception is caught and turned into the contract's Error by
 * ErrorDataContract.ErrorContractFactory, so callers must read Error rather than expect a throw.
 * The private On... handlers wrap a change action and the changed object in an event contract and
 * pass it to FireEvent under IMeasuringCallbackContract with a fixed event name.
 * GetSerializedTariffs builds on GetTariffs, regrouping its tariffs by subscription before
 * serializing them to XML.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketdeviceHost
{
    public partial class HomeServerHost : ASocketHost,
                                  IMonitoringServiceContractV7,
                                  IMonitoringServiceContractV6,
                                  IMonitoringServiceContractV5,
                                  IMonitoringServiceContractV4,
                                  IMonitoringServiceContractV3,
                                  IMonitoringServiceContractV2,
                                  IMonitoringServiceContract,
                                  IConfigurationServiceContractV6,
                                  IConfigurationServiceContractV5,
                                  IConfigurationServiceContractV4,
                                  IConfigurationServiceContractV3,
                                  IConfigurationServiceContractV2,
                                  IConfigurationServiceContract,
                                  ISchedulingServiceContractV2,
                                  ISchedulingServiceContract,
                                  IHistoryServiceContractV2,
                                  IExtendedHistoryServiceContract,
                                  IHistoryServiceContract,
                                  IMeasuringServiceContractV2,
                                  IMeasuringServiceContract,
                                  IEventedDeviceServiceContract,
                                  IDeviceServiceContractV3,
                                  IDeviceServiceContractV2,
                                  IDeviceServiceContract,
                                  ISecurityDeviceServiceContract
    {
        #region Measure

        // First-version read: unlike GetSubscriptionV2, the device result is wrapped in a new
        // SubscriptionBO before being returned.
        public SubscriptionDataContract GetSubscription(int subscriptionId, bool includeHistory)
        {
            var subscription = new SubscriptionDataContract();

            try
            {
                // Locking m_device keeps device calls from concurrent callers from interleaving;
                // every device access in this class takes the same lock.
                lock (m_device)
                {
                    subscription.Subscription = new SubscriptionBO(m_device.GetSubscription(subscriptionId, includeHistory));
                    // OK is set only after the device call returns; if it throws, Subscription
                    // keeps its default and Error comes from the catch below.
                    subscription.Error = new ErrorDataContract(ErrorCode.OK);
                }
            }

            catch (Exception e)
            {
                subscription.Error = ErrorDataContract.ErrorContractFactory(e);
            }

            return subscription;
        }




        public SubscriptionHistoryDataContract GetSubscriptionTariffHistory(int subscriptionId)
        {
            var subscriptionHistory = new SubscriptionHistoryDataContract();

            try
            {
                lock (m_device)
                {
                    // The device result is assigned as returned, with no wrapping or conversion.
                    subscriptionHistory.SubscriptionHistory = m_device.GetSubscriptionTariffHistory(subscriptionId);
                    subscriptionHistory.Error = new ErrorDataContract(ErrorCode.OK);
                }
            }

            catch (Exception e)
            {
                subscriptionHistory.Error = ErrorDataContract.ErrorContractFactory(e);
            }

            return subscriptionHistory;
        }




        public TariffsDataContract GetTariffs(bool includeHistory)
        {
            var tariffs = new TariffsDataContract();

            try
            {
                lock (m_device)
                {
                    // When includeHistory is false, only the device's current tariff data is
                    // requested; GetSerializedTariffs relies on this form.
                    tariffs.Tariffs = m_device.GetTariffs(includeHistory);
                    tariffs.Error = new ErrorDataContract(ErrorCode.OK);
                }
            }

            catch (Exception e)
            {
                tariffs.Error = ErrorDataContract.ErrorContractFactory(e);
            }

            return tariffs;
        }




        public TariffDataContract GetTariff(int tariffId, bool includeHistory)
        {
            var tariff = new TariffDataContract();

            try
            {
                lock (m_device)
                {
                    tariff.Tariff = m_device.GetTariff(tariffId, includeHistory);
                    tariff.Error = new ErrorDataContract(ErrorCode.OK);
                }
            }

            catch (Exception e)
            {
                tariff.Error = ErrorDataContract.ErrorContractFactory(e);
            }

            return tariff;
        }

        // Produces one XML string listing subscriptions, each holding its tariffs with Id, Name
        // and Cost.
        public StringDataContract GetSerializedTariffs()
        {
            var serializedTariffs = new StringDataContract();

            try
            {
                // Calls the public GetTariffs, which takes the device lock itself; its Error
                // member is not inspected, and any exception while iterating falls to the catch
                // below.
                List<TariffBO> tariffBOList = GetTariffs(false).Tariffs;
                var subscriptions = new List<Open.Common.Http.BusinessObjects.SubscriptionHttpBO>();
                foreach (TariffBO tariff in tariffBOList)
                {
                    var tariffHttpBO = new Open.Common.Http.BusinessObjects.TariffHttpBO
                    {
                        Id = tariff.ID,
                        Name = tariff.Name,
                        Cost = tariff.Cost
                    };
                    // Groups tariffs by SubscriptionId in first-seen order; e.g. tariffs (1, sub
                    // 5), (2, sub 5), (3, sub 7) give subscription 5 with tariffs 1 and 2, then
                    // subscription 7 with tariff 3. Exists and Find each scan the list, so work
                    // grows with tariffs times subscriptions.
                    if (subscriptions.Exists(s => s.Id == tariff.SubscriptionId))
                    {
                        subscriptions.Find(s => s.Id == tariff.SubscriptionId).Tariffs.Add(tariffHttpBO);
                    }
                    else
                    {
                        subscriptions.Add(new Open.Common.Http.BusinessObjects.SubscriptionHttpBO
                        {
                            Id = tariff.SubscriptionId,
                            Tariffs = new List<Open.Common.Http.BusinessObjects.TariffHttpBO> {tariffHttpBO}
                        });
                    }
                }

                // The XML serializer from the factory turns the grouped list into the returned
                // string value.
                serializedTariffs.Value =

                        Framework.Serialization.GenericSerialization.SerializerFactory.GetSerializer(
                            Framework.Serialization.GenericSerialization.SerializationMode.XML).Serialize(subscriptions);
                // Unlike the other methods, the OK error here also carries the message "OK".
                serializedTariffs.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }

            catch (Exception e)
            {
                serializedTariffs.Error = ErrorDataContract.ErrorContractFactory(e);
                // Only this method logs its failure; the others just return the error contract.
                logger.Error("MeasuringManager GetSerializedTariffs", e);
            }

            return serializedTariffs;
        }




        public ErrorDataContract SetTariffCurrentCost(int tariffId, double cost)
        {
            // Starts null, but either the try or the catch always assigns it before returning.
            ErrorDataContract errorContract = null;

            try
            {
                lock (m_device)
                {
                    // The cost is passed unchanged; no range check on tariffId or cost happens
                    // here.
                    m_device.SetTariffCurrentCost(tariffId, cost);
                    errorContract = new ErrorDataContract(ErrorCode.OK);
                }
            }

            catch (Exception e)
            {
                errorContract = ErrorDataContract.ErrorContractFactory(e);
            }

            return errorContract;
        }




        public TariffHistoryDataContract GetTariffCostHistory(int tariffId)
        {
            var tariffHistory = new TariffHistoryDataContract();

            try
            {
                lock (m_device)
                {
                    // Returns the device's cost history for the tariff as it is; an unknown id is
                    // handled by the device call, and any exception becomes the error.
                    tariffHistory.TariffHistory = m_device.GetTariffCostHistory(tariffId);
                    tariffHistory.Error = new ErrorDataContract(ErrorCode.OK);
                }
            }

            catch (Exception e)
            {
                tariffHistory.Error = ErrorDataContract.ErrorContractFactory(e);
            }

            return tariffHistory;
        }


        public ErrorDataContract SetTariff(TariffBO tariff, bool ignoreByteArray)
        {
            ErrorDataContract errorContract = null;

            try
            {
                lock (m_device)
                {
                    // The ignoreByteArray flag is passed through unchanged to the device.
                    m_device.SetTariff(tariff, ignoreByteArray);
                    errorContract = new ErrorDataContract(ErrorCode.OK);
                }
            }

            catch (Exception e)
            {
                errorContract = ErrorDataContract.ErrorContractFactory(e);
            }

            return errorContract;
        }


        #endregion Measure



        #region EventHandlers

        // A null property is dropped silently: no event is fired.
        private void OnDevicePropertyChange(ChangeActionEvent action, DevicePropertyBO deviceProperty)
        {
            if (deviceProperty != null)
            {
                var persistenceEvent = new DevicePropertyChangeEventDataContract
                {
                    ChangeAction = action,
                    DeviceProperty = deviceProperty
                };

                // FireEvent receives the callback contract type, the event name and a one-element
                // argument array holding the event contract.
                FireEvent(typeof(IMeasuringCallbackContract), "DevicePropertyChangeEvent", new object[] { persistenceEvent });
            }
        }




        // Same shape as OnDevicePropertyChange, for tariffs; a null tariff fires nothing.
        private void OnTariffChange(ChangeActionEvent action, TariffBO tariff)
        {
            if (tariff != null)
            {
                var tariffEventArgs = new TariffChangeEventDataContract
                {
                    ChangeAction = action,
                    Tariff = tariff
                };

                FireEvent(typeof(IMeasuringCallbackContract), "TariffChangeEvent", new object[] { tariffEventArgs });
            }
        }




        // Takes the V2 subscription type; a null subscription fires nothing.
        private void OnSubscriptionChange(ChangeActionEvent action, SubscriptionBOV2 subscription)
        {
            if (subscription != null)
            {
                var subscriptionEventArgs = new SubscriptionChangeEventDataContract
                {
                    ChangeAction = action,
                    Subscription = subscription
                };

                FireEvent(typeof(IMeasuringCallbackContract), "SubscriptionChangeEvent", new object[] { subscriptionEventArgs });
            }
        }




        private void OnEnergyGatheringChange(ChangeActionEvent action, EnergyGatheringBO gathering)
        {
            if (gathering != null)
            {
                var gatheringEventArgs = new EnergyGatheringChangeEventDataContract
                {
                    ChangeAction = action,
                    EnergyGathering = gathering
                };

                // Fired under the name EnergyGatheringEvent, without the "Change" suffix used by
                // the other handlers.
                FireEvent(typeof(IMeasuringCallbackContract), "EnergyGatheringEvent", new object[] { gatheringEventArgs });
            }
        }




        // No null check is needed here since both parameters are value types, so this event always
        // fires.
        private void OnMeasureHistoryRemoved(int devicePropertyId, DateTime firstHistoryDate)
        {
            var measureHistoryEventArgs = new MeasureHistoryEventDataContract
            {
                DevicePropertyId = devicePropertyId,
                FirstHistoryDate = firstHistoryDate
            };

            FireEvent(typeof(IMeasuringCallbackContract), "MeasureHistoryRemovedEvent", new object[] { measureHistoryEventArgs });
        }


        #endregion EventHandlers



        public SubscriptionsDataContractV2 GetSubscriptionsV2(bool includeHistory)
        {
            var subscriptions = new SubscriptionsDataContractV2();
            try
            {
                lock (m_device)
                {
                    // V2 returns the device's subscriptions directly, with no SubscriptionBO
                    // wrapping as in the first version.
                    subscriptions.Subscriptions = m_device.GetSubscriptions(includeHistory);
                    subscriptions.Error = new ErrorDataContract(ErrorCode.OK);
                }
            }

            catch (Exception e)
            {
                subscriptions.Error = ErrorDataContract.ErrorContractFactory(e);
            }

            return subscriptions;
        }





        public SubscriptionDataContractV2 GetSubscriptionV2(int subscriptionId, bool includeHistory)
        {
            var subscription = new SubscriptionDataContractV2();

            try
            {
                lock (m_device)
                {
                    // Same device call as GetSubscription, but the result is stored as returned
                    // instead of wrapped.
                    subscription.Subscription = m_device.GetSubscription(subscriptionId, includeHistory);
                    subscription.Error = new ErrorDataContract(ErrorCode.OK);
                }
            }

            catch (Exception e)
            {
                subscription.Error = ErrorDataContract.ErrorContractFactory(e);
            }

            return subscription;
        }






    #region IConfigurationServiceContractV3 Membres

    public ProfileListDataContractV3 GetAllProfilesV3()
    {
        var result = new ProfileListDataContractV3();
        // Placeholder list that the device result replaces; it is only read after a successful
        // fetch.
        var profiles = new List<Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ProfileData>();

        try
        {
            // Items is preset to an empty list so a failure during the device call still returns a
            // non-null Items.
            result.Items = new List<ProfileDataContractV3>();
            // The lock covers only the device fetch; converting profiles happens after it is
            // released.
            lock (m_device)
            {
                profiles = m_device.GetAllProfiles();
            }

            // Each device ProfileData is converted through its Profile member into a V3 contract;
            // a null list from the device would throw here and become the error.
            result.Items = profiles.ConvertAll<ProfileDataContractV3>(p => new ProfileDataContractV3(p.Profile));
            // Success is marked with a parameterless ErrorDataContract here, not with
            // ErrorCode.OK.
            result.Error = new ErrorDataContract();
        }
        catch (Exception ex)
        {
            result.Error = ErrorDataContract.ErrorContractFactory(ex);
        }

        return result;
    }




    public ProfileDataContractV3 GetDefaultProfileV3()
    {
        var profile = new ProfileDataContractV3();
        // Serves only as a holder for the profile the device returns.
        var result = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ProfileData();

        try
        {
            lock (m_device)
            {
                result.Profile = m_device.GetDefaultProfile();
            }

            // On success the empty contract is replaced; on failure the one from the start is
            // returned carrying only the error.
            profile = new ProfileDataContractV3(result.Profile);
            profile.Error = new ErrorDataContract();
        }
        catch (Exception ex)
        {
            profile.Error = ErrorDataContract.ErrorContractFactory(ex);
        }

        return profile;
    }




    public ProfileDataContractV3 GetProfileByIDV3(int id)
    {
        var profile = new ProfileDataContractV3();
        var result = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ProfileData();

        try
        {
            lock (m_device)
            {
                result = m_device.GetProfileByID(id);
            }

            // A missing profile, either a null result or a null Profile, is reported as NOT_FOUND
            // instead of raising an exception.
            if (result != null && result.Profile != null)
            {
                profile = new ProfileDataContractV3(result.Profile);
                profile.Error = new ErrorDataContract();
            }
            else
            {
                profile.Error = new ErrorDataContract(ErrorCode.NOT_FOUND);
            }
        }
        catch (Exception ex)
        {
            profile.Error = ErrorDataContract.ErrorContractFactory(ex);
        }

        return profile;
    }




    public ResourceStreamDataContract GetResourceStreamByGuid(Guid resourceGuid)
    {
        var resourceStream = new ResourceStreamDataContract();

        try
        {
            lock (m_device)
            {
                // A null result from GetResourceStreamByGuid throws on .Resource and is caught; a
                // null Resource instead makes the method return null, so callers must handle a
                // null contract as well as an error.
                resourceStream.Stream = m_device.GetResourceStreamByGuid(resourceGuid).Resource;
                if (resourceStream.Stream == null)
                    return null;
            }

            resourceStream.Error = new ErrorDataContract();
        }
        catch (Exception ex)
        {
            resourceStream.Error = ErrorDataContract.ErrorContractFactory(ex);
        }

        return resourceStream;
    }




    public ErrorDataContract SetProfileV3(ProfileDataContractV3 profile)
    {
        // Starts as a parameterless contract, which is what a successful call returns unchanged.
        var errorContract = new ErrorDataContract();

        try
        {
            lock (m_device)
            {
                // Arguments are positional and must match SetProfile's parameter order; several
                // slots are fixed here rather than taken from the profile: a null, two true flags,
                // the BrarorenLight theme, 0, an empty extension list and false.
                m_device.SetProfile(
                    profile.ID
                   , profile.Name
                   , profile.Description
                   , profile.Password
                   , profile.ProtectClient
                   , profile.ProtectClientExit
                   , profile.ProtectSettings
                   , profile.ProtectDefaultGroup
                   , profile.OrderMode
                    , profile.DefaultGroupID
                   , profile.FavoriteID
                   , profile.TemperatureID
                   , null
                   , profile.Confirmations
                   , profile.DisplayFavoritesButtonsMode
                   , profile.DisplayOverviewMenuItem
                   , profile.DisplayGroupsMenuItem
                   , profile.DisplaySequencesMenuItem
                   , profile.DisplayCamerasMenuItem
                   , profile.DisplaySettingsMenuItem
                   , true
                   , true
                   , profile.Language
                   , profile.BackgroundID
                   , profile.IsDefaultProfile
                   , profile.AllowSequenceEdition
                   , GraphicalThemes.BrarorenLight
                    , 0
                    , new List<ProfileExtensionBO>(), false);
            }
        }
        catch (Exception ex)
        {
            errorContract = ErrorDataContract.ErrorContractFactory(ex);
        }

        return errorContract;
    }

    #endregion
        // Serialization is always XML here; the caller chooses the element types, publication
        // scope and compression.
        public HouseConfigurationDataContract GetHouseConfiguration(ElementTypeFlags elementTypes, PublicationScope publicationScope, bool compressed)
        {
            // Assigned either in the try or in the catch, so a null is never returned.
            HouseConfigurationDataContract houseConfiguration = null;

            try
            {
                Braroren.Open.Server.Devices.AbstractDevices.ADataContract.HouseConfigurationResult serviceResult;
                lock (m_device)
                {
                    serviceResult = m_device.GetHouseConfiguration(
                        new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.GetHouseConfigurationRequest(
                            elementTypes,
                            Enumerations.SerializerType.Xml,
                            publicationScope,
                            compressed));

                    // Version, compression flag and data are copied from the device result into
                    // the wire contract.
                    houseConfiguration = new HouseConfigurationDataContract(
                        serviceResult.HouseConfiguration.Version,
                        serviceResult.HouseConfiguration.Compressed,
                        serviceResult.HouseConfiguration.Data);

                    houseConfiguration.Error = new ErrorDataContract(ErrorCode.OK);
                }
            }
            catch (Exception ex)
            {
                // A fresh empty contract is created because the one assigned in the try may not
                // exist when the exception occurred.
                houseConfiguration = new HouseConfigurationDataContract();
                houseConfiguration.Error = ErrorDataContract.ErrorContractFactory(ex);
            }

            return houseConfiguration;
        }

    }
}
