/*
 * Exposes the time-program engine to remote Ice clients and pushes the engine's change
 * notifications back to connected sessions. Each remote method checks its arguments, then looks up
 * the caller's session through ICESessionServant, and only then converts the ContractsV2 request
 * objects into engine business objects, calls ITimeProgramEngine and converts the reply back.
 * Engine exceptions are logged and returned as an UnknownError result container rather than thrown
 * to the client. The two single-item methods wrap their argument in a one-element list and
 * delegate to the batch methods, so both paths share the same checks and error mapping. The
 * constructor subscribes to the engine's events and Clean unsubscribes them, so Clean must run
 * before the servant is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.CommunicationLayer.ICEHosts.Tools;
using Braroren.Open.Common.CommunicationLayer.Contracts.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using Ice;
using log4net;
using CalendarDefinition = Braroren.Open.Common.CommunicationLayer.ContractsV2.CalendarDefinition;
using Criteria = Braroren.Open.Common.CommunicationLayer.ContractsV2.Criteria;
using GetTimeProgramItems = Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItems;
using HouseStatusPrograms = Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseStatusPrograms;
using HouseStatusProgramsWithData = Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseStatusProgramsWithData;
using ProgramCalendar = Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramCalendar;
using ProgramException = Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramException;
using ProgramExceptionWithData = Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramExceptionWithData;
using SendActionsResult = Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult;
using Step = Braroren.Open.Common.CommunicationLayer.ContractsV2.Step;
using StepAction = Braroren.Open.Common.CommunicationLayer.ContractsV2.StepAction;
using TimeProgram = Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram;
using TimeProgramAction = Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgramAction;
using TimeProgramItem = Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgramItem;
using TimeProgramOperation = Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgramOperation;
using TimeProgramType = Braroren.Open.Common.Enumerations.TimeProgramType;
using TimeProgramWithData = Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgramWithData;
using UpdateTimeProgramItemResult = Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemResult;
using UpdateTimeProgramItemsRequest = Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequest;
using UpdateTimeProgramItemsResult = Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResult;
using WeekHistory = Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekHistory;
using WeekModel = Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModel;
using WeekModelWithData = Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModelWithData;

namespace Braroren.Open.Common.CommunicationLayer.ICEHosts
{
  /// <summary>
  /// Ice servant for the time-program service; it also implements IServant, which supplies its
  /// version, identity and proxy to the hosting layer.
  /// </summary>
  internal class ICETimeProgramServant : TimeProgramServantDisp_, IServant
  {
    /// <summary>
    /// One named log4net logger shared by every instance; info messages are guarded by
    /// IsInfoEnabled so the string work is skipped when info logging is off.
    /// </summary>
    private static readonly ILog LOGGER = log4net.LogManager.GetLogger("Server.ICE.TimeProgramServant");
    /// <summary>
    /// Used on every remote call to resolve the caller's session, and by the event handlers to
    /// broadcast server events to clients.
    /// </summary>
    private readonly ICESessionServant m_SessionServant;
    /// <summary>
    /// Target of every remote call; its TimeProgramItemsChanged and StepPlayed events stay wired to
    /// this instance from construction until Clean.
    /// </summary>
    private readonly ITimeProgramEngine m_TimeProgramEngine;
    private readonly Ice.Communicator m_Communicator;
    /// <summary>
    /// Single invariant-culture serializer used both to write DateTime and TimeSpan values into
    /// contract strings and to read them back, so both directions use one format.
    /// </summary>
    private static readonly InvariantCultureStringSerializer SERIALIZER = new InvariantCultureStringSerializer();

    /// <summary>
    /// Fixed version string reported through IServant; it does not depend on the engine or the
    /// communicator.
    /// </summary>
    public string VersionNumber
    {
      get
      {
        return "3.0.0.0";
      }
    }

    /// <summary>
    /// This constant is the servant's key everywhere: the session lookup, the proxy identity, the
    /// source of outgoing server events and the component field of error results.
    /// </summary>
    public string IdentityString
    {
      get
      {
        return "TimeProgramServant";
      }
    }

    public Ice.Communicator Communicator
    {
      get
      {
        return this.m_Communicator;
      }
    }

    /// <summary>
    /// Stores the collaborators and attaches both engine handlers; from here on the engine holds
    /// delegates pointing at this instance.
    /// </summary>
    public ICETimeProgramServant(ITimeProgramEngine timeProgramEngine, ICESessionServant iceSessionServant, Ice.Communicator communicator)
    {
      this.m_SessionServant = iceSessionServant;
      this.m_TimeProgramEngine = timeProgramEngine;
      this.m_Communicator = communicator;
      // Each engine change notification is turned into one server event by
      // OnTimeProgramItemsChanged; StepPlayed is forwarded the same way by OnStepPlayed.
      this.m_TimeProgramEngine.TimeProgramItemsChanged += new System.Action<ChangeActionEvent, List<ITimeProgramBO>>(this.OnTimeProgramItemsChanged);
      this.m_TimeProgramEngine.StepPlayed += new System.Action<StepBO>(this.OnStepPlayed);
    }

    /// <summary>
    /// Detaches the handlers attached in the constructor. Skipping this leaves the engine calling
    /// into a discarded servant and still firing events at its sessions.
    /// </summary>
    public void Clean()
    {
      // A fresh delegate works for removal because C# delegates built from the same target object
      // and method compare equal, so -= removes the one added in the constructor.
      this.m_TimeProgramEngine.TimeProgramItemsChanged -= new System.Action<ChangeActionEvent, List<ITimeProgramBO>>(this.OnTimeProgramItemsChanged);
      this.m_TimeProgramEngine.StepPlayed -= new System.Action<StepBO>(this.OnStepPlayed);
    }

    /// <summary>
    /// Returns null when no Ice call context is given; otherwise ICETools builds the proxy for this
    /// identity, using the helper's uncheckedCast, which narrows the proxy type without a remote
    /// type check.
    /// </summary>
    public ObjectPrx GetProxy(Current iceContext)
    {
      ObjectPrx objectPrx = null;
      if (iceContext != null)
        objectPrx = ICETools.GetServantPrx<TimeProgramServantPrx>(this.IdentityString, this, iceContext, new Func<ObjectPrx, TimeProgramServantPrx>(TimeProgramServantPrxHelper.uncheckedCast));
      return objectPrx;
    }

    /// <summary>
    /// Returns the engine's whole calendar definition. The session check gates the call, the engine
    /// result code and calendar are converted separately, and any exception is turned into
    /// UnknownError.
    /// </summary>
    public override GetCalendarDefinitionResult GetCalendarDefinition(Current iceCurrent)
    {
      GetCalendarDefinitionResult calendarDefinitionResult = new GetCalendarDefinitionResult();
      // Every remote call first resolves the caller's session from this servant's identity and the
      // Ice object id. Without a session, the engine is never called and the reply carries
      // InvalidSessionId.
      if (this.m_SessionServant.GetSession(this.IdentityString, iceCurrent.id) != null)
      {
        try
        {
          // The engine reply carries both a result code and the calendar; both are converted
          // below.
          GetCalendarDefinitionResultBO calendarDefinition = this.m_TimeProgramEngine.GetCalendarDefinition();
          // ObjectConverter returns an object, and the cast requires it to be a ResultContainer; a
          // different type throws here and lands in the catch block.
          calendarDefinitionResult.RequestResult = (ResultContainer) ObjectConverter.ConvertTo(calendarDefinition.Result);
          // A null engine calendar still yields an empty CalendarDefinition, because
          // ConvertToCalendarDefinition never returns null.
          calendarDefinitionResult.Calendar = ICETimeProgramServant.ConvertToCalendarDefinition(calendarDefinition.Calendar);
        }
        catch (System.Exception ex)
        {
          // The exception is logged and swallowed; the client only sees UnknownError, and
          // RequestResult is overwritten even if it was already set before the throw.
          ICETimeProgramServant.LOGGER.Error("Error while calling GetCalendarDefinition on TimeProgramEngine", ex);
          calendarDefinitionResult.RequestResult = this.CreateErrorResult(ICEErrorCode.UnknownError);
        }
      }
      else
      {
        if (ICETimeProgramServant.LOGGER.IsInfoEnabled)
          ICETimeProgramServant.LOGGER.Info("No session has been found when calling GetCalendarDefinition");
        // CreateErrorResult tags the error with this servant's identity, so the client can tell
        // which service rejected the session.
        calendarDefinitionResult.RequestResult = this.CreateErrorResult(ICEErrorCode.InvalidSessionId);
      }
      return calendarDefinitionResult;
    }

    /// <summary>
    /// Queries items by criteria. Argument check, session check, conversion of each query, a single
    /// engine call, then conversion of each returned item by its runtime type.
    /// </summary>
    public override GetTimeProgramItemsResult GetTimeProgramItems(GetTimeProgramItemsRequest request, Current iceCurrent)
    {
      GetTimeProgramItemsResult programItemsResult = new GetTimeProgramItemsResult();
      // A null request or list is rejected before the session check, so a malformed call from an
      // unauthenticated client gets InvalidArgument, not InvalidSessionId.
      if (request == null || request.Items == null)
      {
        programItemsResult.RequestResult = this.CreateErrorResult(ICEErrorCode.InvalidArgument);
      }
      else
      {
        if (this.m_SessionServant.GetSession(this.IdentityString, iceCurrent.id) != null)
        {
          try
          {
            // Each query entry is converted on its own; a null entry becomes a null business
            // object in the list handed to the engine, not an error here.
            GetTimeProgramItemsResultBO programItemsResultBo = this.m_TimeProgramEngine.GetTimeProgramItems(request.Items.ConvertAll<GetTimeProgramItemsBO>(new System.Converter<GetTimeProgramItems, GetTimeProgramItemsBO>(ICETimeProgramServant.ConvertFromGetTimeProgramItems)));
            programItemsResult.RequestResult = (ResultContainer) ObjectConverter.ConvertTo(programItemsResultBo.Result);
            // Returned items are converted through ConvertToTimeProgramItem, so an item whose type
            // matches no case becomes an empty TimeProgramItem, never null; ConvertAll keeps the
            // engine's order.
            programItemsResult.Items = programItemsResultBo.TimeProgramItems.ConvertAll<TimeProgramItem>(new System.Converter<ITimeProgramBO, TimeProgramItem>(ICETimeProgramServant.ConvertToTimeProgramItem));
          }
          catch (System.Exception ex)
          {
            // On failure Items keeps whatever was assigned before the throw, which is nothing when
            // the engine call itself failed.
            ICETimeProgramServant.LOGGER.Error("Error while calling GetTimeProgramItems on TimeProgramEngine", ex);
            programItemsResult.RequestResult = this.CreateErrorResult(ICEErrorCode.UnknownError);
          }
        }
        else
        {
          if (ICETimeProgramServant.LOGGER.IsInfoEnabled)
            ICETimeProgramServant.LOGGER.Info("No session has been found when calling GetTimeProgramItems");
          programItemsResult.RequestResult = this.CreateErrorResult(ICEErrorCode.InvalidSessionId);
        }
      }
      return programItemsResult;
    }

    /// <summary>
    /// Single-operation form of UpdateTimeProgramItems. It builds a one-element request and sends
    /// it through the batch path, so the session check and error handling are not repeated here.
    /// </summary>
    public override UpdateTimeProgramItemResult UpdateTimeProgramItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemRequest request, Current iceCurrent)
    {
      UpdateTimeProgramItemResult programItemResult = new UpdateTimeProgramItemResult();
      if (request == null || request.Operation == null)
      {
        programItemResult.RequestResult = this.CreateErrorResult(ICEErrorCode.InvalidArgument);
      }
      else
      {
        // The iceCurrent of this call is passed on, so the session lookup in the batch method sees
        // the same caller identity.
        UpdateTimeProgramItemsResult programItemsResult = this.UpdateTimeProgramItems(new UpdateTimeProgramItemsRequest(new List<TimeProgramOperation>() { request.Operation }), iceCurrent);
        // Operations is unset on the error paths of the batch method, so Operation stays unset
        // then. If the engine returned two operations, only the first is kept.
        if (programItemsResult.Operations != null && programItemsResult.Operations.Count > 0)
          programItemResult.Operation = programItemsResult.Operations[0];
        // The batch method's result code is passed through unchanged, including InvalidSessionId
        // and UnknownError.
        programItemResult.RequestResult = programItemsResult.RequestResult;
      }
      return programItemResult;
    }

    /// <summary>
    /// Applies a batch of create/update/delete style operations through the engine and returns the
    /// engine's resulting operations together with its result code.
    /// </summary>
    public override UpdateTimeProgramItemsResult UpdateTimeProgramItems(UpdateTimeProgramItemsRequest request, Current iceCurrent)
    {
      UpdateTimeProgramItemsResult programItemsResult = new UpdateTimeProgramItemsResult();
      // A null request or a null Operations list is rejected before any session lookup, matching
      // the order used by GetTimeProgramItems.
      if (request == null || request.Operations == null)
      {
        programItemsResult.RequestResult = this.CreateErrorResult(ICEErrorCode.InvalidArgument);
      }
      else
      {
        if (this.m_SessionServant.GetSession(this.IdentityString, iceCurrent.id) != null)
        {
          try
          {
            // Each contract operation becomes a TimeProgramOperationBO: its integer Operation is
            // cast to ChangeActionEvent and its item is dispatched by runtime type to a matching
            // ConvertFrom converter.
            Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.UpdateTimeProgramItemsResultBO programItemsResultBo = this.m_TimeProgramEngine.UpdateTimeProgramItems(request.Operations.ConvertAll<Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.TimeProgramOperationBO>(new System.Converter<TimeProgramOperation, Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.TimeProgramOperationBO>(ICETimeProgramServant.ConvertFromTimeProgramOperation)));
            // Converted before the result code, so if converting an operation throws, the catch
            // block sets UnknownError and RequestResult never carries the engine's code.
            programItemsResult.Operations = programItemsResultBo.Operations.ConvertAll<TimeProgramOperation>(new System.Converter<Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.TimeProgramOperationBO, TimeProgramOperation>(ICETimeProgramServant.ConvertToTimeProgramOperation));
            programItemsResult.RequestResult = (ResultContainer) ObjectConverter.ConvertTo(programItemsResultBo.Result);
          }
          catch (System.Exception ex)
          {
            // Logged with the exception; the client gets UnknownError and no operations from the
            // engine.
            ICETimeProgramServant.LOGGER.Error("Error while calling UpdateTimeProgramItems on TimeProgramEngine", ex);
            programItemsResult.RequestResult = this.CreateErrorResult(ICEErrorCode.UnknownError);
          }
        }
        else
        {
          if (ICETimeProgramServant.LOGGER.IsInfoEnabled)
            ICETimeProgramServant.LOGGER.Info("No session has been found when calling UpdateTimeProgramItems");
          programItemsResult.RequestResult = this.CreateErrorResult(ICEErrorCode.InvalidSessionId);
        }
      }
      return programItemsResult;
    }

    /// <summary>
    /// Single-action form of SendActions: it wraps the action in a one-element batch, then unpacks
    /// the batch reply into the single-action result shape.
    /// </summary>
    public override Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(SendTimeProgramAction request, Current iceCurrent)
    {
      // The batch method does the argument and session checks, so an invalid session shows up here
      // in the batch ActionResult.
      Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult actionsResult = this.SendActions(new Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActions(new List<TimeProgramAction>() { request.Action }), iceCurrent);
      MethodResult methodResult = null;
      // A method result is taken only when there is exactly one; for zero or two results,
      // methodResult stays null and the response carries null.
      if (actionsResult.ActionResponse != null && actionsResult.ActionResponse.Results != null && actionsResult.ActionResponse.Results.Count == 1)
        methodResult = actionsResult.ActionResponse.Results[0];
      // The batch ActionResult is passed into the single-action result; the next step writes its
      // error code through sendActionResult.ActionResult.
      SendActionResult sendActionResult = new SendActionResult(new SendActionResponse(methodResult), actionsResult.ActionResult);
      // Copies the first result-set entry's error code up to ActionResult.ErrorCode. Example: a
      // ResultSet with one entry whose ErrorCode is E makes ActionResult.ErrorCode E.
      if (actionsResult.ActionResult.ResultSet != null && actionsResult.ActionResult.ResultSet.Count > 0)
        sendActionResult.ActionResult.ErrorCode = sendActionResult.ActionResult.ResultSet[0].ErrorCode;
      return sendActionResult;
    }

    /// <summary>
    /// Sends a batch of time-program actions to the engine. Errors are reported in ActionResult,
    /// unlike the other methods, which use RequestResult.
    /// </summary>
    public override Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(SendTimeProgramActions request, Current iceCurrent)
    {
      Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult actionsResult = new Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult();
      if (request == null || request.Actions == null)
      {
        // Only ActionResult is filled on rejection; ActionResponse stays as the fresh result
        // object left it.
        actionsResult.ActionResult = this.CreateErrorResult(ICEErrorCode.InvalidArgument);
      }
      else
      {
        if (this.m_SessionServant.GetSession(this.IdentityString, iceCurrent.id) != null)
        {
          try
          {
            // The engine answers with the device-layer SendActionsResult type, not the ContractsV2
            // type that is returned to the client.
            Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SendActionsResult engineResult = this.m_TimeProgramEngine.SendActions(request.Actions.ConvertAll<TimeProgramActionBO>(new System.Converter<TimeProgramAction, TimeProgramActionBO>(ICETimeProgramServant.ConvertFromTimeProgramAction)));
            // On success the whole reply object is replaced by the converted engine result; the
            // instance created at the top of the method is discarded.
            actionsResult = (Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult) ObjectConverter.ConvertTo(engineResult);
          }
          catch (System.Exception ex)
          {
            ICETimeProgramServant.LOGGER.Error("Error while calling SendActions on TimeProgramEngine", ex);
            // The original reply object is still in place here only if the conversion or engine
            // call threw before the reassignment.
            actionsResult.ActionResult = this.CreateErrorResult(ICEErrorCode.UnknownError);
          }
        }
        else
        {
          if (ICETimeProgramServant.LOGGER.IsInfoEnabled)
            ICETimeProgramServant.LOGGER.Info("No session has been found when calling SendActions");
          actionsResult.ActionResult = this.CreateErrorResult(ICEErrorCode.InvalidSessionId);
        }
      }
      return actionsResult;
    }

    /// <summary>
    /// Engine callback for item changes. It pairs every changed item with the shared change action
    /// and sends all of them to the sessions as one server event.
    /// </summary>
    private void OnTimeProgramItemsChanged(ChangeActionEvent changeActionEvent, List<ITimeProgramBO> timeProgramBos)
    {
      // The handler runs synchronously on whichever thread raised the engine event, so slow work
      // here delays the engine.
      if (ICETimeProgramServant.LOGGER.IsInfoEnabled)
        ICETimeProgramServant.LOGGER.Info("ICETimeProgramServant OnTimeProgramItemsChanged");
      // Builds a temporary operation business object per item so the normal
      // ConvertToTimeProgramOperation path does the enum-to-int and item conversion. Example:
      // three items changed with one action give three operations that share that action code.
      List<TimeProgramOperation> timeProgramOperationList = timeProgramBos.ConvertAll<TimeProgramOperation>(timeProgramBo => ICETimeProgramServant.ConvertToTimeProgramOperation(new TimeProgramOperationBO()
      {
          Action = changeActionEvent,
          ProgramItem = timeProgramBo
      }));
      // One event per engine notification, however many items it carries; the source is this
      // servant's identity and the second argument is left null.
      this.m_SessionServant.FireServerEvents(new List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerEvent>() { new Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgramItemChangedServerEvent(this.IdentityString, null, timeProgramOperationList) });
    }

    /// <summary>
    /// Engine callback for a played step; it sends the step to the sessions as a single-operation
    /// item-changed event.
    /// </summary>
    private void OnStepPlayed(StepBO step)
    {
      if (ICETimeProgramServant.LOGGER.IsInfoEnabled)
        ICETimeProgramServant.LOGGER.Info("ICETimeProgramServant OnStepPlayed");
      // The operation code is set directly to -1 instead of being converted from a
      // ChangeActionEvent, so clients receive played steps under that code.
      TimeProgramOperation timeProgramOperation = new TimeProgramOperation()
      {
        Operation = -1,
        Item = ICETimeProgramServant.ConvertToTimeProgramItem(step)
      };
      // Uses the same event type and null second argument as OnTimeProgramItemsChanged, so clients
      // see played steps in the same item-changed event as edits.
      this.m_SessionServant.FireServerEvents(new List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerEvent>() { new Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgramItemChangedServerEvent(this.IdentityString, null, new List<Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgramOperation>() { timeProgramOperation }) });
    }

    /// <summary>
    /// Null input gives null. Otherwise each criterion's Name and Value are copied into an engine
    /// Criterion, and the integer type is cast to TimeProgramType.
    /// </summary>
    private static GetTimeProgramItemsBO ConvertFromGetTimeProgramItems(GetTimeProgramItems iceGetTimeProgramItems)
    {
      GetTimeProgramItemsBO programItemsBo = null;
      if (iceGetTimeProgramItems != null)
      {
        // A null Criterias list on a non-null query throws here; inside GetTimeProgramItems that
        // ends as UnknownError.
        List<Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Criterion> criteria = iceGetTimeProgramItems.Criterias.ConvertAll<Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Criterion>(iceCriteria => new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Criterion(iceCriteria.Name, iceCriteria.Value));
        programItemsBo = new GetTimeProgramItemsBO()
        {
          Criterias = criteria,
          Type = (Braroren.Open.Common.Enumerations.TimeProgramType) iceGetTimeProgramItems.Type
        };
      }
      return programItemsBo;
    }

    /// <summary>
    /// Null gives null; the HistoryDate string is parsed back into a DateTime by the shared
    /// invariant-culture serializer.
    /// </summary>
    private static WeekHistoryBO ConvertFromWeekHistory(WeekHistory iceWeekHistory)
    {
      WeekHistoryBO weekHistoryBo = null;
      if (iceWeekHistory != null)
        weekHistoryBo = new WeekHistoryBO()
        {
          Id = iceWeekHistory.Id,
          HistoryDate = ICETimeProgramServant.SERIALIZER.Deserialize<System.DateTime>(iceWeekHistory.HistoryDate),
          WeekId = iceWeekHistory.WeekId
        };
      return weekHistoryBo;
    }

    /// <summary>
    /// Null gives null. State and Type arrive as integers and are cast to their enums without a
    /// range check, so an unknown number passes through as an unnamed enum value.
    /// </summary>
    private static StepActionBO ConvertFromStepAction(StepAction iceStepAction)
    {
      StepActionBO stepActionBo = null;
      if (iceStepAction != null)
        stepActionBo = new StepActionBO()
        {
          Id = iceStepAction.Id,
          Method = iceStepAction.Method,
          Param = iceStepAction.Param,
          State = (Braroren.Open.Common.Enumerations.StepActionState) iceStepAction.State,
          Target = iceStepAction.Target,
          Type = (Braroren.Open.Common.Enumerations.ItemType) iceStepAction.Type
        };
      return stepActionBo;
    }

    /// <summary>
    /// Null gives null. Hour is parsed from its string form into a TimeSpan, and each nested step
    /// action is converted with ConvertFromStepAction.
    /// </summary>
    private static StepBO ConvertFromStep(Step iceStep)
    {
      StepBO stepBo = null;
      if (iceStep != null)
        stepBo = new StepBO()
        {
          Id = iceStep.Id,
          Hour = ICETimeProgramServant.SERIALIZER.Deserialize<System.TimeSpan>(iceStep.Hour),
          Mode = (Braroren.Open.Common.Enumerations.StepMode) iceStep.Mode,
          State = (Braroren.Open.Common.Enumerations.StepActionState) iceStep.State,
          StepActions = iceStep.StepActions.ConvertAll<StepActionBO>(new System.Converter<StepAction, StepActionBO>(ICETimeProgramServant.ConvertFromStepAction))
        };
      return stepBo;
    }

    /// <summary>
    /// Null gives null; all scalar fields are copied and the integer State is cast to ProgramState.
    /// StepIds is assigned directly rather than rebuilt as a new list.
    /// </summary>
    private static TimeProgramBO ConvertFromTimeProgram(TimeProgram iceTimeProgram)
    {
      TimeProgramBO timeProgramBo = null;
      if (iceTimeProgram != null)
        timeProgramBo = new TimeProgramBO()
        {
          Id = iceTimeProgram.Id,
          Name = iceTimeProgram.Name,
          Description = iceTimeProgram.Description,
          Icon = iceTimeProgram.Icon,
          State = (Braroren.Open.Common.Enumerations.ProgramState) iceTimeProgram.State,
          StepIds = iceTimeProgram.StepIds
        };
      return timeProgramBo;
    }

    /// <summary>
    /// The with-data contract is passed to ConvertFromTimeProgram as its TimeProgram base to fill
    /// the shared fields; only Steps is added here, each converted by ConvertFromStep.
    /// </summary>
    private static TimeProgramWithDataBO ConvertFromTimeProgramWithData(TimeProgramWithData iceTimeProgramWithData)
    {
      TimeProgramWithDataBO timeProgramWithDataBo = null;
      if (iceTimeProgramWithData != null)
        timeProgramWithDataBo = new TimeProgramWithDataBO(ICETimeProgramServant.ConvertFromTimeProgram(iceTimeProgramWithData))
        {
          Steps = iceTimeProgramWithData.Steps.ConvertAll<StepBO>(new System.Converter<Step, StepBO>(ICETimeProgramServant.ConvertFromStep))
        };
      return timeProgramWithDataBo;
    }

    /// <summary>
    /// Null gives null. Both dates are parsed from invariant-culture strings, and the integer Type
    /// is cast to TimeProgramType.
    /// </summary>
    private static Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.ProgramExceptionBO ConvertFromProgramException(ProgramException iceProgramException)
    {
      Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.ProgramExceptionBO programExceptionBo = null;
      if (iceProgramException != null)
        programExceptionBo = new Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.ProgramExceptionBO()
        {
          Id = iceProgramException.Id,
          BeginDate = ICETimeProgramServant.SERIALIZER.Deserialize<System.DateTime>(iceProgramException.BeginDate),
          EndDate = ICETimeProgramServant.SERIALIZER.Deserialize<System.DateTime>(iceProgramException.EndDate),
          Type = (Braroren.Open.Common.Enumerations.TimeProgramType) iceProgramException.Type,
          Target = iceProgramException.Target
        };
      return programExceptionBo;
    }

    /// <summary>
    /// Base fields come from ConvertFromProgramException; the attached Item goes through type
    /// dispatch and is null when no case matches it.
    /// </summary>
    private static ProgramExceptionWithDataBO ConvertFromProgramExceptionWithData(ProgramExceptionWithData iceProgramExceptionWithData)
    {
      ProgramExceptionWithDataBO programExceptionWithDataBo = null;
      if (iceProgramExceptionWithData != null)
        programExceptionWithDataBo = new ProgramExceptionWithDataBO(ICETimeProgramServant.ConvertFromProgramException(iceProgramExceptionWithData))
        {
          Item = ICETimeProgramServant.ConvertFromTimeProgramItem(iceProgramExceptionWithData.Item)
        };
      return programExceptionWithDataBo;
    }

    /// <summary>
    /// Null gives null. ProgramIdsByDay entries are turned into a dictionary keyed by Day, so two
    /// entries for the same day make ToDictionary throw ArgumentException.
    /// </summary>
    private static WeekModelBO ConvertFromWeekModel(WeekModel iceWeekModel)
    {
      WeekModelBO weekModelBo = null;
      if (iceWeekModel != null)
        weekModelBo = new WeekModelBO()
        {
          Id = iceWeekModel.Id,
          Name = iceWeekModel.Name,
          Description = iceWeekModel.Description,
          WeekColor = ICETimeProgramServant.ConvertFromWeekModelColor(iceWeekModel.WeekColor),
          ProgramIdsByDays = iceWeekModel.ProgramIdsByDay.ToDictionary<ProgramIdsByDay, int, List<int>>(item => item.Day, item => item.ProgramIds)
        };
      return weekModelBo;
    }

    /// <summary>
    /// Packs the three channels as 0xRRGGBB; shifts bind tighter than the bitwise or. Example: Red
    /// 18, Green 52, Blue 86 gives 1179648 + 13312 + 86 = 1193046, which is 0x123456.
    /// </summary>
    private static int ConvertFromWeekModelColor(Braroren.Open.Common.CommunicationLayer.ContractsV2.Color color)
    {
      return color.Red << 16 | color.Green << 8 | color.Blue;
    }

    /// <summary>
    /// The base week fields come from ConvertFromWeekModel; ProgramsByDay becomes a dictionary from
    /// day to converted programs, so a repeated day throws.
    /// </summary>
    private static WeekModelWithDataBO ConvertFromWeekModelWithData(WeekModelWithData iceWeekModelWithData)
    {
      WeekModelWithDataBO weekModelWithDataBo = null;
      if (iceWeekModelWithData != null)
        weekModelWithDataBo = new WeekModelWithDataBO(ICETimeProgramServant.ConvertFromWeekModel(iceWeekModelWithData))
        {
          ProgramsByDays = iceWeekModelWithData.ProgramsByDay.ToDictionary<ProgramsByDay, int, List<TimeProgramBO>>(item => item.Day, item => item.Programs.ConvertAll<TimeProgramBO>(new System.Converter<TimeProgram, TimeProgramBO>(ICETimeProgramServant.ConvertFromTimeProgram)))
        };
      return weekModelWithDataBo;
    }

    /// <summary>
    /// Null gives null; a plain field copy with the integer State cast to CalendarState.
    /// </summary>
    private static ProgramCalendarBO ConvertFromProgramCalendar(ProgramCalendar iceProgramCalendar)
    {
      ProgramCalendarBO programCalendarBo = null;
      if (iceProgramCalendar != null)
        programCalendarBo = new ProgramCalendarBO()
        {
          Id = iceProgramCalendar.Id,
          CurrentWeek = iceProgramCalendar.CurrentWeek,
          DefaultWeek = iceProgramCalendar.DefaultWeek,
          State = (Braroren.Open.Common.Enumerations.CalendarState) iceProgramCalendar.State
        };
      return programCalendarBo;
    }

    /// <summary>
    /// Null gives null. Entries are keyed by their integer state cast to ProgramState, so two
    /// entries with the same state make ToDictionary throw.
    /// </summary>
    private static HouseStatusProgramsBO ConvertFromHouseStatusPrograms(HouseStatusPrograms iceHouseStatusPrograms)
    {
      HouseStatusProgramsBO houseStatusProgramsBo = null;
      if (iceHouseStatusPrograms != null)
        houseStatusProgramsBo = new HouseStatusProgramsBO()
        {
          Id = iceHouseStatusPrograms.Id,
          ProgramIds = iceHouseStatusPrograms.ProgramIdsByState.ToDictionary<ProgramIdsByState, Braroren.Open.Common.Enumerations.ProgramState, List<int>>(item => (Braroren.Open.Common.Enumerations.ProgramState)item.State, item => item.ProgramIds)
        };
      return houseStatusProgramsBo;
    }

    /// <summary>
    /// The base id and program ids come from ConvertFromHouseStatusPrograms; the full programs per
    /// state are added as a second dictionary, also keyed by the cast state.
    /// </summary>
    private static HouseStatusProgramsWithDataBO ConvertFromHouseStatusProgramsWithData(HouseStatusProgramsWithData iceHouseStatusProgramsWithData)
    {
      HouseStatusProgramsWithDataBO programsWithDataBo = null;
      if (iceHouseStatusProgramsWithData != null)
        programsWithDataBo = new HouseStatusProgramsWithDataBO(ICETimeProgramServant.ConvertFromHouseStatusPrograms(iceHouseStatusProgramsWithData))
        {
          Programs = iceHouseStatusProgramsWithData.ProgramsByState.ToDictionary<ProgramsByState, Braroren.Open.Common.Enumerations.ProgramState, List<TimeProgramBO>>(item => (Braroren.Open.Common.Enumerations.ProgramState)item.State, item => item.Programs.ConvertAll<TimeProgramBO>(new System.Converter<TimeProgram, TimeProgramBO>(ICETimeProgramServant.ConvertFromTimeProgram)))
        };
      return programsWithDataBo;
    }

    /// <summary>
    /// Dispatches a contract item to the ConvertFrom method of its runtime type. Each Case lambda
    /// assigns targetObj, and the Default action does nothing, so if no case assigns, the result is
    /// null.
    /// </summary>
    private static ITimeProgramBO ConvertFromTimeProgramItem(TimeProgramItem iceTimeProgramItem)
    {
      ITimeProgramBO targetObj = null;
      // In call order, each with-data case comes before the case for its base type, and the
      // with-data contracts are used as their base types elsewhere in this class. Reordering the
      // chain can change which converter handles a with-data item.
      SwitchExtensions.Default(SwitchExtensions.Case<HouseStatusPrograms>(SwitchExtensions.Case<HouseStatusProgramsWithData>(SwitchExtensions.Case<ProgramCalendar>(SwitchExtensions.Case<WeekModel>(SwitchExtensions.Case<WeekModelWithData>(SwitchExtensions.Case<ProgramException>(SwitchExtensions.Case<ProgramExceptionWithData>(SwitchExtensions.Case<TimeProgram>(SwitchExtensions.Case<TimeProgramWithData>(SwitchExtensions.Case<Step>(SwitchExtensions.Case<StepAction>(SwitchExtensions.Case<WeekHistory>(new SwitchObject(iceTimeProgramItem), iceWeekHistory => targetObj = ICETimeProgramServant.ConvertFromWeekHistory(iceWeekHistory)), iceStepAction => targetObj = ICETimeProgramServant.ConvertFromStepAction(iceStepAction)), iceStep => targetObj = ICETimeProgramServant.ConvertFromStep(iceStep)), iceTimeProgramWithData => targetObj = ICETimeProgramServant.ConvertFromTimeProgramWithData(iceTimeProgramWithData)), iceTimeProgram => targetObj = ICETimeProgramServant.ConvertFromTimeProgram(iceTimeProgram)), iceProgramExceptionWithData => targetObj = ICETimeProgramServant.ConvertFromProgramExceptionWithData(iceProgramExceptionWithData)), iceProgramException => targetObj = ICETimeProgramServant.ConvertFromProgramException(iceProgramException)), iceWeekModelWithData => targetObj = ICETimeProgramServant.ConvertFromWeekModelWithData(iceWeekModelWithData)), iceWeekModel => targetObj = ICETimeProgramServant.ConvertFromWeekModel(iceWeekModel)), iceProgramCalendar => targetObj = ICETimeProgramServant.ConvertFromProgramCalendar(iceProgramCalendar)), iceHouseStatusWithData => targetObj = ICETimeProgramServant.ConvertFromHouseStatusProgramsWithData(iceHouseStatusWithData)), iceHouseStatus => targetObj = ICETimeProgramServant.ConvertFromHouseStatusPrograms(iceHouseStatus)), () => { });
      return targetObj;
    }

    /// <summary>
    /// Null gives null. The integer Operation is cast straight to ChangeActionEvent, and the item
    /// is converted by runtime type.
    /// </summary>
    private static TimeProgramOperationBO ConvertFromTimeProgramOperation(TimeProgramOperation iceTimeProgramOperation)
    {
      TimeProgramOperationBO programOperationBo = null;
      if (iceTimeProgramOperation != null)
        programOperationBo = new TimeProgramOperationBO()
        {
          Action = (ChangeActionEvent) iceTimeProgramOperation.Operation,
          ProgramItem = ICETimeProgramServant.ConvertFromTimeProgramItem(iceTimeProgramOperation.Item)
        };
      return programOperationBo;
    }

    /// <summary>
    /// Null gives null; Parameters is handed over as received, and only Type is converted, from
    /// integer to TimeProgramType.
    /// </summary>
    private static TimeProgramActionBO ConvertFromTimeProgramAction(TimeProgramAction iceTimeProgramAction)
    {
      TimeProgramActionBO timeProgramActionBo = null;
      if (iceTimeProgramAction != null)
        timeProgramActionBo = new TimeProgramActionBO()
        {
          Id = iceTimeProgramAction.Id,
          Method = iceTimeProgramAction.Method,
          Parameters = iceTimeProgramAction.Parameters,
          Type = (Braroren.Open.Common.Enumerations.TimeProgramType) iceTimeProgramAction.Type
        };
      return timeProgramActionBo;
    }

    /// <summary>
    /// Never returns null: a null engine calendar gives an empty contract object. Otherwise
    /// exceptions, programs and weeks are each converted with their ConvertTo method.
    /// </summary>
    private static Braroren.Open.Common.CommunicationLayer.ContractsV2.CalendarDefinition ConvertToCalendarDefinition(CalendarDefinitionBO calendarDefinition)
    {
      Braroren.Open.Common.CommunicationLayer.ContractsV2.CalendarDefinition iceCalendarDefinition = new Braroren.Open.Common.CommunicationLayer.ContractsV2.CalendarDefinition();
      if (calendarDefinition != null)
        iceCalendarDefinition = new Braroren.Open.Common.CommunicationLayer.ContractsV2.CalendarDefinition()
        {
          CurrentWeek = calendarDefinition.CurrentWeek,
          DefaultWeek = calendarDefinition.DefaultWeek,
          State = (int) calendarDefinition.State,
          Exceptions = calendarDefinition.Exceptions.ConvertAll<Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramException>(new System.Converter<Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.ProgramExceptionBO, Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramException>(ICETimeProgramServant.ConvertToProgramException)),
          Programs = calendarDefinition.Programs.ConvertAll<Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram>(new System.Converter<TimeProgramBO, Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram>(ICETimeProgramServant.ConvertToTimeProgram)),
          Weeks = calendarDefinition.Weeks.ConvertAll<Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModel>(new System.Converter<WeekModelBO, Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModel>(ICETimeProgramServant.ConvertToWeekModel))
        };
      return iceCalendarDefinition;
    }

    /// <summary>
    /// Null input gives an empty contract object. The date is relabelled as local time with
    /// SpecifyKind, which changes only its Kind and not its clock value, before it is serialized.
    /// </summary>
    private static WeekHistory ConvertToWeekHistory(WeekHistoryBO weekHistory)
    {
      Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekHistory iceWeekHistory = new Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekHistory();
      if (weekHistory != null)
        iceWeekHistory = new Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekHistory()
        {
          Id = weekHistory.Id,
          HistoryDate = ICETimeProgramServant.SERIALIZER.Serialize(System.DateTime.SpecifyKind(weekHistory.HistoryDate, System.DateTimeKind.Local)),
          WeekId = weekHistory.WeekId
        };
      return iceWeekHistory;
    }

    /// <summary>
    /// Null gives an empty StepAction; otherwise fields are copied and the two enums are written as
    /// integers.
    /// </summary>
    private static StepAction ConvertToStepAction(StepActionBO stepAction)
    {
      Braroren.Open.Common.CommunicationLayer.ContractsV2.StepAction iceStepAction = new Braroren.Open.Common.CommunicationLayer.ContractsV2.StepAction();
      if (stepAction != null)
        iceStepAction = new Braroren.Open.Common.CommunicationLayer.ContractsV2.StepAction()
        {
          Id = stepAction.Id,
          Method = stepAction.Method,
          Param = stepAction.Param,
          State = (int) stepAction.State,
          Type = (int) stepAction.Type,
          Target = stepAction.Target
        };
      return iceStepAction;
    }

    /// <summary>
    /// Null gives an empty Step. Hour is written as a TimeSpan string, and each step action is
    /// converted with ConvertToStepAction.
    /// </summary>
    private static Step ConvertToStep(StepBO step)
    {
      Braroren.Open.Common.CommunicationLayer.ContractsV2.Step iceStep = new Braroren.Open.Common.CommunicationLayer.ContractsV2.Step();
      if (step != null)
        iceStep = new Braroren.Open.Common.CommunicationLayer.ContractsV2.Step()
        {
          Id = step.Id,
          Hour = ICETimeProgramServant.SERIALIZER.Serialize(step.Hour),
          State = (int) step.State,
          Mode = (int) step.Mode,
          StepActions = step.StepActions.ConvertAll<StepAction>(new System.Converter<StepActionBO, StepAction>(ICETimeProgramServant.ConvertToStepAction))
        };
      return iceStep;
    }

    /// <summary>
    /// Null gives an empty TimeProgram. StepIds is rebuilt as a new list, so the contract does not
    /// hold the business object's own list.
    /// </summary>
    private static TimeProgram ConvertToTimeProgram(TimeProgramBO timeProgram)
    {
      Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram iceTimeProgram = new Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram();
      if (timeProgram != null)
        iceTimeProgram = new Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram()
        {
          Id = timeProgram.Id,
          Name = timeProgram.Name,
          Description = timeProgram.Description,
          Icon = timeProgram.Icon,
          State = (int) timeProgram.State,
          StepIds = new List<int>(timeProgram.StepIds)
        };
      return iceTimeProgram;
    }

    /// <summary>
    /// Copies the base program fields itself instead of calling ConvertToTimeProgram, so a field
    /// added there must also be added here; Steps are converted one by one.
    /// </summary>
    private static TimeProgramWithData ConvertToTimeProgramWithData(TimeProgramWithDataBO timeProgramWithData)
    {
      Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgramWithData iceTimeProgramWithData = new Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgramWithData();
      if (timeProgramWithData != null)
        iceTimeProgramWithData = new Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgramWithData()
        {
          Id = timeProgramWithData.Id,
          Name = timeProgramWithData.Name,
          Description = timeProgramWithData.Description,
          Icon = timeProgramWithData.Icon,
          State = (int)timeProgramWithData.State,
          StepIds = new List<int>(timeProgramWithData.StepIds),
          Steps = timeProgramWithData.Steps.ConvertAll<Step>(new System.Converter<StepBO, Step>(ICETimeProgramServant.ConvertToStep))
        };
      return iceTimeProgramWithData;
    }

    /// <summary>
    /// Null gives an empty contract. Both dates are relabelled as local with SpecifyKind before
    /// serialization, the same rule used for week history.
    /// </summary>
    private static Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramException ConvertToProgramException(Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.ProgramExceptionBO programException)
    {
      Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramException iceProgramException = new Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramException();
      if (programException != null)
        iceProgramException = new Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramException()
        {
          Id = programException.Id,
          BeginDate = ICETimeProgramServant.SERIALIZER.Serialize(System.DateTime.SpecifyKind(programException.BeginDate, System.DateTimeKind.Local)),
          EndDate = ICETimeProgramServant.SERIALIZER.Serialize(System.DateTime.SpecifyKind(programException.EndDate, System.DateTimeKind.Local)),
          Type = (int) programException.Type,
          Target = programException.Target
        };
      return iceProgramException;
    }

    /// <summary>
    /// Repeats the ProgramException field mapping and adds Item, converted through type dispatch,
    /// which gives an empty TimeProgramItem when no case matches.
    /// </summary>
    private static Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramExceptionWithData ConvertToProgramExceptionWithData(Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.ProgramExceptionWithDataBO programExceptionWithData)
    {
      Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramExceptionWithData exceptionWithData = new Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramExceptionWithData();
      if (programExceptionWithData != null)
        exceptionWithData = new Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramExceptionWithData()
        {
          Id = programExceptionWithData.Id,
          BeginDate = ICETimeProgramServant.SERIALIZER.Serialize(System.DateTime.SpecifyKind(programExceptionWithData.BeginDate, System.DateTimeKind.Local)),
          EndDate = ICETimeProgramServant.SERIALIZER.Serialize(System.DateTime.SpecifyKind(programExceptionWithData.EndDate, System.DateTimeKind.Local)),
          Type = (int)programExceptionWithData.Type,
          Target = programExceptionWithData.Target,
          Item = ICETimeProgramServant.ConvertToTimeProgramItem(programExceptionWithData.Item)
        };
      return exceptionWithData;
    }

    /// <summary>
    /// Null gives an empty WeekModel. Each day/ids pair of the dictionary becomes one
    /// ProgramIdsByDay entry, in the dictionary's enumeration order.
    /// </summary>
    private static WeekModel ConvertToWeekModel(WeekModelBO weekModel)
    {
      Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModel iceWeekModel = new Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModel();
      if (weekModel != null)
        iceWeekModel = new Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModel()
        {
          Id = weekModel.Id,
          Description = weekModel.Description,
          Name = weekModel.Name,
          WeekColor = ICETimeProgramServant.ConvertToWeekModelColor(weekModel.WeekColor),
          ProgramIdsByDay = weekModel.ProgramIdsByDays.Select<KeyValuePair<int, List<int>>, Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramIdsByDay>(pair => new Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramIdsByDay(pair.Key, pair.Value)).ToList<Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramIdsByDay>()
        };
      return iceWeekModel;
    }

    /// <summary>
    /// Unpacks 0xRRGGBB with masks 0xFF0000, 0xFF00 and 0xFF; Alpha is always 255 and bits above 24
    /// are dropped. Example: 1193046 gives Red 18, Green 52, Blue 86.
    /// </summary>
    private static Braroren.Open.Common.CommunicationLayer.ContractsV2.Color ConvertToWeekModelColor(int color)
    {
      return new Braroren.Open.Common.CommunicationLayer.ContractsV2.Color() { Alpha = 255, Red = (byte) ((color & 16711680) >> 16), Green = (byte) ((color & 65280) >> 8), Blue = (byte) ((uint) color & byte.MaxValue) };
    }

    /// <summary>
    /// Repeats the week-model field mapping and adds ProgramsByDay, with each day's programs
    /// converted by ConvertToTimeProgram.
    /// </summary>
    private static WeekModelWithData ConvertToWeekModelWithData(WeekModelWithDataBO weekModelWithData)
    {
      Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModelWithData modelWithData = new Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModelWithData();
      if (weekModelWithData != null)
        modelWithData = new Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModelWithData()
        {
          Id = weekModelWithData.Id,
          Description = weekModelWithData.Description,
          Name = weekModelWithData.Name,
          WeekColor = ICETimeProgramServant.ConvertToWeekModelColor(weekModelWithData.WeekColor),
          ProgramIdsByDay = weekModelWithData.ProgramIdsByDays.Select<KeyValuePair<int, List<int>>, Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramIdsByDay>(pair => new Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramIdsByDay(pair.Key, pair.Value)).ToList<Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramIdsByDay>(),
          ProgramsByDay = weekModelWithData.ProgramsByDays.Select<KeyValuePair<int, List<TimeProgramBO>>, Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramsByDay>(pair => new Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramsByDay(pair.Key, pair.Value.ConvertAll<Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram>(new System.Converter<TimeProgramBO, Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram>(ICETimeProgramServant.ConvertToTimeProgram)))).ToList<Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramsByDay>()
        };
      return modelWithData;
    }

    /// <summary>
    /// Null gives an empty ProgramCalendar; a field copy with the State enum written as an integer.
    /// </summary>
    private static ProgramCalendar ConvertToProgramCalendar(ProgramCalendarBO programCalendar)
    {
      Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramCalendar iceProgramCalendar = new Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramCalendar();
      if (programCalendar != null)
        iceProgramCalendar = new Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramCalendar()
        {
          Id = programCalendar.Id,
          CurrentWeek = programCalendar.CurrentWeek,
          DefaultWeek = programCalendar.DefaultWeek,
          State = (int) programCalendar.State
        };
      return iceProgramCalendar;
    }

    /// <summary>
    /// Null gives an empty contract. Each state/ids pair becomes one ProgramIdsByState with the
    /// state as an integer and a new copy of the id list.
    /// </summary>
    private static HouseStatusPrograms ConvertToHouseStatusPrograms(HouseStatusProgramsBO houseStatusPrograms)
    {
      Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseStatusPrograms iceHouseStatusPrograms = new Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseStatusPrograms();
      if (houseStatusPrograms != null)
        iceHouseStatusPrograms = new Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseStatusPrograms()
        {
          Id = houseStatusPrograms.Id,
          ProgramIdsByState = houseStatusPrograms.ProgramIds.Select<KeyValuePair<Braroren.Open.Common.Enumerations.ProgramState, List<int>>, Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramIdsByState>(item => new Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramIdsByState((int)item.Key, new List<int>(item.Value))).ToList<Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramIdsByState>()
        };
      return iceHouseStatusPrograms;
    }

    /// <summary>
    /// Builds both per-state lists: copied program ids and converted programs. The two lists are
    /// produced independently from two dictionaries.
    /// </summary>
    private static HouseStatusProgramsWithData ConvertToHouseStatusProgramsWithData(HouseStatusProgramsWithDataBO houseStatusProgramsWithData)
    {
      Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseStatusProgramsWithData programsWithData = new Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseStatusProgramsWithData();
      if (houseStatusProgramsWithData != null)
        programsWithData = new Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseStatusProgramsWithData()
        {
          Id = houseStatusProgramsWithData.Id,
          ProgramIdsByState = houseStatusProgramsWithData.ProgramIds.Select<KeyValuePair<Braroren.Open.Common.Enumerations.ProgramState, List<int>>, Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramIdsByState>(pair => new Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramIdsByState((int)pair.Key, new List<int>(pair.Value))).ToList<Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramIdsByState>(),
          ProgramsByState = houseStatusProgramsWithData.Programs.Select<KeyValuePair<Braroren.Open.Common.Enumerations.ProgramState, List<TimeProgramBO>>, Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramsByState>(pair => new Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramsByState((int)pair.Key, pair.Value.ConvertAll<Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram>(new System.Converter<TimeProgramBO, Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram>(ICETimeProgramServant.ConvertToTimeProgram)))).ToList<Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramsByState>()
        };
      return programsWithData;
    }

    /// <summary>
    /// Dispatches a business object to the ConvertTo method of its runtime type. It starts from an
    /// empty TimeProgramItem, so a null or unmatched object yields an empty item rather than null.
    /// </summary>
    private static TimeProgramItem ConvertToTimeProgramItem(ITimeProgramBO getTimeProgramItem)
    {
      TimeProgramItem timeProgramItem = new TimeProgramItem();
      // Mirrors ConvertFromTimeProgramItem case for case. A new business type needs a case in both
      // chains, otherwise it is sent out as an empty item.
      SwitchExtensions.Default(SwitchExtensions.Case<HouseStatusProgramsBO>(SwitchExtensions.Case<HouseStatusProgramsWithDataBO>(SwitchExtensions.Case<ProgramCalendarBO>(SwitchExtensions.Case<WeekModelBO>(SwitchExtensions.Case<WeekModelWithDataBO>(SwitchExtensions.Case<ProgramExceptionBO>(SwitchExtensions.Case<ProgramExceptionWithDataBO>(SwitchExtensions.Case<TimeProgramBO>(SwitchExtensions.Case<TimeProgramWithDataBO>(SwitchExtensions.Case<StepBO>(SwitchExtensions.Case<StepActionBO>(SwitchExtensions.Case<WeekHistoryBO>(new SwitchObject(getTimeProgramItem), weekHistory => timeProgramItem = ICETimeProgramServant.ConvertToWeekHistory(weekHistory)), stepAction => timeProgramItem = ICETimeProgramServant.ConvertToStepAction(stepAction)), step => timeProgramItem = ICETimeProgramServant.ConvertToStep(step)), timeProgramWithData => timeProgramItem = ICETimeProgramServant.ConvertToTimeProgramWithData(timeProgramWithData)), timeProgram => timeProgramItem = ICETimeProgramServant.ConvertToTimeProgram(timeProgram)), programExceptionWithData => timeProgramItem = ICETimeProgramServant.ConvertToProgramExceptionWithData(programExceptionWithData)), programException => timeProgramItem = ICETimeProgramServant.ConvertToProgramException(programException)), weekModelWithData => timeProgramItem = ICETimeProgramServant.ConvertToWeekModelWithData(weekModelWithData)), weekModel => timeProgramItem = ICETimeProgramServant.ConvertToWeekModel(weekModel)), programCalendar => timeProgramItem = ICETimeProgramServant.ConvertToProgramCalendar(programCalendar)), houseStatusProgramsWithData => timeProgramItem = ICETimeProgramServant.ConvertToHouseStatusProgramsWithData(houseStatusProgramsWithData)), houseStatusPrograms => timeProgramItem = ICETimeProgramServant.ConvertToHouseStatusPrograms(houseStatusPrograms)), () => { });
      return timeProgramItem;
    }

    /// <summary>
    /// Null gives an empty operation. Otherwise the ChangeActionEvent is written as its integer
    /// value and the item is converted by runtime type.
    /// </summary>
    private static TimeProgramOperation ConvertToTimeProgramOperation(TimeProgramOperationBO timeProgramOperation)
    {
      TimeProgramOperation programOperation = new TimeProgramOperation();
      if (timeProgramOperation != null)
        programOperation = new TimeProgramOperation()
        {
          Operation = (int) timeProgramOperation.Action,
          Item = ICETimeProgramServant.ConvertToTimeProgramItem(timeProgramOperation.ProgramItem)
        };
      return programOperation;
    }

    /// <summary>
    /// Builds a ResultContainer whose top-level code and single ResultContent both carry the error
    /// code, tagged with this servant's identity, 0 and an empty string.
    /// </summary>
    private ResultContainer CreateErrorResult(ICEErrorCode errorCode)
    {
      return new ResultContainer((int) errorCode, new List<ResultContent>() { new ResultContent((int) errorCode, this.IdentityString, 0, string.Empty) });
    }
  }
}
