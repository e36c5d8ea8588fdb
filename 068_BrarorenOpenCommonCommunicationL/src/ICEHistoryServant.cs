/*
 * Exposes the home server's history objects (tariffs, subscriptions, energy gatherings, usages,
 * device properties, measure histories) and their raw data blobs over Ice, in both directions. The
 * constructor attaches seven home-server event handlers, and each one wraps the changed object in
 * a one-element server event that the session servant fires; Clean detaches the same seven.
 * Incoming calls are checked against the session servant using this servant's identity and the
 * caller's Ice identity. They then convert Ice contract objects into server request or business
 * objects, call the home server, and convert the answer back. Exceptions during that path become
 * UnknownError results. Dates and time spans cross as strings through one invariant-culture
 * serializer, with dates relabelled Local before they are serialized.
 */
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.CommunicationLayer.Contracts.Enumerations;
using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.EngineInterface;
using Ice;
using log4net;
using System;
using System.Collections.Generic;

namespace Braroren.Open.Common.CommunicationLayer.ICEHosts
{
  /// <summary>
  /// Ice servant for the history interface. IServant lets the host obtain its proxy through
  /// GetProxy and release its home-server event subscriptions through Clean.
  /// </summary>
  internal class ICEHistoryServant : HistoryServantDisp_, IServant
  {
    #region attribute(s)

    /// <summary>
    /// Set once in the constructor. It is both the source of every pushed event and the target of
    /// every remote read and write.
    /// </summary>
    private IHomeServerDevice m_HomeServer;

    private static readonly ILog LOGGER = LogManager.GetLogger("Server.ICE.HistoryServant");

    /// <summary>
    /// Used for two jobs: validating callers through GetSession, and broadcasting the server events
    /// built by the handlers below.
    /// </summary>
    private ICESessionServant m_SessionServant;

    /// <summary>
    /// Stored from the constructor and only handed out through the Communicator property.
    /// </summary>
    private Communicator m_Communicator;

    /// <summary>
    /// String serializer using Invariant culture.
    /// </summary>
    private InvariantCultureStringSerializer m_Serializer = new InvariantCultureStringSerializer();

    #endregion attribute(s)

    #region properties

    public string VersionNumber
    {
      get { return "3.1.0.0"; }
    }

    /// <summary>
    /// The same constant serves as the proxy identity in GetProxy, the key passed to GetSession,
    /// the source of every fired event, and the origin in every UnknownError ResultContent, so
    /// changing it affects all four.
    /// </summary>
    public string IdentityString
    {
      get { return "HistoryServant"; }
    }

    public Ice.Communicator Communicator
    {
      get { return m_Communicator; }
    }

    #endregion properties

    #region method(s)

    #region public

    /// <summary>
    /// Handlers are attached as soon as the servant is built. The home server's event delegates
    /// keep this instance reachable and firing until Clean detaches them.
    /// </summary>
    public ICEHistoryServant(IHomeServerDevice homeServer, ICESessionServant iceSessionServant, Ice.Communicator communicator)
    {
      m_SessionServant = iceSessionServant;
      m_HomeServer = homeServer;
      m_HomeServer.HistoryItemDataChanged += OnHistoryItemDataChanged;
      m_HomeServer.SubscriptionChange += OnSubscriptionChanged;
      m_HomeServer.EnergyGatheringChange += OnEnergyGatheringChanged;
      m_HomeServer.TariffChange += OnTariffChanged;
      m_HomeServer.DevicePropertyChange += OnDevicePropertyChanged;
      m_HomeServer.MeasureHistoryChange += OnMeasureHistoryChanged;
      m_HomeServer.MeasureHistoryRemoved += OnMeasureHistoryRemoved;

      m_Communicator = communicator;
    }

    #region HistoryItemsChangedServerEvent methods

    private void OnMeasureHistoryRemoved(int devicePropertyId, DateTime firstMeasureDate)
    {
      // The removed object itself is not available, so a placeholder with Id -1 carries only the
      // property id and the date. SpecifyKind relabels the date as Local without shifting its
      // clock value, the same treatment ConvertToMeasureHistory gives HistoryDate.
      MeasureHistory measureHistory = new MeasureHistory
      {
        Id = -1,
        DevicePropertyId = devicePropertyId,
        HistoryDate = m_Serializer.Serialize(DateTime.SpecifyKind(firstMeasureDate, DateTimeKind.Local))
      };
      // The Ice contract carries the action as an int, so eDELETE is sent as its numeric value.
      HistoryItemOperation serverEventHistoryMsg = new HistoryItemOperation((int)ChangeActionEvent.eDELETE, measureHistory);
      // The second constructor argument is null in every event this class builds, and each event
      // holds exactly one operation.
      HistoryItemsChangedServerEvent histoEvent = new HistoryItemsChangedServerEvent(IdentityString, null, new List<HistoryItemOperation> { serverEventHistoryMsg });
      m_SessionServant.FireServerEvents(new List<ServerEvent> { histoEvent });
    }

