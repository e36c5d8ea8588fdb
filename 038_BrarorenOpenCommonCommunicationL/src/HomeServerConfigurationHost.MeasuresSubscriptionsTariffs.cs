/*
 * Exposes the measure-history, subscription and tariff operations of the socket configuration host
 * by forwarding each call to the device engine's HomeServer, cast to
 * IMeasuringConfigurationService. Every method follows one pattern: build the response contract,
 * call the service, then either set an OK error contract or convert the caught exception into an
 * error contract and log it under a "MeasuringManager" label. Callers therefore learn of failures
 * through the Error field, not through exceptions. Subscription calls convert between
 * SubscriptionBO and SubscriptionBOV2 at this boundary, while tariff and measure objects pass
 * through unchanged. The only shared state used is m_DeviceEngine and the logger.
 */
using System;
using System.Collections.Generic;

using log4net;
using Braroren.Open.Server.Engine.DeviceEngine;
using System.Xml.Serialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Portal.PortalConnection;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;



namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    public partial class HomeServerConfigurationHost : ASocketHost, IContainerServiceContractV3, IContainerServiceContractV2, IContainerServiceContract,
         IETSInstallationServiceContract, IMeasuringServiceContractV3, IMeasuringServiceContractV2, IMeasuringServiceContract, IEasyServiceContract, IDatabaseServiceContractV2,
         IDatabaseServiceContract, IDisposable, IHouseStatusServiceContract, IKnxDevicesServiceContract, INotificationServiceContract,
         IProfileServiceContractV9, IProfileServiceContractV8, IProfileServiceContractV7, IProfileServiceContractV6, IProfileServiceContractV5,
         IProfileServiceContractV4, IProfileServiceContractV3, IProfileServiceContractV2, IProfileServiceContract, IResourceServiceContract, ISequenceServiceContract, 
         ISettingsServiceContractV5, ISettingsServiceContractV4, ISettingsServiceContractV3, ISettingsServiceContractV2,
        ISettingsServiceContract, ISystemServiceContractV3, IExtendedSystemServiceContract, ISystemServiceContract, IVideoCamerasServiceContractV4, IVideoCamerasServiceContractV3, 
        IVideoCamerasServiceContractV2, IVideoCamerasServiceContract
    {
        #region Measuring

        /// <summary>
        /// Returns every measure history for one device property, with includeReferenceModes passed
        /// to the service unchanged; on failure the MeasuresHistory property is not assigned by
        /// this method and only Error carries the outcome.
        /// </summary>
        public MeasuresHistoryDataContract GetMeasureHistoriesByDevicePropertyId(int devicepropertyId, bool includeReferenceModes)
        {
            // The response is created before the try block so the catch block has an object to
            // attach the error to and the method always returns a non-null contract.
            MeasuresHistoryDataContract mMeasuresHistoryDataContract = new MeasuresHistoryDataContract();
            try
            {
                // The cast sits inside the try, so a HomeServer that does not implement
                // IMeasuringConfigurationService raises an InvalidCastException that is caught. A
                // null HomeServer casts to null and fails on the call, which is caught the same
                // way.
                mMeasuresHistoryDataContract.MeasuresHistory = ((IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).GetMeasureHistoriesByDevicePropertyId(devicepropertyId, includeReferenceModes);
                // The OK status is set only after the service call returns. If the call throws,
                // this line is skipped and the catch block supplies the error instead.
                mMeasuresHistoryDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                // ExceptionConverter maps the exception to the error contract returned to the
                // client. The full exception is kept only in the log on the next line.
                mMeasuresHistoryDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager GetMeasureHistoriesByDevicePropertyId", ex);
            }
            return mMeasuresHistoryDataContract;
        }

        /// <summary>
        /// Same as the unbounded query, but limited to the startDate to endDate range. The range is
        /// passed through without checking here, so ordering and inclusiveness are decided by the
        /// service.
        /// </summary>
        public MeasuresHistoryDataContract GetMeasureHistoriesByDevicePropertyIdAndDate(int devicepropertyId, bool includeReferenceModes, DateTime startDate, DateTime endDate)
        {
            MeasuresHistoryDataContract mMeasuresHistoryDataContract = new MeasuresHistoryDataContract();
            try
            {
                mMeasuresHistoryDataContract.MeasuresHistory = ((IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).GetMeasureHistoriesByDevicePropertyIdAndDate(devicepropertyId, includeReferenceModes, startDate, endDate);
                mMeasuresHistoryDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                mMeasuresHistoryDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager GetMeasureHistoriesByDevicePropertyIdAndDate", ex);
            }
            return mMeasuresHistoryDataContract;
        }

        /// <summary>
        /// Creates a measure history for the device property starting at startDate, and returns the
        /// object the service reports back so the client gets whatever identifiers it assigned.
        /// </summary>
        public MeasureHistoryDataContract AddMeasureHistory(int devicepropertyId, DateTime startDate)
        {
            MeasureHistoryDataContract mMeasureHistoryDataContract = new MeasureHistoryDataContract();
            try
            {
                mMeasureHistoryDataContract.MeasureHistory = ((IMeasuringConfigurationService)this.m_DeviceEngine.HomeServer).AddMeasureHistory(devicepropertyId, startDate);
                mMeasureHistoryDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                mMeasureHistoryDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager AddMeasureHistory", ex);
            }
            return mMeasureHistoryDataContract;
        }

        /// <summary>
        /// Removes histories for a batch of device property ids in one service call. Handling of a
        /// null, empty or duplicate-containing list is left to the service.
        /// </summary>
        public ErrorDataContract RemoveMeasureHistory(List<int> devicepropertiesId)
        {
            // This placeholder is overwritten on both the success and failure paths, so its
            // default value never reaches the caller.
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).RemoveMeasureHistory(devicepropertiesId);
                error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager RemoveMeasureHistory", ex);
            }
            return error;
        }


        /// <summary>
        /// Despite its plural name, deviceProperties is a single device property id, and its
        /// histories are removed through the service.
        /// </summary>
        public ErrorDataContract RemoveMeasureHistoryByDevicePropertyId(int deviceProperties)
        {
            ErrorDataContract error = new ErrorDataContract();
            try
            {
                ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).RemoveMeasureHistoryByDevicePropertyId(deviceProperties);
                error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager RemoveMeasureHistoryByDevicePropertyId", ex);
            }
            return error;
        }

        /// <summary>
        /// Fetches the stored data of one measure history identified by measureId and wraps it in
        /// MeasureDataHistoryDataContract.
        /// </summary>
        public MeasureDataHistoryDataContract GetMeasureHistoryData(int measureId)
        {
            MeasureDataHistoryDataContract mMeasureDataHistoryDataContract = new MeasureDataHistoryDataContract();
            try
            {
                mMeasureDataHistoryDataContract.MeasureHistory = ((IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).GetMeasureHistoryData(measureId);
                mMeasureDataHistoryDataContract.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                mMeasureDataHistoryDataContract.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager GetMeasureHistoryData", ex);
            }
            return mMeasureDataHistoryDataContract;
        }


        /// <summary>
        /// Reports a size figure for all measures as an integer in resp.integer. The unit is
        /// whatever the service returns.
        /// </summary>
        public IntegerDataContract GetMeasuresSize()
        {
            IntegerDataContract resp = new IntegerDataContract();
            try
            {
                resp.integer = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).GetMeasuresSize();
                resp.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager GetMeasuresSize", ex);
            }
            return resp;
        }

        /// <summary>
        /// Same as GetMeasuresSize but restricted to one device property. A failure leaves
        /// resp.integer unassigned here, so clients must check Error before reading it.
        /// </summary>
        public IntegerDataContract GetMeasureSize(int devicePropertyId)
        {
            IntegerDataContract resp = new IntegerDataContract();
            try
            {
                resp.integer = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).GetMeasureSize(devicePropertyId);
                resp.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager GetMeasureSize", ex);
            }
            return resp;
        }

        /// <summary>
        /// Returns all subscriptions, optionally with history, converted from the service's
        /// SubscriptionBOV2 type to the SubscriptionBO type of this contract.
        /// </summary>
        public SubscriptionsDataContract GetSubscriptions(bool includeHistory)
        {
            SubscriptionsDataContract resp = new SubscriptionsDataContract();
            try
            {
                // ConvertAll builds a new list with one SubscriptionBO per SubscriptionBOV2, in
                // the same order; three V2 items yield three BO items. If the service returned
                // null, the ConvertAll call throws and is reported through Error.
                resp.Subscriptions = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).GetSubscriptions(includeHistory).
                    ConvertAll(delegate(SubscriptionBOV2 s) { return new SubscriptionBO(s); }
                        );
                resp.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager GetSubscriptions", ex);
            }
            return resp;
        }

        /// <summary>
        /// Loads one subscription by id and wraps the returned SubscriptionBOV2 in a SubscriptionBO
        /// before it goes on the wire.
        /// </summary>
        public SubscriptionDataContract GetSubscription(int subscriptionId, bool includeHistory)
        {
            SubscriptionDataContract resp = new SubscriptionDataContract();
            try
            {
                resp.Subscription = new SubscriptionBO(((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).GetSubscription(subscriptionId, includeHistory));
                resp.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager GetSubscription", ex);
            }
            return resp;
        }

        /// <summary>
        /// Creates a subscription from a name and measure type. The client cannot choose the
        /// read-only flag, because it is derived from the type below.
        /// </summary>
        public SubscriptionDataContract AddSubscription(string subscriptionName, MeasureDataType subscriptionType)
        {
            SubscriptionDataContract resp = new SubscriptionDataContract();
            try
            {
                // Counter subscriptions are created read-only: MeasureDataType.Counter gives true,
                // and any other type gives false. The fourth argument to AddSubscription is always
                // false from this entry point.
                bool readonlyValue = subscriptionType == MeasureDataType.Counter;

                resp.Subscription = new SubscriptionBO(((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).AddSubscription(subscriptionName, subscriptionType, readonlyValue, false));
                resp.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager AddSubscription", ex);
            }
            return resp;
        }

        /// <summary>
        /// Updates a subscription by converting the client's SubscriptionBO into a SubscriptionBOV2
        /// before calling the service. ignoreByteArray is passed through unchanged.
        /// </summary>
        public ErrorDataContract SetSubscription(SubscriptionBO subscription, bool ignoreByteArray)
        {
            // resp starts as null but is assigned on both the success and catch paths before it is
            // returned.
            ErrorDataContract resp = null;
            try
            {
                ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).SetSubscription(new SubscriptionBOV2(subscription), ignoreByteArray);
                resp = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager SetSubscription", ex);
            }
            return resp;
        }

        /// <summary>
        /// Removes several subscriptions in one service call. No list validation happens at this
        /// layer.
        /// </summary>
        public ErrorDataContract RemoveSubscriptions(List<int> subscriptionsId)
        {
            ErrorDataContract resp = null;
            try
            {
                ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).RemoveSubscriptions(subscriptionsId);
                resp = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager RemoveSubscriptions", ex);
            }
            return resp;
        }

        /// <summary>
        /// Returns the stored tariff history of one subscription in a
        /// SubscriptionHistoryDataContract.
        /// </summary>
        public SubscriptionHistoryDataContract GetSubscriptionTariffHistory(int subscriptionId)
        {
            SubscriptionHistoryDataContract resp = new SubscriptionHistoryDataContract();
            try
            {
                resp.SubscriptionHistory = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).GetSubscriptionTariffHistory(subscriptionId);
                resp.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager GetSubscriptionTariffHistory", ex);
            }
            return resp;
        }

        /// <summary>
        /// Stores a tariff history for a subscription as a raw byte array. The bytes are not
        /// inspected or validated here, and their format is whatever the service accepts.
        /// </summary>
        public ErrorDataContract SetSubscriptionTariffHistory(int subscriptionId, byte[] tariffHistory)
        {
            ErrorDataContract resp = null;
            try
            {
                ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).SetSubscriptionTariffHistory(subscriptionId, tariffHistory);
                resp = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager SetSubscriptionTariffHistory", ex);
            }
            return resp;
        }


        /// <summary>
        /// Reports an overall size figure for subscriptions in resp.integer. On failure the value
        /// is not assigned by this method.
        /// </summary>
        public IntegerDataContract GetSubscriptionsSize()
        {
            IntegerDataContract resp = new IntegerDataContract();
            try
            {
                resp.integer = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).GetSubscriptionsSize();
                resp.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager GetSubscriptionsSize", ex);
            }
            return resp;
        }

        /// <summary>
        /// Same as GetSubscriptionsSize but for a single subscription identified by subscriptionId.
        /// </summary>
        public IntegerDataContract GetSubscriptionSize(int subscriptionId)
        {
            IntegerDataContract resp = new IntegerDataContract();
            try
            {
                resp.integer = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).GetSubscriptionSize(subscriptionId);
                resp.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager GetSubscriptionSize", ex);
            }
            return resp;
        }


        /// <summary>
        /// Returns all tariffs, optionally with history. Unlike subscriptions, the service's list
        /// is placed in the contract as is, without type conversion.
        /// </summary>
        public TariffsDataContract GetTariffs(bool includeHistory)
        {
            TariffsDataContract resp = new TariffsDataContract();
            try
            {
                // No ConvertAll step is needed here because the service's return value is assigned
                // directly to resp.Tariffs.
                resp.Tariffs = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).GetTariffs(includeHistory);
                resp.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager GetTariffs", ex);
            }
            return resp;
        }

        /// <summary>
        /// Loads one tariff by id, optionally including its history, and assigns the service's
        /// object straight to resp.Tariff.
        /// </summary>
        public TariffDataContract GetTariff(int tariffId, bool includeHistory)
        {
            TariffDataContract resp = new TariffDataContract();
            try
            {
                resp.Tariff = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).GetTariff(tariffId, includeHistory);
                resp.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager GetTariff", ex);
            }
            return resp;
        }

        /// <summary>
        /// Creates a named tariff attached to the given subscription and returns the service's new
        /// tariff object. Whether the subscription exists is checked, if at all, by the service.
        /// </summary>
        public TariffDataContract AddTariff(string name, int subscriptionId)
        {
            TariffDataContract resp = new TariffDataContract();
            try
            {

                resp.Tariff = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).AddTariff(name, subscriptionId);
                resp.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager AddTariff", ex);
            }
            return resp;
        }

        /// <summary>
        /// Updates a tariff by passing the client's TariffBO object directly to the service, with
        /// ignoreByteArray forwarded unchanged.
        /// </summary>
        public ErrorDataContract SetTariff(TariffBO tariff, bool ignoreByteArray)
        {
            ErrorDataContract resp = null;
            try
            {
                ((IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).SetTariff(tariff, ignoreByteArray);
                resp = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager SetTariff", ex);
            }
            return resp;
        }

        /// <summary>
        /// Sets the current cost of a tariff. The double is forwarded without range or sign checks,
        /// so values such as zero or negative costs reach the service unchanged.
        /// </summary>
        public ErrorDataContract SetTariffCurrentCost(int tariffId, double cost)
        {
            ErrorDataContract resp = null;
            try
            {
                ((IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).SetTariffCurrentCost(tariffId, cost);
                resp = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager SetTariffCurrentCost", ex);
            }
            return resp;
        }

        /// <summary>
        /// Removes several tariffs in one service call. Failures are reported through the returned
        /// error contract.
        /// </summary>
        public ErrorDataContract RemoveTariffs(List<int> tariffsId)
        {
            ErrorDataContract resp = null;
            try
            {
                ((IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).RemoveTariffs(tariffsId);
                resp = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager RemoveTariffs", ex);
            }
            return resp;
        }

        /// <summary>
        /// Returns the stored cost history of one tariff in a TariffHistoryDataContract.
        /// </summary>
        public TariffHistoryDataContract GetTariffCostHistory(int tariffId)
        {
            TariffHistoryDataContract resp = new TariffHistoryDataContract();
            try
            {
                resp.TariffHistory = ((IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).GetTariffCostHistory(tariffId);
                resp.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager GetTariffCostHistory", ex);
            }
            return resp;
        }

        /// <summary>
        /// Stores a tariff cost history as a raw byte array that is passed through untouched,
        /// mirroring SetSubscriptionTariffHistory.
        /// </summary>
        public ErrorDataContract SetTariffCostHistory(int tariffId, byte[] tariffCostHistory)
        {
            ErrorDataContract resp = null;
            try
            {
                ((IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).SetTariffCostHistory(tariffId, tariffCostHistory);
                resp = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager SetTariffCostHistory", ex);
            }
            return resp;
        }

        /// <summary>
        /// Reports a size figure for all tariffs in resp.integer, using the same success and
        /// failure handling as the other size queries.
        /// </summary>
        public IntegerDataContract GetTariffsSize() 
        {
            IntegerDataContract resp = new IntegerDataContract();
            try
            {
                resp.integer = ((Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces.IMeasuringConfigurationService)(this.m_DeviceEngine.HomeServer)).GetTariffsSize();
                resp.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (Exception ex)
            {
                resp.Error = ExceptionConverter.ExceptionToErrorContract(ex);
                logger.Error("MeasuringManager GetTariffsSize", ex);
            }
            return resp;
        } 

        #endregion

    }
}
