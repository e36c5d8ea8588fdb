using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

/// <summary>
/// Braroren.Open.Common.CommunicationLayer.ContractsV2
/// </summary>
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	[ComVisible(false)]
	public sealed class AutomationServantDelD_ : Ice.ObjectDelD_, AutomationServantDel_
	{
		public AutomationsPropertiesResult GetAllAutomationProperties(Dictionary<string, string> context__)
		{
			Ice.Current current__ = new Ice.Current();
			initCurrent__(ref current__, "GetAllAutomationProperties", Ice.OperationMode.Normal, context__);
			AutomationsPropertiesResult result__ = null;
			IceInternal.Direct.RunDelegate run = delegate(Ice.Object obj__)
		{
			AutomationServant servant__ = null;
			try
			{
				servant__ = (AutomationServant)obj__;
			}
			catch (InvalidCastException)
			{
				throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
			}

			result__ = servant__.GetAllAutomationProperties(current__);
			return Ice.DispatchStatus.DispatchOK;
		}
		;
			IceInternal.Direct direct__ = null;
			try
			{
				direct__ = new IceInternal.Direct(current__, run);
				try
				{
					direct__.servant().collocDispatch__(direct__);
				}
				finally
				{
					direct__.destroy();
				}
			}
			catch (Ice.SystemException sys__)
			{
				throw;
			}
			catch (System.Exception ex__)
			{
				IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
			}
			return result__;
		}

		public AutomationPropertiesResult GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties, Dictionary<string, string> context__)
		{
			Ice.Current current__ = new Ice.Current();
			initCurrent__(ref current__, "GetAutomationProperties", Ice.OperationMode.Normal, context__);
			AutomationPropertiesResult result__ = null;
			IceInternal.Direct.RunDelegate run = delegate(Ice.Object obj__)
		{
			AutomationServant servant__ = null;
			try
			{
				servant__ = (AutomationServant)obj__;
			}
			catch (InvalidCastException)
			{
				throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
			}

			result__ = servant__.GetAutomationProperties(sequenceProperties, current__);
			return Ice.DispatchStatus.DispatchOK;
		}
		;
			IceInternal.Direct direct__ = null;
			try
			{
				direct__ = new IceInternal.Direct(current__, run);
				try
				{
					direct__.servant().collocDispatch__(direct__);
				}
				finally
				{
					direct__.destroy();
				}
			}
			catch (Ice.SystemException sys__)
			{
				throw;
			}
			catch (System.Exception ex__)
			{
				IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
			}
			return result__;
		}

		public AutomationsPropertiesResult GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties, Dictionary<string, string> context__)
		{
			Ice.Current current__ = new Ice.Current();
			initCurrent__(ref current__, "GetAutomationsProperties", Ice.OperationMode.Normal, context__);
			AutomationsPropertiesResult result__ = null;
			IceInternal.Direct.RunDelegate run = delegate(Ice.Object obj__)
		{
			AutomationServant servant__ = null;
			try
			{
				servant__ = (AutomationServant)obj__;
			}
			catch (InvalidCastException)
			{
				throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
			}

			result__ = servant__.GetAutomationsProperties(sequenceProperties, current__);
			return Ice.DispatchStatus.DispatchOK;
		}
		;
			IceInternal.Direct direct__ = null;
			try
			{
				direct__ = new IceInternal.Direct(current__, run);
				try
				{
					direct__.servant().collocDispatch__(direct__);
				}
				finally
				{
					direct__.destroy();
				}
			}
			catch (Ice.SystemException sys__)
			{
				throw;
			}
			catch (System.Exception ex__)
			{
				IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
			}
			return result__;
		}

		public GetSchedulationDefinitionsResult GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request, Dictionary<string, string> context__)
		{
			Ice.Current current__ = new Ice.Current();
			initCurrent__(ref current__, "GetSchedulationDefinitions", Ice.OperationMode.Normal, context__);
			GetSchedulationDefinitionsResult result__ = null;
			IceInternal.Direct.RunDelegate run = delegate(Ice.Object obj__)
		{
			AutomationServant servant__ = null;
			try
			{
				servant__ = (AutomationServant)obj__;
			}
			catch (InvalidCastException)
			{
				throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
			}

			result__ = servant__.GetSchedulationDefinitions(request, current__);
			return Ice.DispatchStatus.DispatchOK;
		}
		;
			IceInternal.Direct direct__ = null;
			try
			{
				direct__ = new IceInternal.Direct(current__, run);
				try
				{
					direct__.servant().collocDispatch__(direct__);
				}
				finally
				{
					direct__.destroy();
				}
			}
			catch (Ice.SystemException sys__)
			{
				throw;
			}
			catch (System.Exception ex__)
			{
				IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
			}
			return result__;
		}

		public ScheduledObjectsResult GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest, Dictionary<string, string> context__)
		{
			Ice.Current current__ = new Ice.Current();
			initCurrent__(ref current__, "GetScheduledObjects", Ice.OperationMode.Normal, context__);
			ScheduledObjectsResult result__ = null;
			IceInternal.Direct.RunDelegate run = delegate(Ice.Object obj__)
		{
			AutomationServant servant__ = null;
			try
			{
				servant__ = (AutomationServant)obj__;
			}
			catch (InvalidCastException)
			{
				throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
			}

			result__ = servant__.GetScheduledObjects(scheduledObjectRequest, current__);
			return Ice.DispatchStatus.DispatchOK;
		}
		;
			IceInternal.Direct direct__ = null;
			try
			{
				direct__ = new IceInternal.Direct(current__, run);
				try
				{
					direct__.servant().collocDispatch__(direct__);
				}
				finally
				{
					direct__.destroy();
				}
			}
			catch (Ice.SystemException sys__)
			{
				throw;
			}
			catch (System.Exception ex__)
			{
				IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
			}
			return result__;
		}

		public GetSequenceNotificationsResult GetSequenceNotifications(Dictionary<string, string> context__)
		{
			Ice.Current current__ = new Ice.Current();
			initCurrent__(ref current__, "GetSequenceNotifications", Ice.OperationMode.Normal, context__);
			GetSequenceNotificationsResult result__ = null;
			IceInternal.Direct.RunDelegate run = delegate(Ice.Object obj__)
		{
			AutomationServant servant__ = null;
			try
			{
				servant__ = (AutomationServant)obj__;
			}
			catch (InvalidCastException)
			{
				throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
			}

			result__ = servant__.GetSequenceNotifications(current__);
			return Ice.DispatchStatus.DispatchOK;
		}
		;
			IceInternal.Direct direct__ = null;
			try
			{
				direct__ = new IceInternal.Direct(current__, run);
				try
				{
					direct__.servant().collocDispatch__(direct__);
				}
				finally
				{
					direct__.destroy();
				}
			}
			catch (Ice.SystemException sys__)
			{
				throw;
			}
			catch (System.Exception ex__)
			{
				IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
			}
			return result__;
		}

		public SendActionResult SendAction(SendAutomationActionRequest actionsReq, Dictionary<string, string> context__)
		{
			Ice.Current current__ = new Ice.Current();
			initCurrent__(ref current__, "SendAction", Ice.OperationMode.Normal, context__);
			SendActionResult result__ = null;
			IceInternal.Direct.RunDelegate run = delegate(Ice.Object obj__)
		{
			AutomationServant servant__ = null;
			try
			{
				servant__ = (AutomationServant)obj__;
			}
			catch (InvalidCastException)
			{
				throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
			}

			result__ = servant__.SendAction(actionsReq, current__);
			return Ice.DispatchStatus.DispatchOK;
		}
		;
			IceInternal.Direct direct__ = null;
			try
			{
				direct__ = new IceInternal.Direct(current__, run);
				try
				{
					direct__.servant().collocDispatch__(direct__);
				}
				finally
				{
					direct__.destroy();
				}
			}
			catch (Ice.SystemException sys__)
			{
				throw;
			}
			catch (System.Exception ex__)
			{
				IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
			}
			return result__;
		}

		public SendActionsResult SendActions(SendAutomationActionsRequest actionsReq, Dictionary<string, string> context__)
		{
			Ice.Current current__ = new Ice.Current();
			initCurrent__(ref current__, "SendActions", Ice.OperationMode.Normal, context__);
			SendActionsResult result__ = null;
			IceInternal.Direct.RunDelegate run = delegate(Ice.Object obj__)
		{
			AutomationServant servant__ = null;
			try
			{
				servant__ = (AutomationServant)obj__;
			}
			catch (InvalidCastException)
			{
				throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
			}

			result__ = servant__.SendActions(actionsReq, current__);
			return Ice.DispatchStatus.DispatchOK;
		}
		;
			IceInternal.Direct direct__ = null;
			try
			{
				direct__ = new IceInternal.Direct(current__, run);
				try
				{
					direct__.servant().collocDispatch__(direct__);
				}
				finally
				{
					direct__.destroy();
				}
			}
			catch (Ice.SystemException sys__)
			{
				throw;
			}
			catch (System.Exception ex__)
			{
				IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
			}
			return result__;
		}

		public ResultContainer SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest, Dictionary<string, string> context__)
		{
			Ice.Current current__ = new Ice.Current();
			initCurrent__(ref current__, "SendExtendedNotificationResponse", Ice.OperationMode.Normal, context__);
			ResultContainer result__ = null;
			IceInternal.Direct.RunDelegate run = delegate(Ice.Object obj__)
		{
			AutomationServant servant__ = null;
			try
			{
				servant__ = (AutomationServant)obj__;
			}
			catch (InvalidCastException)
			{
				throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
			}

			result__ = servant__.SendExtendedNotificationResponse(sendRequest, current__);
			return Ice.DispatchStatus.DispatchOK;
		}
		;
			IceInternal.Direct direct__ = null;
			try
			{
				direct__ = new IceInternal.Direct(current__, run);
				try
				{
					direct__.servant().collocDispatch__(direct__);
				}
				finally
				{
					direct__.destroy();
				}
			}
			catch (Ice.SystemException sys__)
			{
				throw;
			}
			catch (System.Exception ex__)
			{
				IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
			}
			return result__;
		}

		public ResultContainer SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest, Dictionary<string, string> context__)
		{
			Ice.Current current__ = new Ice.Current();
			initCurrent__(ref current__, "SendExtendedNotificationsResponse", Ice.OperationMode.Normal, context__);
			ResultContainer result__ = null;
			IceInternal.Direct.RunDelegate run = delegate(Ice.Object obj__)
		{
			AutomationServant servant__ = null;
			try
			{
				servant__ = (AutomationServant)obj__;
			}
			catch (InvalidCastException)
			{
				throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
			}

			result__ = servant__.SendExtendedNotificationsResponse(sendRequest, current__);
			return Ice.DispatchStatus.DispatchOK;
		}
		;
			IceInternal.Direct direct__ = null;
			try
			{
				direct__ = new IceInternal.Direct(current__, run);
				try
				{
					direct__.servant().collocDispatch__(direct__);
				}
				finally
				{
					direct__.destroy();
				}
			}
			catch (Ice.SystemException sys__)
			{
				throw;
			}
			catch (System.Exception ex__)
			{
				IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
			}
			return result__;
		}

		public ResultContainer SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest, Dictionary<string, string> context__)
		{
			Ice.Current current__ = new Ice.Current();
			initCurrent__(ref current__, "SetScheduledInstanceState", Ice.OperationMode.Normal, context__);
			ResultContainer result__ = null;
			IceInternal.Direct.RunDelegate run = delegate(Ice.Object obj__)
		{
			AutomationServant servant__ = null;
			try
			{
				servant__ = (AutomationServant)obj__;
			}
			catch (InvalidCastException)
			{
				throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
			}

			result__ = servant__.SetScheduledInstanceState(scheduledInstanceRequest, current__);
			return Ice.DispatchStatus.DispatchOK;
		}
		;
			IceInternal.Direct direct__ = null;
			try
			{
				direct__ = new IceInternal.Direct(current__, run);
				try
				{
					direct__.servant().collocDispatch__(direct__);
				}
				finally
				{
					direct__.destroy();
				}
			}
			catch (Ice.SystemException sys__)
			{
				throw;
			}
			catch (System.Exception ex__)
			{
				IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
			}
			return result__;
		}

		public ResultContainer SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest, Dictionary<string, string> context__)
		{
			Ice.Current current__ = new Ice.Current();
			initCurrent__(ref current__, "SetScheduledInstancesState", Ice.OperationMode.Normal, context__);
			ResultContainer result__ = null;
			IceInternal.Direct.RunDelegate run = delegate(Ice.Object obj__)
		{
			AutomationServant servant__ = null;
			try
			{
				servant__ = (AutomationServant)obj__;
			}
			catch (InvalidCastException)
			{
				throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
			}

			result__ = servant__.SetScheduledInstancesState(scheduledInstanceRequest, current__);
			return Ice.DispatchStatus.DispatchOK;
		}
		;
			IceInternal.Direct direct__ = null;
			try
			{
				direct__ = new IceInternal.Direct(current__, run);
				try
				{
					direct__.servant().collocDispatch__(direct__);
				}
				finally
				{
					direct__.destroy();
				}
			}
			catch (Ice.SystemException sys__)
			{
				throw;
			}
			catch (System.Exception ex__)
			{
				IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
			}
			return result__;
		}

		public UpdateSchedulationDefinitionResult UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request, Dictionary<string, string> context__)
		{
			Ice.Current current__ = new Ice.Current();
			initCurrent__(ref current__, "UpdateSchedulationDefinition", Ice.OperationMode.Normal, context__);
			UpdateSchedulationDefinitionResult result__ = null;
			IceInternal.Direct.RunDelegate run = delegate(Ice.Object obj__)
		{
			AutomationServant servant__ = null;
			try
			{
				servant__ = (AutomationServant)obj__;
			}
			catch (InvalidCastException)
			{
				throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
			}

			result__ = servant__.UpdateSchedulationDefinition(request, current__);
			return Ice.DispatchStatus.DispatchOK;
		}
		;
			IceInternal.Direct direct__ = null;
			try
			{
				direct__ = new IceInternal.Direct(current__, run);
				try
				{
					direct__.servant().collocDispatch__(direct__);
				}
				finally
				{
					direct__.destroy();
				}
			}
			catch (Ice.SystemException sys__)
			{
				throw;
			}
			catch (System.Exception ex__)
			{
				IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
			}
			return result__;
		}

		public UpdateSchedulationDefinitionsResult UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request, Dictionary<string, string> context__)
		{
			Ice.Current current__ = new Ice.Current();
			initCurrent__(ref current__, "UpdateSchedulationDefinitions", Ice.OperationMode.Normal, context__);
			UpdateSchedulationDefinitionsResult result__ = null;
			IceInternal.Direct.RunDelegate run = delegate(Ice.Object obj__)
		{
			AutomationServant servant__ = null;
			try
			{
				servant__ = (AutomationServant)obj__;
			}
			catch (InvalidCastException)
			{
				throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
			}

			result__ = servant__.UpdateSchedulationDefinitions(request, current__);
			return Ice.DispatchStatus.DispatchOK;
		}
		;
			IceInternal.Direct direct__ = null;
			try
			{
				direct__ = new IceInternal.Direct(current__, run);
				try
				{
					direct__.servant().collocDispatch__(direct__);
				}
				finally
				{
					direct__.destroy();
				}
			}
			catch (Ice.SystemException sys__)
			{
				throw;
			}
			catch (System.Exception ex__)
			{
				IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
			}
			return result__;
		}
	}
}