    /// <summary>
    /// A null business object is dropped without firing anything. Otherwise the action e is
    /// forwarded unchanged as an int together with the converted measure history.
    /// </summary>
    private void OnMeasureHistoryChanged(ChangeActionEvent e, Braroren.Open.Common.BusinessLayer.BusinessObjects.MeasureHistoryBO measureHistoryBO)
    {
      if (measureHistoryBO != null)
      {
        HistoryItemOperation serverEventHistoryMsg = new HistoryItemOperation((int)e, ConvertToMeasureHistory(measureHistoryBO));
        HistoryItemsChangedServerEvent histoEvent = new HistoryItemsChangedServerEvent(IdentityString, null, new List<HistoryItemOperation> { serverEventHistoryMsg });
        m_SessionServant.FireServerEvents(new List<ServerEvent> { histoEvent });
      }
    }

    /// <summary>
    /// Same pattern as the measure-history handler. ConvertToSubscription turns the enum into an
    /// int and the TemplateId Guid into a string before sending.
    /// </summary>
    private void OnSubscriptionChanged(ChangeActionEvent e, Braroren.Open.Common.BusinessLayer.BusinessObjects.SubscriptionBOV2 subscriptionBO)
    {
      if (subscriptionBO != null)
      {
        HistoryItemOperation serverEventHistoryMsg = new HistoryItemOperation((int)e, ConvertToSubscription(subscriptionBO));
        HistoryItemsChangedServerEvent histoEvent = new HistoryItemsChangedServerEvent(IdentityString, null, new List<HistoryItemOperation> { serverEventHistoryMsg });
        m_SessionServant.FireServerEvents(new List<ServerEvent> { histoEvent });
      }
    }

    /// <summary>
    /// Only Id, Name and EnergyType reach clients here, because ConvertToEnergyGathering copies no
    /// other fields.
    /// </summary>
    private void OnEnergyGatheringChanged(ChangeActionEvent e, Braroren.Open.Common.BusinessLayer.BusinessObjects.EnergyGatheringBO energyGatheringBO)
    {
      if (energyGatheringBO != null)
      {
        HistoryItemOperation serverEventHistoryMsg = new HistoryItemOperation((int)e, ConvertToEnergyGathering(energyGatheringBO));
        HistoryItemsChangedServerEvent histoEvent = new HistoryItemsChangedServerEvent(IdentityString, null, new List<HistoryItemOperation> { serverEventHistoryMsg });
        m_SessionServant.FireServerEvents(new List<ServerEvent> { histoEvent });
      }
    }

    /// <summary>
    /// The business object goes out as a DevicePropertyV2, with its dates and time spans turned
    /// into invariant-culture strings.
    /// </summary>
    private void OnDevicePropertyChanged(ChangeActionEvent e, Braroren.Open.Common.BusinessLayer.BusinessObjects.DevicePropertyBO devicePropertyBO)
    {
      if (devicePropertyBO != null)
      {
        HistoryItemOperation serverEventHistoryMsg = new HistoryItemOperation((int)e, ConvertToDeviceProperty(devicePropertyBO));
        HistoryItemsChangedServerEvent histoEvent = new HistoryItemsChangedServerEvent(IdentityString, null, new List<HistoryItemOperation> { serverEventHistoryMsg });
        m_SessionServant.FireServerEvents(new List<ServerEvent> { histoEvent });
      }
    }

    /// <summary>
    /// Null tariffs are skipped. Otherwise ConvertToTariff maps the tariff, including its History,
    /// into the Ice Tariff.
    /// </summary>
    private void OnTariffChanged(ChangeActionEvent e, Braroren.Open.Common.BusinessLayer.BusinessObjects.TariffBO tariff)
    {
      if (tariff != null)
      {
        HistoryItemOperation serverEventHistoryMsg = new HistoryItemOperation((int)e, ConvertToTariff(tariff));
        HistoryItemsChangedServerEvent histoEvent = new HistoryItemsChangedServerEvent(IdentityString, null, new List<HistoryItemOperation> { serverEventHistoryMsg });
        m_SessionServant.FireServerEvents(new List<ServerEvent> { histoEvent });
      }
    }

    #endregion HistoryItemsChangedServerEvent methods

    #region HistoryItemDataChanged

