/*
 * Client-side wrapper around a remote Ice history servant. Every remote call runs inside the
 * session's ExecuteAction, and a nonzero error code in the reply is handed to ExceptionManager.
 * Query methods build a GetHistoryItemsRequest of per-type sub-requests with optional Criteria
 * whose values go through one shared serializer, then cast the returned HistoryItem list to the
 * concrete type. Data methods read and write an item's byte payload, which is zipped UTF-8 text
 * for Tariff, Subscription and MeasureHistory and plain UTF-8 for other types. Pushed server
 * events are re-raised as two .NET events, and Clean drops the servant reference that all remote
 * methods read.
 */
using Ice;
using System;
using System.Collections.Generic;
using System.Text;
using Braroren.Framework.IO.Compression;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.CommunicationLayer.Clients.Exceptions;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Servants
{
    #region HistoryServantProxy
    public class HistoryServantProxy : IServantProxy
    {
        /// <summary>
        /// Shared by every instance; turns criteria values (ints, strings, DateTimes) into the
        /// value form each Criteria carries.
        /// </summary>
        private static readonly GenericSerializer SERIALIZER = new GenericSerializer();

        #region Private Attributes

        /// <summary>
        /// Runs every remote call; set once in the constructor.
        /// </summary>
        private readonly ClientSession m_Session;
        /// <summary>
        /// Not readonly because Clean sets it to null; each remote method reads it inside its
        /// ExecuteAction lambda, so they need a non-null servant at call time.
        /// </summary>
        private HistoryServantPrx m_HistoryServantPrx;

        #endregion

        #region Events

        public event EventHandler<HistoryItemsEventArgs> HistoryItemsChanged;

        /// <summary>
        /// Raises only when at least one handler is attached; the list from the server event is
        /// passed on as it is.
        /// </summary>
        private void FireHistoryItemsChangedEvent(List<HistoryItemOperation> historyItems)
        {
            if (HistoryItemsChanged != null)
                HistoryItemsChanged(this, new HistoryItemsEventArgs(historyItems));
        }

        public event EventHandler<HistoryItemsDataEventArgs> HistoryItemsDataChanged;

        private void FireHistoryItemsDataChangedEvent(List<HistoryItemData> itemData)
        {
            if (HistoryItemsDataChanged != null)
                HistoryItemsDataChanged(this, new HistoryItemsDataEventArgs(itemData));
        }
        #endregion

        #region Constructors

        public HistoryServantProxy(ClientSession session, HistoryServantPrx historyServant)
        {
            m_Session = session;
            m_HistoryServantPrx = historyServant;
        }

        /// <summary>
        /// Ice's checkedCast asks the remote object whether it supports the history servant
        /// interface and yields null if it does not, so this overload can leave the field null.
        /// </summary>
        public HistoryServantProxy(ClientSession session, ObjectPrx historyServant)
            : this(session, HistoryServantPrxHelper.checkedCast(historyServant))
        {
        }

        #endregion

        #region IServantProxy Members

        /// <summary>
        /// Fixed name, the same for every instance.
        /// </summary>
        public string ServantIdentity
        {
            get { return "HistoryServant"; }
        }

        /// <summary>
        /// A null sequence is ignored. Events are handled in the given order, each matching event
        /// raises its own handler call, and events of any other type are skipped.
        /// </summary>
        public void ProcessServerEvents(IEnumerable<ServerEvent> serverEvents)
        {
            if (serverEvents == null)
                return;

            foreach (var serverEvent in serverEvents)
            {
                // Type test by 'as': an event that is a HistoryItemsChangedServerEvent is handled
                // here and never reaches the data-changed check.
                var historyItemsChangedServerEvent = serverEvent as HistoryItemsChangedServerEvent;
                if (historyItemsChangedServerEvent != null)
                    FireHistoryItemsChangedEvent(historyItemsChangedServerEvent.HistoryItemOperations);
                else
                {
                    var historyItemsDataChanged = serverEvent as HistoryItemDataChangedServerEvent;
                    if (historyItemsDataChanged != null)
                        FireHistoryItemsDataChangedEvent(historyItemsDataChanged.HistoryDataItems);
                }
            }
        }

        public void Clean()
        {
            m_HistoryServantPrx = null;
        }

        #endregion
        #region Methods

        /// <summary>
        /// Central query used by almost every read below: ExecuteAction runs the lambda and returns
        /// its value.
        /// </summary>
        public List<HistoryItem> GetHistoryItems(GetHistoryItemsRequest request)
        {
            return m_Session.ExecuteAction(() =>
                {
                    var result = m_HistoryServantPrx.GetHistoryItems(request);

                    if (result.RequestResult.ErrorCode != 0)
                    {
                        // ExceptionManager is given the whole result; the null return below runs
                        // only if that call comes back without throwing.
                        ExceptionManager.ThrowGetHistoryItemsException(result);
                        return null;
                    }

                    return result.HistoryItems;
                });
        }

        /// <summary>
        /// Asks for all six item types in one round trip, each with a null criteria list. Usage and
        /// EnergyGathering always pass false for data, whatever includeData is.
        /// </summary>
        public List<HistoryItem> GetAllHistoryItems(bool includeData)
        {
            return GetHistoryItems(new GetHistoryItemsRequest(new List<GetHistoryItemRequest>()
                {
                    new GetHistoryItemRequest(null, (int)HistoryItemType.DeviceProperty, includeData),
                    new GetHistoryItemRequest(null, (int)HistoryItemType.MeasureHistory, includeData),
                    new GetHistoryItemRequest(null, (int)HistoryItemType.Subscription, includeData),
                    new GetHistoryItemRequest(null, (int)HistoryItemType.Tariff, includeData),
                    new GetHistoryItemRequest(null, (int)HistoryItemType.Usage, false),
                    new GetHistoryItemRequest(null, (int)HistoryItemType.EnergyGathering, false)
                }));
        }

        public List<Usage> GetAllUsages()
        {
            var historyItems = GetHistoryItems(new GetHistoryItemsRequest(new List<GetHistoryItemRequest>()
                {
                    new GetHistoryItemRequest(null, (int)HistoryItemType.Usage, false)
                }));

            // ConvertAll with 'as' keeps the list length; any returned item that is not a Usage
            // becomes a null entry instead of causing an exception.
            return historyItems.ConvertAll<Usage>(obj => obj as Usage);
        }

        public List<EnergyGathering> GetAllEnergyGatherings()
        {
            var historyItems = GetHistoryItems(new GetHistoryItemsRequest(new List<GetHistoryItemRequest>()
                {
                    new GetHistoryItemRequest(null, (int)HistoryItemType.EnergyGathering, false)
                }));

            return historyItems.ConvertAll<EnergyGathering>(obj => obj as EnergyGathering);
        }

        public List<Tariff> GetAllTariffs(bool includeData)
        {
            var historyItems = GetHistoryItems(new GetHistoryItemsRequest(new List<GetHistoryItemRequest>()
                {
                    new GetHistoryItemRequest(null, (int)HistoryItemType.Tariff, includeData)
                }));

            return historyItems.ConvertAll<Tariff>(obj => obj as Tariff);
        }

        public List<SubscriptionV2> GetAllSubscriptions(bool includeData)
        {
            var historyItems = GetHistoryItems(new GetHistoryItemsRequest(new List<GetHistoryItemRequest>()
                {
                    new GetHistoryItemRequest(null, (int)HistoryItemType.Subscription, includeData)
                }));

            return historyItems.ConvertAll<SubscriptionV2>(obj => obj as SubscriptionV2);
        }

        public List<DevicePropertyV2> GetAllDeviceProperties(bool includeData)
        {
            var historyItems = GetHistoryItems(new GetHistoryItemsRequest(new List<GetHistoryItemRequest>()
                {
                    new GetHistoryItemRequest(null, (int)HistoryItemType.DeviceProperty, includeData)
                }));

            return historyItems.ConvertAll<DevicePropertyV2>(obj => obj as DevicePropertyV2);
        }

        public List<MeasureHistory> GetAllMeasureHistories()
        {
            var historyItems = GetHistoryItems(new GetHistoryItemsRequest(new List<GetHistoryItemRequest>()
                {
                    new GetHistoryItemRequest(null, (int)HistoryItemType.MeasureHistory, false)
                }));

            return historyItems.ConvertAll<MeasureHistory>(obj => obj as MeasureHistory);
        }

        /// <summary>
        /// Builds one sub-request with an empty criteria list and adds a single id criterion chosen
        /// by type, e.g. GetTariffById(7, false) sends Criteria("TariffId", serialized 7) with type
        /// Tariff. For Usage or EnergyGathering no criterion is added, so the request has no id
        /// filter. Returns the first item, or default(T), which is null here, when the list is null
        /// or empty.
        /// </summary>
        private T GetHistoryItemById<T>(int id, HistoryItemType type, bool includeData) where T : HistoryItem
        {
            T result = default(T);

            GetHistoryItemsRequest request = new GetHistoryItemsRequest(new List<GetHistoryItemRequest>()
                {
                    new GetHistoryItemRequest(new List<Criteria>(), (int)type, includeData)
                });

            // Criteria names must match the type: each id is sent under a name tied to its item
            // type.
            switch (type)
            {
                case HistoryItemType.DeviceProperty:
                    request.GetHistoryItems[0].Criterias.Add(new Criteria("DevicePropertyId", SERIALIZER.Serialize(id)));
                    break;
                case HistoryItemType.MeasureHistory:
                    request.GetHistoryItems[0].Criterias.Add(new Criteria("MeasureHistoryId", SERIALIZER.Serialize(id)));
                    break;
                case HistoryItemType.Subscription:
                    request.GetHistoryItems[0].Criterias.Add(new Criteria("SubscriptionId", SERIALIZER.Serialize(id)));
                    break;
                case HistoryItemType.Tariff:
                    request.GetHistoryItems[0].Criterias.Add(new Criteria("TariffId", SERIALIZER.Serialize(id)));
                    break;
            }

            var results = GetHistoryItems(request);

            if (results != null && results.Count > 0)
                result = (T)results[0];

            return result;
        }

        public Tariff GetTariffById(int id, bool includeData)
        {
            return GetHistoryItemById<Tariff>(id, HistoryItemType.Tariff, includeData);
        }

        public SubscriptionV2 GetSubscriptionById(int id, bool includeData)
        {
            return GetHistoryItemById<SubscriptionV2>(id, HistoryItemType.Subscription, includeData);
        }

        public DeviceProperty GetDevicePropertyById(int id, bool includeData)
        {
            // T is DeviceProperty here, so the hard cast in GetHistoryItemById needs the returned
            // item to be a DeviceProperty.
            return GetHistoryItemById<DeviceProperty>(id, HistoryItemType.DeviceProperty, includeData);
        }

        public MeasureHistory GetMeasureHistoryById(int id, bool includeData)
        {
            return GetHistoryItemById<MeasureHistory>(id, HistoryItemType.MeasureHistory, includeData);
        }

        /// <summary>
        /// Filters tariffs by the owning subscription; returns null when the server list is null,
        /// otherwise one entry per item, with null for items that are not a Tariff.
        /// </summary>
        public List<Tariff> GetTariffsBySubscriptionId(int id, bool includeData)
        {
            List<Tariff> result = null;

            GetHistoryItemsRequest request = new GetHistoryItemsRequest(new List<GetHistoryItemRequest>()
                {
                    new GetHistoryItemRequest(
                        new List<Criteria>()
                            {
                                new Criteria("SubscriptionId", SERIALIZER.Serialize(id))
                            }, (int)HistoryItemType.Tariff, includeData)
                });

            var historyItems = GetHistoryItems(request);

            if (historyItems != null)
                result = historyItems.ConvertAll<Tariff>(obj => obj as Tariff);


            return result;
        }

        /// <summary>
        /// Measure histories are always asked for without their data payload; use
        /// GetMeasureHistoryData to read it.
        /// </summary>
        public List<MeasureHistory> GetMeasureHistoriesByDevicePropertyId(int devicePropertyId)
        {
            var historyItems = GetHistoryItems(new GetHistoryItemsRequest(new List<GetHistoryItemRequest>()
                {
                    new GetHistoryItemRequest(
                        new List<Criteria>()
                            {
                                new Criteria("DevicePropertyId", SERIALIZER.Serialize(devicePropertyId))
                            }
                        , (int)HistoryItemType.MeasureHistory, false)
                }));

            if (historyItems != null)
                return historyItems.ConvertAll<MeasureHistory>(obj => obj as MeasureHistory);

            return null;
        }

        /// <summary>
        /// Sends the two dates as criteria exactly as passed; the code does not compare them or
        /// convert their kind.
        /// </summary>
        public List<MeasureHistory> GetMeasureHistoriesByDevicePropertyIdAndDates(int devicePropertyId, DateTime startDate, DateTime endDate)
        {
            var historyItems = GetHistoryItems(new GetHistoryItemsRequest(new List<GetHistoryItemRequest>()
                {
                    new GetHistoryItemRequest(
                        new List<Criteria>()
                            {
                                new Criteria("DevicePropertyId", SERIALIZER.Serialize(devicePropertyId)),
                                new Criteria("StartDate", SERIALIZER.Serialize(startDate)),
                                new Criteria("EndDate", SERIALIZER.Serialize(endDate))
                            }
                        , (int)HistoryItemType.MeasureHistory, false)
                }));

            if (historyItems != null)
                return historyItems.ConvertAll<MeasureHistory>(obj => obj as MeasureHistory);

            return null;
        }

        /// <summary>
        /// Null when the server list is null; items that are not DeviceProperty become null
        /// entries.
        /// </summary>
        public List<DeviceProperty> GetDevicePropertiesByDeviceUrn(string deviceUrn, bool includeData)
        {
            var historyItems = GetHistoryItems(new GetHistoryItemsRequest(new List<GetHistoryItemRequest>()
                {
                    new GetHistoryItemRequest(
                        new List<Criteria>()
                            {
                                new Criteria("DeviceUrn", SERIALIZER.Serialize(deviceUrn))
                            }
                        , (int)HistoryItemType.DeviceProperty, includeData)
                }));

            if (historyItems != null)
                return historyItems.ConvertAll<DeviceProperty>(obj => obj as DeviceProperty);

            return null;
        }

        /// <summary>
        /// Two criteria together; only the first returned item is used, and it becomes null if it
        /// is not a DeviceProperty.
        /// </summary>
        public DeviceProperty GetDevicePropertyByDeviceUrnAndPropertyName(string deviceUrn, string propertyName, bool includeData)
        {
            DeviceProperty result = null;

            GetHistoryItemsRequest request = new GetHistoryItemsRequest(new List<GetHistoryItemRequest>()
                {
                    new GetHistoryItemRequest(
                        new List<Criteria>()
                            {
                                new Criteria("DeviceUrn", SERIALIZER.Serialize(deviceUrn)),
                                new Criteria("PropertyName", SERIALIZER.Serialize(propertyName))
                            }
                        , (int)HistoryItemType.DeviceProperty, includeData)
                });

            var historyItems = GetHistoryItems(request);

            if (historyItems != null && historyItems.Count > 0)
                result = historyItems[0] as DeviceProperty;

            return result;
        }

        /// <summary>
        /// Fetches one named payload of one item. The result stays null when the error code is
        /// nonzero and ExceptionManager returns without throwing.
        /// </summary>
        public HistoryItemData GetHistoryItemData(int id, HistoryItemType type, string dataName)
        {
            return m_Session.ExecuteAction(() =>
                {
                    HistoryItemData result = null;
                    var resultContainer = m_HistoryServantPrx.GetHistoryItemData(new GetHistoryItemDataRequest((int)type, dataName, id));

                    if (resultContainer.RequestResult.ErrorCode != 0)
                        ExceptionManager.ThrowGetHistoryItemDataException(resultContainer);
                    else
                        result = resultContainer.ItemData;

                    return result;
                });
        }

        /// <summary>
        /// Returns an empty string when there is no item data, a null byte array or a zero-length
        /// one. Otherwise the bytes are unzipped and decoded as UTF-8 for Tariff, Subscription and
        /// MeasureHistory, and decoded as UTF-8 directly for other types, e.g. a DeviceProperty
        /// "SchedulationDefinition" payload.
        /// </summary>
        private string GetHistoryItemDataInternal(int id, HistoryItemType type, string dataName)
        {
            string result = string.Empty;

            var historyItemData = GetHistoryItemData(id, type, dataName);

            if (historyItemData != null
                    && historyItemData.Data != null && historyItemData.Data.Length > 0)
            {
                // This type grouping has to stay the same as the one in
                // SetHistoryItemDataInternal, or stored payloads would be decoded in a different
                // form from the one they were written in.
                switch (type)
                {
                    case HistoryItemType.Tariff:
                    case HistoryItemType.Subscription:
                    case HistoryItemType.MeasureHistory:
                        {
                            try
                            {
                                var bytes = DataZipper.UnzipData(historyItemData.Data);
                                result = Encoding.UTF8.GetString(bytes, 0, bytes.Length);
                            }
                            catch (System.Exception ex)
                            {
                                // An unzip failure is reported through the same exception path as
                                // a server error, with UnknownError and the original exception
                                // message as detail.
                                int errorCode = (int)ErrorCode.UnknownError;
                                var errors = new List<ResultContent>();
                                errors.Add(new ResultContent((int)ErrorCode.UnknownError, "HistoryServant: Error occurred while trying to unzip data", (int)ErrorSourceType.Other, ex.Message));

                                ExceptionManager.ThrowGetHistoryItemDataException(new GetHistoryItemDataResult(null, new ResultContainer(errorCode, errors)));
                            }
                        }
                        break;
                    default:
                        result = Encoding.UTF8.GetString(historyItemData.Data, 0, historyItemData.Data.Length);
                        break;
                }

            }

            return result;
        }

        public string GetTariffHistoryData(int id)
        {
            return GetHistoryItemDataInternal(id, HistoryItemType.Tariff, string.Empty);
        }

        public string GetSubscriptionTariffHistory(int id)
        {
            return GetHistoryItemDataInternal(id, HistoryItemType.Subscription, string.Empty);
        }

        /// <summary>
        /// Device properties have more than one payload, so they are picked by data name and stored
        /// unzipped.
        /// </summary>
        public string GetDevicePropertySchedulationDefinition(int id)
        {
            return GetHistoryItemDataInternal(id, HistoryItemType.DeviceProperty, "SchedulationDefinition");
        }

        public string GetDevicePropertyMeasureReferenceModes(int id)
        {
            return GetHistoryItemDataInternal(id, HistoryItemType.DeviceProperty, "MeasureReferenceModes");
        }

        public string GetMeasureHistoryData(int id)
        {
            return GetHistoryItemDataInternal(id, HistoryItemType.MeasureHistory, string.Empty);
        }

        /// <summary>
        /// The servant answers with a bare ResultContainer here, so its ErrorCode is checked
        /// directly.
        /// </summary>
        public void SetHistoryItemData(HistoryItemData data)
        {
            m_Session.ExecuteAction(() =>
            {
                var result = m_HistoryServantPrx.SetHistoryItemData(new SetHistoryItemDataRequest(data));
                if (result.ErrorCode != 0)
                    ExceptionManager.ThrowMethodException(result);
            });
        }

        /// <summary>
        /// Write side of GetHistoryItemDataInternal: null or empty content sends a null payload.
        /// Otherwise Tariff, Subscription and MeasureHistory content is UTF-8 encoded then zipped,
        /// and other types are only UTF-8 encoded.
        /// </summary>
        private void SetHistoryItemDataInternal(int id, HistoryItemType type, string dataName, string content)
        {
            byte[] hiData = null;

            if (!string.IsNullOrEmpty(content))
            {
                switch (type)
                {
                    case HistoryItemType.Tariff:
                    case HistoryItemType.Subscription:
                    case HistoryItemType.MeasureHistory:
                        {
                            try
                            {
                                hiData = DataZipper.ZipData(Encoding.UTF8.GetBytes(content));
                            }
                            catch (System.Exception)
                            {
                                // A zip failure is reported as UnknownError with no error list;
                                // hiData stays null if ExceptionManager returns without throwing.
                                ExceptionManager.ThrowMethodException(new ResultContainer((int)ErrorCode.UnknownError, null));
                            }
                        }
                        break;
                    default:
                        hiData = Encoding.UTF8.GetBytes(content);
                        break;
                }
            }

            // The item is addressed by type, data name and id, the same triple GetHistoryItemData
            // sends.
            SetHistoryItemData(new HistoryItemData((int)type, dataName, id, hiData));
        }

        public void SetTariffHistoryData(int id, string content)
        {
            SetHistoryItemDataInternal(id, HistoryItemType.Tariff, string.Empty, content);
        }

        public void SetSubscriptionTariffHistory(int id, string content)
        {
            SetHistoryItemDataInternal(id, HistoryItemType.Subscription, string.Empty, content);
        }

        public void SetDevicePropertySchedulationDefinition(int id, string content)
        {
            SetHistoryItemDataInternal(id, HistoryItemType.DeviceProperty, "SchedulationDefinition", content);
        }

        public void SetDevicePropertyMeasureReferenceModes(int id, string content)
        {
            SetHistoryItemDataInternal(id, HistoryItemType.DeviceProperty, "MeasureReferenceModes", content);
        }

        /// <summary>
        /// Batch write of several items in one remote call; a nonzero code is reported once for the
        /// whole batch.
        /// </summary>
        public void SetHistoryItems(SetHistoryItemsRequest request)
        {
            m_Session.ExecuteAction(() =>
            {
                var result = m_HistoryServantPrx.SetHistoryItems(request);
                if (result.ErrorCode != 0)
                    ExceptionManager.ThrowMethodException(result);
            });
        }

        /// <summary>
        /// Single-item write; SetTariff sends the same call.
        /// </summary>
        public void SetHistoryItem(SetHistoryItemRequest request)
        {
            m_Session.ExecuteAction(() =>
            {
                var result = m_HistoryServantPrx.SetHistoryItem(request);
                if (result.ErrorCode != 0)
                    ExceptionManager.ThrowMethodException(result);
            });
        }

        /// <summary>
        /// Read-modify-write in two separate ExecuteAction calls: fetches the tariff without its
        /// data, changes Cost, then writes the whole item back. If no tariff matches, GetTariffById
        /// returns null and the Cost assignment throws NullReferenceException.
        /// </summary>
        public void SetTariffCost(int tariffId, double cost)
        {
            var tariff = GetTariffById(tariffId, false);

            tariff.Cost = cost;

            SetTariff(tariff);
        }

        /// <summary>
        /// Wraps the tariff in a SetHistoryItemRequest, so it takes the same server path as
        /// SetHistoryItem.
        /// </summary>
        public void SetTariff(Tariff tariff)
        {
            m_Session.ExecuteAction(() =>
            {
                SetHistoryItemRequest setHistoryItemRequest = new SetHistoryItemRequest(tariff);

                var result = m_HistoryServantPrx.SetHistoryItem(setHistoryItemRequest);
                if (result.ErrorCode != 0)
                    ExceptionManager.ThrowMethodException(result);
            });
        }
        #endregion

    }

    #endregion
}
