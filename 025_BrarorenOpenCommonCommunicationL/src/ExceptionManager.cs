/*
 * Turns the error code and result set of a failed client request into a typed exception. Every
 * public entry point first checks the raw code against the ErrorCode enumeration, then throws
 * CommunicationException for codes at or below -100. Otherwise ThrowMethodException throws
 * MethodException, and the typed wrappers pass their payload, code and result set to the generic
 * ThrowException, which builds the matching BaseMethodException subclass by reflection.
 * ThrowCommunicationException differs from the rest: for a defined code above -100 it returns
 * without throwing, so the caller carries on. The class keeps no state.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Clients.Exceptions;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients
{
  /// <summary>Translates failed request results into exceptions.</summary>
  internal static class ExceptionManager
  {
    /// <summary>
    /// Lets a caller test a raw code. An undefined code raises ArgumentException, a code of -100 or
    /// lower raises CommunicationException, and any other defined code returns normally.
    /// </summary>
    public static void ThrowCommunicationException( int errorCode )
    {
      // Validation comes before the conversion because Enum.ToObject accepts any int and would
      // yield an undefined ErrorCode value instead of failing.
      if ( !Enum.IsDefined( typeof( ErrorCode ), errorCode ) )
      {
        throw new ArgumentException( "unknown error code " + errorCode );
      }

      ErrorCode _errorCode = (ErrorCode)Enum.ToObject( typeof( ErrorCode ), errorCode );
      if ( IsCommunicationError( _errorCode ) )
      {
        throw new CommunicationException( _errorCode );
      }
    }

    private static bool IsCommunicationError( ErrorCode errorCode )
    {
      // A plain threshold on the numeric value: -100 and -250 count as communication errors, while
      // -99 and every positive code do not.
      return ( (int)errorCode <= -100 );
    }

    /// <summary>
    /// Each wrapper below picks the payload out of its result type and forwards it with
    /// RequestResult's code and result set. The generic arguments pair that payload type with the
    /// exception type built for it.
    /// </summary>
    public static void ThrowJournalItemsException( GetJournalResult result )
    {
      ThrowException<List<JournalItem>, JournalItemsException>( result.JournalItems, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    public static void ThrowAutomationsPropertiesException( AutomationsPropertiesResult result )
    {
      ThrowException<List<AutomationProperties>, AutomationsPropertiesException>( result.AutomationPropertiesResponse, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    public static void ThrowDevicesPropertiesException( DevicesPropertiesResult result )
    {
      // The payload is read one level down, from the Properties list inside
      // DevicePropertiesResponse, not from a direct member of the result.
      ThrowException<List<DeviceProperties>, DevicesPropertiesException>( result.DevicePropertiesResponse.Properties, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    public static void ThrowGetHistoryItemsException( GetHistoryItemsResult result )
    {
      ThrowException<List<HistoryItem>, GetHistoryItemsException>( result.HistoryItems, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    public static void ThrowGetHistoryItemDataException( GetHistoryItemDataResult result )
    {
      ThrowException<HistoryItemData, GetHistoryItemDataException>( result.ItemData, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    public static void ThrowGetResourceInfoListException( ResourceInfoListResult result )
    {
      ThrowException<List<AResourceInfo>, GetResourceInfoListException>( result.ResourceInfos, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    public static void ThrowGetScheduledObjectsException( ScheduledObjectsResult result )
    {
      ThrowException<List<ScheduledObject>, GetScheduledObjectsException>( result.Response.ScheduledInstances, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    public static void ThrowGetSchedulationDefinitionsException( GetSchedulationDefinitionsResult result )
    {
      ThrowException<List<SchedulationDefinition>, GetSchedulationDefinitionsException>( result.SchedulationDefinitions, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    public static void ThrowGetSequenceNotificationsException( GetSequenceNotificationsResult result )
    {
      // As with devices, the payload is nested, here inside SequenceNotificationsResponse.
      ThrowException<List<ExtendedNotificationData>, GetSequenceNotificationsException>( result.SequenceNotificationsResponse.ExtendedNotificationsData, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    /// <summary>
    /// Serves results that carry no typed payload, and it always throws. A null container raises
    /// ArgumentNullException, an undefined code raises ArgumentException, and a code at or below
    /// -100 raises CommunicationException. Any other code raises MethodException with the code and
    /// result set.
    /// </summary>
    public static void ThrowMethodException( ResultContainer result )
    {
      if ( result == null )
      {
        throw new ArgumentNullException( "result" );
      }

      int errorCode = result.ErrorCode;
      if ( !Enum.IsDefined( typeof( ErrorCode ), errorCode ) )
      {
        throw new ArgumentException( "unknown error code " + errorCode );
      }

      ErrorCode _errorCode = (ErrorCode)Enum.ToObject( typeof( ErrorCode ), errorCode );
      if ( IsCommunicationError( _errorCode ) )
      {
        throw new CommunicationException( _errorCode );
      }

      throw new MethodException( _errorCode, result.ResultSet );
    }

    public static void ThrowSendActionsException( SendActionsResult result )
    {
      // This result type keeps its code and result set under ActionResult rather than
      // RequestResult, while the payload comes from ActionResponse.Results.
      ThrowException<List<MethodResult>, SendActionsException>( result.ActionResponse.Results, result.ActionResult.ErrorCode, result.ActionResult.ResultSet );
    }

    public static void ThrowUpdateSchedulationDefinitionException( UpdateSchedulationDefinitionResult result )
    {
      ThrowException<SchedulationDefinitionOperation, UpdateSchedulationDefinitionException>( result.Definition, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    public static void ThrowUpdateSchedulationDefinitionsException( UpdateSchedulationDefinitionsResult result )
    {
      ThrowException<List<SchedulationDefinitionOperation>, UpdateSchedulationDefinitionsException>( result.Definitions, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    public static void ThrowGetProfileItemsException( GetProfileItemsResult result )
    {
      ThrowException<List<ProfileItem>, GetProfileItemsException>( result.ProfileItems, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    public static void ThrowGetCalendarDefinitionException( GetCalendarDefinitionResult result )
    {
      ThrowException<CalendarDefinition, GetCalendarDefinitionException>( result.Calendar, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    public static void ThrowGetTimeProgramItemsException( GetTimeProgramItemsResult result )
    {
      ThrowException<List<TimeProgramItem>, GetTimeProgramItemsException>( result.Items, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    public static void ThrowUpdateTimeProgramItemException( UpdateTimeProgramItemResult result )
    {
      ThrowException<TimeProgramOperation, UpdateTimeProgramItemException>( result.Operation, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    public static void ThrowUpdateTimeProgramItemsException( UpdateTimeProgramItemsResult result )
    {
      ThrowException<List<TimeProgramOperation>, UpdateTimeProgramItemsException>( result.Operations, result.RequestResult.ErrorCode, result.RequestResult.ResultSet );
    }

    /// <summary>
    /// Shared tail of the typed wrappers, and it always throws. The constraint ties TException to
    /// the payload type, so the reflective constructor call below receives an argument of the type
    /// that exception declares.
    /// </summary>
    private static void ThrowException<TResult, TException>( TResult result, int errorCode, List<ResultContent> resultSet )
      where TResult : class
      where TException : BaseMethodException<TResult>
    {
      // The check is on the payload, not on the result container. A null payload is rejected
      // before the code is read, so even a communication code then surfaces as
      // ArgumentNullException.
      if ( result == null )
      {
        throw new ArgumentNullException( "result" );
      }

      if ( !Enum.IsDefined( typeof( ErrorCode ), errorCode ) )
      {
        throw new ArgumentException( "unknown error code " + errorCode );
      }

      ErrorCode _errorCode = (ErrorCode)Enum.ToObject( typeof( ErrorCode ), errorCode );
      if ( IsCommunicationError( _errorCode ) )
      {
        throw new CommunicationException( _errorCode );
      }

      Type exceptionType = typeof( TException );
      // Activator.CreateInstance binds to a public constructor taking (ErrorCode, TResult,
      // List<ResultContent>). If TException lacks one, Activator raises MissingMethodException
      // here instead of the intended exception.
      throw (TException)Activator.CreateInstance( exceptionType, (ErrorCode)errorCode, result, resultSet );
    }
  }
}