    /// <summary>
    /// Nothing is checked here, so the event fires even when data or dataName is null. The byte
    /// payload is passed through as is and the type goes out as its int value.
    /// </summary>
    private void OnHistoryItemDataChanged(int id, string dataName, HistoryItemType type, byte[] data)
    {
      HistoryItemData itemData = new HistoryItemData((int)type, dataName, id, data);
      HistoryItemDataChangedServerEvent histoEvent = new HistoryItemDataChangedServerEvent(IdentityString, null, new List<HistoryItemData> { itemData });
      m_SessionServant.FireServerEvents(new List<ServerEvent> { histoEvent });
    }

    #endregion HistoryItemDataChanged

    #region IServant

    /// <summary>
    /// Detaches exactly the seven handlers attached in the constructor. The communicator and the
    /// session servant are left untouched.
    /// </summary>
    public void Clean()
    {
      m_HomeServer.SubscriptionChange -= OnSubscriptionChanged;
      m_HomeServer.EnergyGatheringChange -= OnEnergyGatheringChanged;
      m_HomeServer.TariffChange -= OnTariffChanged;
      m_HomeServer.DevicePropertyChange -= OnDevicePropertyChanged;
      m_HomeServer.MeasureHistoryChange -= OnMeasureHistoryChanged;
      m_HomeServer.MeasureHistoryRemoved -= OnMeasureHistoryRemoved;
      m_HomeServer.HistoryItemDataChanged -= OnHistoryItemDataChanged;
    }

    /// <summary>
    /// Without an Ice call context the result is null. Otherwise ICETools builds a HistoryServant
    /// proxy for this instance under IdentityString, using Ice's uncheckedCast, which narrows the
    /// proxy without contacting the object.
    /// </summary>
    public ObjectPrx GetProxy(Current iceContext)
    {
      ObjectPrx proxy = null;
      if (iceContext != null)
      {
        proxy = ICETools.GetServantPrx<HistoryServantPrx>(
          IdentityString,
          this,
          iceContext,
          HistoryServantPrxHelper.uncheckedCast);
      }
      return proxy;
    }

    /// <summary>
    /// A null request is not rejected up front: ConvertFromGetHistoryItemsRequest returns null, and
    /// that null is handed to the home server. If the home server returns null, the converter also
    /// returns null, and so does this method.
    /// </summary>
    public override GetHistoryItemsResult GetHistoryItems(GetHistoryItemsRequest request, Current current__)
    {
      GetHistoryItemsResult result = null;
      // The session key is this servant's identity plus the Ice identity of the incoming call. A
      // null session means the caller has no valid session.
      ICESession session = m_SessionServant.GetSession(IdentityString, current__.id);
      if (session != null)
      {
        try
        {
          // Any exception from conversion or from the home server becomes an UnknownError result
          // carrying the exception message. The client therefore always gets a result object
          // instead of an Ice exception.
          Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemsRequest serverRequest = ConvertFromGetHistoryItemsRequest(request);
          Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemsResult serverResult = m_HomeServer.GetHistoryItems(serverRequest);
          result = ConvertToGetHistoryItemsResult(serverResult);
        }
        catch (System.Exception exc)
        {
          result = new GetHistoryItemsResult();
          result.RequestResult = new ResultContainer(
              (int)ICEErrorCode.UnknownError,
              new List<ResultContent>
              {
                  new ResultContent((int)ICEErrorCode.UnknownError, IdentityString, 0, exc.Message)
              });
          LOGGER.Error("Undefined error occurred", exc);
        }
      }
      else
      {
        if (LOGGER.IsInfoEnabled)
        {
          LOGGER.Info("No session has been found when calling GetHistoryItems");
        }
        // A missing session gives InvalidSessionId with null items and a null ResultSet. Argument
        // errors in the methods below instead carry an empty list.
        result = new GetHistoryItemsResult(
            null,
            new ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
      }
      return result;
    }

    /// <summary>
    /// Ids below 1 are rejected before the session lookup, so a bad argument is reported even to a
    /// caller without a session. Example: Id 0 gives InvalidArgument, null item data and an empty
    /// ResultSet.
    /// </summary>
    public override GetHistoryItemDataResult GetHistoryItemData(GetHistoryItemDataRequest request, Current current__)
    {
      GetHistoryItemDataResult result = null;
      if ((request == null) || (request.Id < 1))
      {
        result = new GetHistoryItemDataResult(
            null,
            new ResultContainer((int)ICEErrorCode.InvalidArgument, new List<ResultContent>())
            );
      }
      else
      {
        ICESession session = m_SessionServant.GetSession(IdentityString, current__.id);
        if (session != null)
        {
          try
          {
            Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemDataRequest serverRequest = ConvertFromGetHistoryItemDataRequest(request);
            Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemDataResult serverResult = m_HomeServer.GetHistoryItemData(serverRequest);
            // A null server result converts to null, so the client then receives null rather than
            // an error container.
            result = ConvertToGetHistoryItemDataResult(serverResult);
          }
          catch (System.Exception exc)
          {
            result = new GetHistoryItemDataResult();
            result.RequestResult = new ResultContainer(
                (int)ICEErrorCode.UnknownError,
                new List<ResultContent>
                {
                    new ResultContent((int)ICEErrorCode.UnknownError, IdentityString, 0, exc.Message)
                });
            LOGGER.Error("Undefined error occurred", exc);
          }
        }
        else
        {
          if (LOGGER.IsInfoEnabled)
          {
            LOGGER.Info("No session has been found when calling GetHistoryItemDataResult");
          }
          result = new GetHistoryItemDataResult(
              null,
              new ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
        }
      }
      return result;
    }

    /// <summary>
    /// Wraps the single item in a one-element SetHistoryItemsRequest and reuses SetHistoryItems, so
    /// the session check, conversion and error handling are shared with the batch call.
    /// </summary>
    public override ResultContainer SetHistoryItem(SetHistoryItemRequest request, Current current__)
    {
      ResultContainer result = null;
      if ((request == null) || (request.Item == null))
      {
        result = new ResultContainer((int)ICEErrorCode.InvalidArgument, new List<ResultContent>());
      }
      else
      {
        result = SetHistoryItems(
            new SetHistoryItemsRequest(new List<HistoryItem>() { request.Item }),
            current__);
        // Lifts the first entry's code to the top level so single-item callers see their item's
        // own code. Example: a container with ErrorCode 0 whose ResultSet[0] holds code 5 is
        // returned with ErrorCode 5. A null or empty ResultSet, as on a session failure, keeps the
        // top-level code.
        if ((result.ResultSet != null) && (result.ResultSet.Count > 0))
        {
          result.ErrorCode = result.ResultSet[0].ErrorCode;
        }
      }
      return result;
    }

    /// <summary>
    /// Items of unrecognised runtime type become null entries during conversion, because
    /// ConvertFromHistoryItem returns null for them, and those nulls stay in the list sent to the
    /// home server.
    /// </summary>
    public override ResultContainer SetHistoryItems(SetHistoryItemsRequest request, Current current__)
    {
      ResultContainer result = null;
      if ((request == null) || (request.Items == null))
      {
        result = new ResultContainer((int)ICEErrorCode.InvalidArgument, new List<ResultContent>());
      }
      else
      {
        ICESession session = m_SessionServant.GetSession(IdentityString, current__.id);
        if (session != null)
        {
          try
          {
            Open.Server.Devices.AbstractDevices.ADataContract.SetHistoryItemsRequest serverRequest = ConvertFromSetHistoryItemsRequest(request);
            Open.Server.Devices.AbstractDevices.ADataContract.Result serverResult = m_HomeServer.SetHistoryItems(serverRequest);
            // The cast throws InvalidCastException if ObjectConverter returns some other type;
            // that exception lands in the catch below and becomes UnknownError.
            result = (ResultContainer)ObjectConverter.ConvertTo(serverResult);
          }
          catch (System.Exception exc)
          {
            result = new ResultContainer(
                (int)ICEErrorCode.UnknownError,
                new List<ResultContent>
                {
                    new ResultContent((int)ICEErrorCode.UnknownError, IdentityString, 0, exc.Message)
                });
            LOGGER.Error("Undefined error occurred", exc);
          }
        }
        else
        {
          if (LOGGER.IsInfoEnabled)
          {
            LOGGER.Info("No session has been found when calling GetHistoryItemDataResult");
          }
          result = new ResultContainer((int)ICEErrorCode.InvalidSessionId, null);
        }
      }
      return result;
    }

    /// <summary>
    /// Only ItemData must be present. Unlike GetHistoryItemData, there is no lower bound on Id, and
    /// the Data bytes pass through unchecked.
    /// </summary>
    public override ResultContainer SetHistoryItemData(SetHistoryItemDataRequest request, Current current__)
    {
      ResultContainer result = null;
      if ((request == null) || (request.ItemData == null))
      {
        result = new ResultContainer(
            (int)ICEErrorCode.InvalidArgument,
            new List<ResultContent>()
            );
      }
      else
      {
        ICESession session = m_SessionServant.GetSession(IdentityString, current__.id);
        if (session != null)
        {
          try
          {
            Open.Server.Devices.AbstractDevices.ADataContract.SetHistoryItemDataRequest serverRequest = ConvertFromSetHistoryItemDataRequest(request);
            Open.Server.Devices.AbstractDevices.ADataContract.Result serverResult = m_HomeServer.SetHistoryItemData(serverRequest);
            result = (ResultContainer)ObjectConverter.ConvertTo(serverResult);
          }
          catch (System.Exception exc)
          {
            result = new ResultContainer(
                (int)ICEErrorCode.UnknownError,
                new List<ResultContent>
                {
                    new ResultContent((int)ICEErrorCode.UnknownError, IdentityString, 0, exc.Message)
                });
            LOGGER.Error("Undefined error occurred", exc);
          }
        }
        else
        {
          if (LOGGER.IsInfoEnabled)
          {
            LOGGER.Info("No session has been found when calling GetHistoryItemDataResult");
          }
          result = new ResultContainer((int)ICEErrorCode.InvalidSessionId, null);
        }
      }
      return result;
    }

    #endregion IServant

    #endregion public

    #region private

    /// <summary>
    /// Flattens the server's separate fields into one HistoryItemData, with Type cast to int. A
    /// null input yields null.
    /// </summary>
    private GetHistoryItemDataResult ConvertToGetHistoryItemDataResult(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemDataResult input)
    {
      GetHistoryItemDataResult output = null;
      if (input != null)
      {
        output = new GetHistoryItemDataResult(
            new HistoryItemData((int)input.Type, input.DataName, input.Id, input.Data),
             (ResultContainer)ObjectConverter.ConvertTo(input.RequestResult));
      }
      return output;
    }

    /// <summary>
    /// The int Type is cast back to HistoryItemType without a range check, so an undefined number
    /// passes through as an enum value.
    /// </summary>
    private Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemDataRequest ConvertFromGetHistoryItemDataRequest(GetHistoryItemDataRequest input)
    {
      Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemDataRequest output = null;
      if (input != null)
      {
        output = new Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemDataRequest(
            (HistoryItemType)input.Type,
            input.DataName,
            input.Id);
      }
      return output;
    }

    /// <summary>
    /// Each item goes through ConvertFromHistoryItem, so order and count are kept. A null Items
    /// list leaves the server request's Items unset.
    /// </summary>
    private Open.Server.Devices.AbstractDevices.ADataContract.SetHistoryItemsRequest ConvertFromSetHistoryItemsRequest(SetHistoryItemsRequest input)
    {
      Open.Server.Devices.AbstractDevices.ADataContract.SetHistoryItemsRequest output = null;
      if (input != null)
      {
        output = new Open.Server.Devices.AbstractDevices.ADataContract.SetHistoryItemsRequest();
        if (input.Items != null)
        {
          output.Items = input.Items.ConvertAll<Braroren.Open.Common.BusinessLayer.BusinessObjects.AObjectBO>(obj => ConvertFromHistoryItem(obj));
        }
      }
      return output;
    }

    /// <summary>
    /// Returns null if either the request or its ItemData is null. Callers reach here only after
    /// SetHistoryItemData has already rejected both cases.
    /// </summary>
    private Open.Server.Devices.AbstractDevices.ADataContract.SetHistoryItemDataRequest ConvertFromSetHistoryItemDataRequest(SetHistoryItemDataRequest input)
    {
      Open.Server.Devices.AbstractDevices.ADataContract.SetHistoryItemDataRequest output = null;
      if ((input != null) && (input.ItemData != null))
      {
        output = new Open.Server.Devices.AbstractDevices.ADataContract.SetHistoryItemDataRequest(
            (HistoryItemType)input.ItemData.Type,
            input.ItemData.DataName,
            input.ItemData.Id,
            input.ItemData.Data);
      }
      return output;
    }

    /// <summary>
    /// Dispatches on runtime type in a fixed order, and the first matching is check wins. If one
    /// contract type derives from another listed earlier, the earlier branch takes it. Unknown
    /// types are logged at debug level and yield null.
    /// </summary>
    private Braroren.Open.Common.BusinessLayer.BusinessObjects.AObjectBO ConvertFromHistoryItem(HistoryItem input)
    {
      Braroren.Open.Common.BusinessLayer.BusinessObjects.AObjectBO output = null;
      if (input != null)
      {
        if (input is Usage)
        {
          output = ConvertFromUsage((Usage)input);
        }
        else if (input is EnergyGathering)
        {
          output = ConvertFromEnergyGathering((EnergyGathering)input);
        }
        else if (input is Tariff)
        {
          output = ConvertFromTariff((Tariff)input);
        }
        else if (input is SubscriptionV2)
        {
          output = ConvertFromSubscription((SubscriptionV2)input);
        }
        else if (input is DevicePropertyV2)
        {
          output = ConvertFromDeviceProperty((DevicePropertyV2)input);
        }
        else if (input is MeasureHistory)
        {
          output = ConvertFromMeasureHistory((MeasureHistory)input);
        }
        else
        {
          if (LOGGER.IsDebugEnabled)
          {
            LOGGER.Debug("ConvertToGetHistoryItemsResult: Type of AObjectBO returned unknown: " + input.GetType());
          }
        }
      }
      return output;
    }

    /// <summary>
    /// Mirror of ConvertFromHistoryItem for business objects, with the same first-match order. An
    /// unrecognised business type yields null, which then appears as a null entry in the client's
    /// item list.
    /// </summary>
    private HistoryItem ConvertToHistoryItem(Braroren.Open.Common.BusinessLayer.BusinessObjects.AObjectBO input)
    {
      HistoryItem output = null;
      if (input != null)
      {
        if (input is Braroren.Open.Common.BusinessLayer.BusinessObjects.UsageBO)
        {
          output = ConvertToUsage((Braroren.Open.Common.BusinessLayer.BusinessObjects.UsageBO)input);
        }
        else if (input is Braroren.Open.Common.BusinessLayer.BusinessObjects.EnergyGatheringBO)
        {
          output = ConvertToEnergyGathering((Braroren.Open.Common.BusinessLayer.BusinessObjects.EnergyGatheringBO)input);
        }
        else if (input is Braroren.Open.Common.BusinessLayer.BusinessObjects.TariffBO)
        {
          output = ConvertToTariff((Braroren.Open.Common.BusinessLayer.BusinessObjects.TariffBO)input);
        }
        else if (input is Braroren.Open.Common.BusinessLayer.BusinessObjects.SubscriptionBOV2)
        {
          output = ConvertToSubscription((Braroren.Open.Common.BusinessLayer.BusinessObjects.SubscriptionBOV2)input);
        }
        else if (input is Braroren.Open.Common.BusinessLayer.BusinessObjects.DevicePropertyBO)
        {
          output = ConvertToDeviceProperty((Braroren.Open.Common.BusinessLayer.BusinessObjects.DevicePropertyBO)input);
        }
        else if (input is Braroren.Open.Common.BusinessLayer.BusinessObjects.MeasureHistoryBO)
        {
          output = ConvertToMeasureHistory((Braroren.Open.Common.BusinessLayer.BusinessObjects.MeasureHistoryBO)input);
        }
        else
        {
          if (LOGGER.IsDebugEnabled)
          {
            LOGGER.Debug("ConvertToGetHistoryItemsResult: Type of AObjectBO returned unknown: " + input.GetType());
          }
        }
      }
      return output;
    }

    /// <summary>
    /// HistoryItems starts as an empty list and is replaced only when the server supplied Items, so
    /// clients get an empty list rather than null when there were none.
    /// </summary>
    private GetHistoryItemsResult ConvertToGetHistoryItemsResult(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemsResult input)
    {
      GetHistoryItemsResult output = null;
      if (input != null)
      {
        output = new GetHistoryItemsResult(
            new List<HistoryItem>(),
            ((ResultContainer)ObjectConverter.ConvertTo(input.RequestResult)));
        if (input.Items != null)
        {
          output.HistoryItems = input.Items.ConvertAll<HistoryItem>(obj => ConvertToHistoryItem(obj));
        }
      }
      return output;
    }

    /// <summary>
    /// Converts each sub-request in order. A null GetHistoryItems list on the input leaves the
    /// server request's list unset.
    /// </summary>
    private Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemsRequest ConvertFromGetHistoryItemsRequest(GetHistoryItemsRequest input)
    {
      Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemsRequest output = null;
      if (input != null)
      {
        output = new Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemsRequest();
        if (input.GetHistoryItems != null)
        {
          output.GetHistoryItems = input.GetHistoryItems.ConvertAll<Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemRequest>(i => ConvertFromGetHistoryItemRequest(i));
        }
      }
      return output;
    }

    /// <summary>
    /// Criteria starts empty and receives one Criterion per Name/Value pair in input order.
    /// Example: two criteria in, two Criterion out; a null Criterias list leaves Criteria empty.
    /// </summary>
    private Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemRequest ConvertFromGetHistoryItemRequest(GetHistoryItemRequest input)
    {
      Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemRequest output = null;
      if (input != null)
      {
        output = new Open.Server.Devices.AbstractDevices.ADataContract.GetHistoryItemRequest(
            new List<Open.Server.Devices.AbstractDevices.ADataContract.Criterion>(),
            (HistoryItemType)input.Type,
            input.IncludeData);
        if (input.Criterias != null)
        {
          input.Criterias.ForEach(c => output.Criteria.Add(new Open.Server.Devices.AbstractDevices.ADataContract.Criterion(c.Name, c.Value)));
        }
      }
      return output;
    }

    /// <summary>
    /// The Ice Tariff constructor takes DeviceTariffId before Cost and SubscriptionId. The TariffBO
    /// constructor in ConvertFromTariff takes Cost, SubscriptionId, then DeviceTariffId, so edits
    /// must follow each constructor's own parameter order.
    /// </summary>
    private Tariff ConvertToTariff(Braroren.Open.Common.BusinessLayer.BusinessObjects.TariffBO input)
    {
      Tariff output = null;
      if (input != null)
      {
        output = new Tariff(
            input.ID,
            input.Name,
            input.DeviceTariffId,
            input.Cost,
            input.SubscriptionId,
            input.HistorySize,
            input.History,
            input.IsUsed);
      }
      return output;
    }

    private Braroren.Open.Common.BusinessLayer.BusinessObjects.TariffBO ConvertFromTariff(Tariff input)
    {
      Braroren.Open.Common.BusinessLayer.BusinessObjects.TariffBO output = null;
      if (input != null)
      {
        output = new Braroren.Open.Common.BusinessLayer.BusinessObjects.TariffBO(
            input.Id,
            input.Name,
            input.Cost,
            input.SubscriptionId,
            input.DeviceTariffId,
            input.HistorySize,
            input.History,
            input.IsUsed);
      }
      return output;
    }

    /// <summary>
    /// HistoryDate is relabelled Local, with its clock value unchanged, so it is always serialized
    /// from a Local-kind value whatever kind the business object stored.
    /// </summary>
    private MeasureHistory ConvertToMeasureHistory(Braroren.Open.Common.BusinessLayer.BusinessObjects.MeasureHistoryBO input)
    {
      MeasureHistory output = null;
      if (input != null)
      {
        output = new MeasureHistory(
            input.ID,
            input.Name,
            input.DevicePropertyId,
            m_Serializer.Serialize(DateTime.SpecifyKind(input.HistoryDate, DateTimeKind.Local)),
            input.MeasuresSize,
            input.Values,
            input.StoredInRam
            );
      }
      return output;
    }

    /// <summary>
    /// The constructor used here takes no name, so Name is assigned by initializer after
    /// construction. HistoryDate must parse as an invariant-culture DateTime, or the exception
    /// turns the whole request into UnknownError.
    /// </summary>
    private Braroren.Open.Common.BusinessLayer.BusinessObjects.MeasureHistoryBO ConvertFromMeasureHistory(MeasureHistory input)
    {
      Braroren.Open.Common.BusinessLayer.BusinessObjects.MeasureHistoryBO output = null;
      if (input != null)
      {
        output = new Braroren.Open.Common.BusinessLayer.BusinessObjects.MeasureHistoryBO(
            input.Id,
            input.DevicePropertyId,
            m_Serializer.Deserialize<DateTime>(input.HistoryDate),
            input.MeasureSize,
            input.Values,
            input.IsStoredInRam
            )
        {
          Name = input.Name
        };
      }
      return output;
    }

    private Braroren.Open.Common.BusinessLayer.BusinessObjects.SubscriptionBOV2 ConvertFromSubscription(SubscriptionV2 input)
    {
      Braroren.Open.Common.BusinessLayer.BusinessObjects.SubscriptionBOV2 output = null;
      if (input != null)
      {
        // TemplateId travels as a string and is parsed back to a Guid here. An unparsable value
        // throws and becomes UnknownError in the calling method.
        output = new Braroren.Open.Common.BusinessLayer.BusinessObjects.SubscriptionBOV2(
            input.Id,
            input.Name,
            input.Description,
            input.DeviceTariffUrn,
            input.CurrentTariffId,
            input.TariffChangesHistorySize,
            (MeasureDataType)input.SubscriptionType,
            input.TariffChangesHistory,
            m_Serializer.Deserialize<Guid>(input.TemplateId),
            input.IsProduction,
            input.IsDefault);
      }
      return output;
    }

    /// <summary>
    /// Sends SubscriptionDataType as an int and TemplateId as a serialized string.
    /// ConvertFromSubscription parses both back.
    /// </summary>
    private SubscriptionV2 ConvertToSubscription(Braroren.Open.Common.BusinessLayer.BusinessObjects.SubscriptionBOV2 input)
    {
      SubscriptionV2 output = null;
      if (input != null)
      {
        output = new SubscriptionV2(
            input.ID,
            input.Name,
            input.Description,
            input.DeviceTariffUrn,
            input.CurrentTariffId,
            input.TariffChangesHistorySize,
            (int)input.SubscriptionDataType,
            input.TariffChangesHistory,
            m_Serializer.Serialize(input.TemplateId),
            input.IsProduction,
            input.IsDefault);
      }
      return output;
    }

    /// <summary>
    /// EnergyType leaves as an int. ConvertFromEnergyGathering casts it back to MeasureDataType
    /// without validating the value.
    /// </summary>
    private EnergyGathering ConvertToEnergyGathering(Braroren.Open.Common.BusinessLayer.BusinessObjects.EnergyGatheringBO input)
    {
      EnergyGathering output = null;
      if (input != null)
      {
        output = new EnergyGathering(input.ID, input.Name, (int)input.EnergyType);
      }
      return output;
    }

    private Braroren.Open.Common.BusinessLayer.BusinessObjects.EnergyGatheringBO ConvertFromEnergyGathering(EnergyGathering input)
    {
      Braroren.Open.Common.BusinessLayer.BusinessObjects.EnergyGatheringBO output = null;
      if (input != null)
      {
        output = new Braroren.Open.Common.BusinessLayer.BusinessObjects.EnergyGatheringBO(input.Id, input.Name, (MeasureDataType)input.EnergyType);
      }
      return output;
    }

    /// <summary>
    /// On the business side the usage's name is KeyName, while ConvertFromUsage passes the
    /// contract's Name into the UsageBO constructor.
    /// </summary>
    private Usage ConvertToUsage(Braroren.Open.Common.BusinessLayer.BusinessObjects.UsageBO input)
    {
      Usage output = null;
      if (input != null)
      {
        output = new Usage(input.ID, input.KeyName, (int)input.EnergyType);
      }
      return output;
    }

    private Braroren.Open.Common.BusinessLayer.BusinessObjects.UsageBO ConvertFromUsage(Usage input)
    {
      Braroren.Open.Common.BusinessLayer.BusinessObjects.UsageBO output = null;
      if (input != null)
      {
        output = new Braroren.Open.Common.BusinessLayer.BusinessObjects.UsageBO(input.Id, input.Name, (MeasureDataType)input.EnergyType);
      }
      return output;
    }

    /// <summary>
    /// Dates and time spans arrive as invariant-culture strings. Any one of the five that fails to
    /// parse throws, and the whole request then fails with UnknownError.
    /// </summary>
    private Braroren.Open.Common.BusinessLayer.BusinessObjects.DevicePropertyBO ConvertFromDeviceProperty(DevicePropertyV2 input)
    {
      Braroren.Open.Common.BusinessLayer.BusinessObjects.DevicePropertyBO output = null;
      if (input != null)
      {
        // Argument order differs between the two directions. Here the business object receives
        // garbage periodicity and then last garbage, while ConvertToDeviceProperty passes last
        // garbage and then periodicity to DevicePropertyV2; keep each call aligned with its own
        // constructor's parameter order.
        output = new Braroren.Open.Common.BusinessLayer.BusinessObjects.DevicePropertyBO(
            input.Id,
            input.Name,
            (MeasureDataType)input.PropertyDataType,
            input.DeviceUrn,
            input.SubscriptionId,
            input.IsSchedulationEnabled,
            input.CurrentYear,
            input.SchedulationDefinition,
            m_Serializer.Deserialize<DateTime>(input.MeasureCreationDate),
            (MeasureType)input.MeasureType,
            m_Serializer.Deserialize<TimeSpan>(input.MeasurePeriodicity),
            input.MeasureMaxSize,
            input.IsMeasureEnabled,
            m_Serializer.Deserialize<TimeSpan>(input.MeasureGarbagePeriodicity),
            m_Serializer.Deserialize<DateTime>(input.MeasureLastGarbage),
            input.MeasureReferenceModes,
            (MeasureSavePolicy)input.MeasureSavePolicy,
            input.UsageId,
            input.EnergyGatheringId);
      }
      return output;
    }

    /// <summary>
    /// Declared to return DeviceProperty, but every non-null input produces a DevicePropertyV2.
    /// Dates are relabelled Local before serialization, while time spans are serialized as they
    /// are.
    /// </summary>
    private DeviceProperty ConvertToDeviceProperty(Braroren.Open.Common.BusinessLayer.BusinessObjects.DevicePropertyBO input)
    {
      DeviceProperty output = null;
      if (input != null)
      {
        output = new DevicePropertyV2(
            input.ID,
            input.Name,
            (int)input.PropertyDataType,
            input.DeviceUrn,
            input.SubscriptionId,
            input.IsSchedulationEnabled,
            input.CurrentYear,
            input.SchedulationDefinition,
            m_Serializer.Serialize(DateTime.SpecifyKind(input.MeasureCreationDate, DateTimeKind.Local)),
            (int)input.MeasureType,
            m_Serializer.Serialize(input.MeasurePeriodicity),
            input.MeasureMaxSize,
            input.MeasureEnabled,
            m_Serializer.Serialize(DateTime.SpecifyKind(input.MeasureLastGarbage, DateTimeKind.Local)),
            m_Serializer.Serialize(input.MeasureGarbagePeriodicity),
            input.MeasureReferenceModes,
            (int)input.MeasurePolicy,
            input.UsageId,
            input.EnergyGatheringId
            );
      }
      return output;
    }

    #endregion private

    #endregion method(s)
  }
}
