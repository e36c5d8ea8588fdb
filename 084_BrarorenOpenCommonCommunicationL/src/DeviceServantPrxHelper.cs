/*
 * Client-side proxy for a remote DeviceServant object, built on the Ice runtime: it offers six
 * operations (all-device properties, properties of one or several devices, security status, and
 * sending one or many actions), each in a blocking form and a begin/end asynchronous form.
 * Blocking calls loop over a delegate from the base class, which either returns the reply or
 * decides through the exception handlers whether to retry. Asynchronous calls marshal the request
 * into a two-way outgoing result; the matching end_ method unmarshals the reply, and the private
 * _completed__ method turns it into typed callbacks. Static cast, read and write helpers wrap
 * plain proxies in this type, with ids__ supplying the type id.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
using System;
using System.Collections.Generic;

[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class DeviceServantPrxHelper : Ice.ObjectPrxHelperBase, DeviceServantPrx
{
    /// <summary>
    /// Operation names serve three roles: the two-way checks, the wire operation name passed to
    /// prepare__, and the check__ in each end_ method that ties a result to its operation, so a
    /// begin/end pair must use the same constant.
    /// </summary>
    private const string __GetAllDevicesProperties_name = "GetAllDevicesProperties";

    private const string __GetDeviceProperties_name = "GetDeviceProperties";

    private const string __GetDevicesProperties_name = "GetDevicesProperties";

    private const string __GetSecurityStatus_name = "GetSecurityStatus";

    private const string __SendAction_name = "SendAction";

    private const string __SendActions_name = "SendActions";

    #region Synchronous operations

    /// <summary>
    /// Overloads without a context pass explicitContext false, so the proxy's own context is left
    /// in place; overloads taking a context pass true.
    /// </summary>
    public DevicesPropertiesResult GetAllDevicesProperties()
    {
        return GetAllDevicesProperties(null, false);
    }

    public DevicesPropertiesResult GetAllDevicesProperties(Dictionary<string, string> context__)
    {
        return GetAllDevicesProperties(context__, true);
    }

    /// <summary>
    /// Shared body of both public overloads; it returns only when a delegate call succeeds and
    /// leaves only by returning or by an exception rethrown from the handlers.
    /// </summary>
    private DevicesPropertiesResult GetAllDevicesProperties(Dictionary<string, string> context__, bool explicitContext__)
    {
        // An explicit but null context is replaced by the empty context, so the call goes out with
        // no entries instead of falling back to the proxy's default context.
        if(explicitContext__ && context__ == null)
        {
            context__ = Ice.ObjectPrxHelperBase.emptyContext_;
        }
        // Retry counter, passed by reference to handleException__ so the base class can count
        // attempts across loop iterations and stop retrying once its limit is reached.
        int cnt__ = 0;
        // Each pass takes a fresh delegate, so a retry after a connection failure can reach a new
        // connection or endpoint.
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                // A reply is needed for the result, so a oneway or datagram proxy is rejected
                // before anything is sent.
                checkTwowayOnly__(__GetAllDevicesProperties_name);
                // The delegate is produced by createDelegateM__ or createDelegateD__ further down;
                // the cast that follows relies on those factories returning DeviceServant
                // delegates.
                delBase__ = getDelegate__(false);
                DeviceServantDel_ del__ = (DeviceServantDel_)delBase__;
                return del__.GetAllDevicesProperties(context__);
            }
            catch(IceInternal.LocalExceptionWrapper ex__)
            {
                // The wrapper carries a local failure whose retry depends on how far the request
                // got; the base handler rethrows or returns, and a return lets the loop try again.
                handleExceptionWrapper__(delBase__, ex__);
            }
            catch(Ice.LocalException ex__)
            {
                // The third argument marks the failure as retryable from this call site; if the
                // base handler returns instead of throwing, the while loop resends with the
                // updated cnt__.
                handleException__(delBase__, ex__, true, ref cnt__);
            }
        }
    }
    
    public DevicePropertiesResult GetDeviceProperties(GetDevicePropertiesRequest request)
    {
        return GetDeviceProperties(request, null, false);
    }

    public DevicePropertiesResult GetDeviceProperties(GetDevicePropertiesRequest request, Dictionary<string, string> context__)
    {
        return GetDeviceProperties(request, context__, true);
    }

    /// <summary>
    /// Same retry loop as GetAllDevicesProperties, except the request object is forwarded unchanged
    /// to the delegate on each attempt.
    /// </summary>
    private DevicePropertiesResult GetDeviceProperties(GetDevicePropertiesRequest request, Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = Ice.ObjectPrxHelperBase.emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__GetDeviceProperties_name);
                delBase__ = getDelegate__(false);
                DeviceServantDel_ del__ = (DeviceServantDel_)delBase__;
                return del__.GetDeviceProperties(request, context__);
            }
            catch(IceInternal.LocalExceptionWrapper ex__)
            {
                handleExceptionWrapper__(delBase__, ex__);
            }
            catch(Ice.LocalException ex__)
            {
                handleException__(delBase__, ex__, true, ref cnt__);
            }
        }
    }
    
    public DevicesPropertiesResult GetDevicesProperties(GetDevicesPropertiesRequest request)
    {
        return GetDevicesProperties(request, null, false);
    }

    public DevicesPropertiesResult GetDevicesProperties(GetDevicesPropertiesRequest request, Dictionary<string, string> context__)
    {
        return GetDevicesProperties(request, context__, true);
    }

    /// <summary>
    /// Same pattern again: one request object carries the device selection, and every retry sends
    /// that same object.
    /// </summary>
    private DevicesPropertiesResult GetDevicesProperties(GetDevicesPropertiesRequest request, Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = Ice.ObjectPrxHelperBase.emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__GetDevicesProperties_name);
                delBase__ = getDelegate__(false);
                DeviceServantDel_ del__ = (DeviceServantDel_)delBase__;
                return del__.GetDevicesProperties(request, context__);
            }
            catch(IceInternal.LocalExceptionWrapper ex__)
            {
                handleExceptionWrapper__(delBase__, ex__);
            }
            catch(Ice.LocalException ex__)
            {
                handleException__(delBase__, ex__, true, ref cnt__);
            }
        }
    }
    
    public SecurityStatusResult GetSecurityStatus()
    {
        return GetSecurityStatus(null, false);
    }

    public SecurityStatusResult GetSecurityStatus(Dictionary<string, string> context__)
    {
        return GetSecurityStatus(context__, true);
    }

    /// <summary>
    /// Takes no arguments besides the context; the null-context and retry rules match the other
    /// operations.
    /// </summary>
    private SecurityStatusResult GetSecurityStatus(Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = Ice.ObjectPrxHelperBase.emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__GetSecurityStatus_name);
                delBase__ = getDelegate__(false);
                DeviceServantDel_ del__ = (DeviceServantDel_)delBase__;
                return del__.GetSecurityStatus(context__);
            }
            catch(IceInternal.LocalExceptionWrapper ex__)
            {
                handleExceptionWrapper__(delBase__, ex__);
            }
            catch(Ice.LocalException ex__)
            {
                handleException__(delBase__, ex__, true, ref cnt__);
            }
        }
    }
    
    public SendActionResult SendAction(SendDeviceActionRequest action)
    {
        return SendAction(action, null, false);
    }

    public SendActionResult SendAction(SendDeviceActionRequest action, Dictionary<string, string> context__)
    {
        return SendAction(action, context__, true);
    }

    /// <summary>
    /// The retry loop sends the action again after a failure the base handler treats as retryable,
    /// so one call can reach the server more than once.
    /// </summary>
    private SendActionResult SendAction(SendDeviceActionRequest action, Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = Ice.ObjectPrxHelperBase.emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__SendAction_name);
                delBase__ = getDelegate__(false);
                DeviceServantDel_ del__ = (DeviceServantDel_)delBase__;
                return del__.SendAction(action, context__);
            }
            catch(IceInternal.LocalExceptionWrapper ex__)
            {
                handleExceptionWrapper__(delBase__, ex__);
            }
            catch(Ice.LocalException ex__)
            {
                handleException__(delBase__, ex__, true, ref cnt__);
            }
        }
    }
    
    public SendActionsResult SendActions(SendDeviceActionsRequest actionList)
    {
        return SendActions(actionList, null, false);
    }

    public SendActionsResult SendActions(SendDeviceActionsRequest actionList, Dictionary<string, string> context__)
    {
        return SendActions(actionList, context__, true);
    }

    /// <summary>
    /// Like SendAction but for a whole action list in one request; a retry resends the entire list.
    /// </summary>
    private SendActionsResult SendActions(SendDeviceActionsRequest actionList, Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = Ice.ObjectPrxHelperBase.emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__SendActions_name);
                delBase__ = getDelegate__(false);
                DeviceServantDel_ del__ = (DeviceServantDel_)delBase__;
                return del__.SendActions(actionList, context__);
            }
            catch(IceInternal.LocalExceptionWrapper ex__)
            {
                handleExceptionWrapper__(delBase__, ex__);
            }
            catch(Ice.LocalException ex__)
            {
                handleException__(delBase__, ex__, true, ref cnt__);
            }
        }
    }
    
    #endregion
    
    #region Asynchronous operations

    /// <summary>
    /// The two overloads without Ice.AsyncCallback return the typed result so callers can attach
    /// typed success and exception callbacks; the two with a callback and cookie return the untyped
    /// result.
    /// </summary>
    public Ice.AsyncResult<Callback_DeviceServant_GetAllDevicesProperties> begin_GetAllDevicesProperties()
    {
        return begin_GetAllDevicesProperties(null, false, null, null);
    }
    
    public Ice.AsyncResult<Callback_DeviceServant_GetAllDevicesProperties> begin_GetAllDevicesProperties(Dictionary<string, string> ctx__)
    {
        return begin_GetAllDevicesProperties(ctx__, true, null, null);
    }

    public Ice.AsyncResult begin_GetAllDevicesProperties(Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetAllDevicesProperties(null, false, cb__, cookie__);
    }

    public Ice.AsyncResult begin_GetAllDevicesProperties(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetAllDevicesProperties(ctx__, true, cb__, cookie__);
    }

    /// <summary>
    /// Completes a call started by any begin_GetAllDevicesProperties overload, blocking in wait__
    /// until the reply arrives, and then decodes the result.
    /// </summary>
    public DevicesPropertiesResult end_GetAllDevicesProperties(Ice.AsyncResult r__)
    {
        // The cast throws InvalidCastException for any result type other than OutgoingAsync;
        // check__ then rejects results from another proxy or operation.
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __GetAllDevicesProperties_name);
        // wait__ returns false when the reply holds a user exception; this operation declares
        // none, so any one raised is rethrown as UnknownUserException with its Ice name and the
        // original as inner exception.
        if(!outAsync__.wait__())
        {
            try
            {
                outAsync__.throwUserException__();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
            }
        }
        DevicesPropertiesResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        // The result is a class instance, so the patcher takes the object reference and
        // readPendingObjects resolves it; value is valid only after that step and endReadEncaps
        // have run.
        inS__.startReadEncaps();
        // The type id tells the patcher which class the reference must resolve to, so an instance
        // of another type is rejected.
        IceInternal.ParamPatcher<DevicesPropertiesResult> ret__PP = new IceInternal.ParamPatcher<DevicesPropertiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicesPropertiesResult");
        inS__.readObject(ret__PP);
        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = (DevicesPropertiesResult)ret__PP.value;
        return ret__;
    }

    /// <summary>
    /// Every begin_GetAllDevicesProperties overload ends here. The result object exists before
    /// sending, so a failure while preparing or sending is stored in it instead of being thrown,
    /// and the caller always receives a result to end or to attach callbacks to.
    /// </summary>
    private Ice.AsyncResult<Callback_DeviceServant_GetAllDevicesProperties> begin_GetAllDevicesProperties(Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        // Unlike the blocking path, this check is outside the try, so a proxy that isn't two-way
        // throws straight to the caller of begin_.
        checkAsyncTwowayOnly__(__GetAllDevicesProperties_name);
        // GetAllDevicesProperties_completed__ is registered as the bridge from the raw completion
        // to the typed callbacks attached to the returned object.
        IceInternal.TwowayOutgoingAsync<Callback_DeviceServant_GetAllDevicesProperties> result__ = new IceInternal.TwowayOutgoingAsync<Callback_DeviceServant_GetAllDevicesProperties>(this, __GetAllDevicesProperties_name, GetAllDevicesProperties_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            // Writes the request header and context; the operation has no in-parameters, so the
            // encapsulation is closed empty right after.
            result__.prepare__(__GetAllDevicesProperties_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
            IceInternal.BasicStream os__ = result__.ostr__;
            os__.endWriteEncaps();
            // The true argument marks the first send attempt; later retries are left to the result
            // object.
            result__.send__(true);
        }
        catch(Ice.LocalException ex__)
        {
            // A local failure during prepare or send completes the result with that exception,
            // which end_ rethrows and _completed__ routes to the exception callback.
            result__.exceptionAsync__(ex__);
        }
        return result__;
    }

    /// <summary>
    /// Bridges a finished call to the typed callbacks: end_ either yields the result or throws, so
    /// exactly one of the two callbacks runs, and either may be null.
    /// </summary>
    private void GetAllDevicesProperties_completed__(Ice.AsyncResult r__, Callback_DeviceServant_GetAllDevicesProperties cb__, Ice.ExceptionCallback excb__)
    {
        DevicesPropertiesResult ret__ = default(DevicesPropertiesResult);
        try
        {
            ret__ = end_GetAllDevicesProperties(r__);
        }
        catch(Ice.Exception ex__)
        {
            if(excb__ != null)
            {
                excb__(ex__);
            }
            // Returning here keeps the success callback from ever seeing the default value after a
            // failure.
            return;
        }
        if(cb__ != null)
        {
            cb__(ret__);
        }
    }

    public Ice.AsyncResult<Callback_DeviceServant_GetDeviceProperties> begin_GetDeviceProperties(GetDevicePropertiesRequest request)
    {
        return begin_GetDeviceProperties(request, null, false, null, null);
    }
    
    public Ice.AsyncResult<Callback_DeviceServant_GetDeviceProperties> begin_GetDeviceProperties(GetDevicePropertiesRequest request, Dictionary<string, string> ctx__)
    {
        return begin_GetDeviceProperties(request, ctx__, true, null, null);
    }

    public Ice.AsyncResult begin_GetDeviceProperties(GetDevicePropertiesRequest request, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetDeviceProperties(request, null, false, cb__, cookie__);
    }

    public Ice.AsyncResult begin_GetDeviceProperties(GetDevicePropertiesRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetDeviceProperties(request, ctx__, true, cb__, cookie__);
    }

    /// <summary>
    /// Same decoding as end_GetAllDevicesProperties, with DevicePropertiesResult as the expected
    /// type id; it has to be matched with a begin_GetDeviceProperties result.
    /// </summary>
    public DevicePropertiesResult end_GetDeviceProperties(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __GetDeviceProperties_name);
        if(!outAsync__.wait__())
        {
            try
            {
                outAsync__.throwUserException__();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
            }
        }
        DevicePropertiesResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<DevicePropertiesResult> ret__PP = new IceInternal.ParamPatcher<DevicePropertiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicePropertiesResult");
        inS__.readObject(ret__PP);
        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = (DevicePropertiesResult)ret__PP.value;
        return ret__;
    }

    /// <summary>
    /// The request is a class instance: writeObject writes a reference and writePendingObjects the
    /// instance data, and both must come before endWriteEncaps closes the parameters.
    /// </summary>
    private Ice.AsyncResult<Callback_DeviceServant_GetDeviceProperties> begin_GetDeviceProperties(GetDevicePropertiesRequest request, Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__GetDeviceProperties_name);
        IceInternal.TwowayOutgoingAsync<Callback_DeviceServant_GetDeviceProperties> result__ = new IceInternal.TwowayOutgoingAsync<Callback_DeviceServant_GetDeviceProperties>(this, __GetDeviceProperties_name, GetDeviceProperties_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__GetDeviceProperties_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
            IceInternal.BasicStream os__ = result__.ostr__;
            os__.writeObject(request);
            os__.writePendingObjects();
            os__.endWriteEncaps();
            result__.send__(true);
        }
        catch(Ice.LocalException ex__)
        {
            result__.exceptionAsync__(ex__);
        }
        return result__;
    }

    /// <summary>
    /// Typed callback bridge for GetDeviceProperties; a failure goes only to the exception
    /// callback, a success only to the result callback.
    /// </summary>
    private void GetDeviceProperties_completed__(Ice.AsyncResult r__, Callback_DeviceServant_GetDeviceProperties cb__, Ice.ExceptionCallback excb__)
    {
        DevicePropertiesResult ret__ = default(DevicePropertiesResult);
        try
        {
            ret__ = end_GetDeviceProperties(r__);
        }
        catch(Ice.Exception ex__)
        {
            if(excb__ != null)
            {
                excb__(ex__);
            }
            return;
        }
        if(cb__ != null)
        {
            cb__(ret__);
        }
    }

    public Ice.AsyncResult<Callback_DeviceServant_GetDevicesProperties> begin_GetDevicesProperties(GetDevicesPropertiesRequest request)
    {
        return begin_GetDevicesProperties(request, null, false, null, null);
    }
    
    public Ice.AsyncResult<Callback_DeviceServant_GetDevicesProperties> begin_GetDevicesProperties(GetDevicesPropertiesRequest request, Dictionary<string, string> ctx__)
    {
        return begin_GetDevicesProperties(request, ctx__, true, null, null);
    }

    public Ice.AsyncResult begin_GetDevicesProperties(GetDevicesPropertiesRequest request, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetDevicesProperties(request, null, false, cb__, cookie__);
    }

    public Ice.AsyncResult begin_GetDevicesProperties(GetDevicesPropertiesRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetDevicesProperties(request, ctx__, true, cb__, cookie__);
    }

    /// <summary>
    /// Decodes a DevicesPropertiesResult, the same result type GetAllDevicesProperties returns;
    /// check__ keeps results from the two operations from being swapped.
    /// </summary>
    public DevicesPropertiesResult end_GetDevicesProperties(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __GetDevicesProperties_name);
        if(!outAsync__.wait__())
        {
            try
            {
                outAsync__.throwUserException__();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
            }
        }
        DevicesPropertiesResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<DevicesPropertiesResult> ret__PP = new IceInternal.ParamPatcher<DevicesPropertiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicesPropertiesResult");
        inS__.readObject(ret__PP);
        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = (DevicesPropertiesResult)ret__PP.value;
        return ret__;
    }

    /// <summary>
    /// Marshals the multi-device request the same way as GetDeviceProperties, writing the object
    /// and then its pending instances.
    /// </summary>
    private Ice.AsyncResult<Callback_DeviceServant_GetDevicesProperties> begin_GetDevicesProperties(GetDevicesPropertiesRequest request, Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__GetDevicesProperties_name);
        IceInternal.TwowayOutgoingAsync<Callback_DeviceServant_GetDevicesProperties> result__ = new IceInternal.TwowayOutgoingAsync<Callback_DeviceServant_GetDevicesProperties>(this, __GetDevicesProperties_name, GetDevicesProperties_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__GetDevicesProperties_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
            IceInternal.BasicStream os__ = result__.ostr__;
            os__.writeObject(request);
            os__.writePendingObjects();
            os__.endWriteEncaps();
            result__.send__(true);
        }
        catch(Ice.LocalException ex__)
        {
            result__.exceptionAsync__(ex__);
        }
        return result__;
    }

    /// <summary>
    /// Typed callback bridge for GetDevicesProperties, with the same one-callback-only rule.
    /// </summary>
    private void GetDevicesProperties_completed__(Ice.AsyncResult r__, Callback_DeviceServant_GetDevicesProperties cb__, Ice.ExceptionCallback excb__)
    {
        DevicesPropertiesResult ret__ = default(DevicesPropertiesResult);
        try
        {
            ret__ = end_GetDevicesProperties(r__);
        }
        catch(Ice.Exception ex__)
        {
            if(excb__ != null)
            {
                excb__(ex__);
            }
            return;
        }
        if(cb__ != null)
        {
            cb__(ret__);
        }
    }

    public Ice.AsyncResult<Callback_DeviceServant_GetSecurityStatus> begin_GetSecurityStatus()
    {
        return begin_GetSecurityStatus(null, false, null, null);
    }
    
    public Ice.AsyncResult<Callback_DeviceServant_GetSecurityStatus> begin_GetSecurityStatus(Dictionary<string, string> ctx__)
    {
        return begin_GetSecurityStatus(ctx__, true, null, null);
    }

    public Ice.AsyncResult begin_GetSecurityStatus(Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetSecurityStatus(null, false, cb__, cookie__);
    }

    public Ice.AsyncResult begin_GetSecurityStatus(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetSecurityStatus(ctx__, true, cb__, cookie__);
    }

    /// <summary>
    /// Decodes SecurityStatusResult after the same user-exception conversion the other end_ methods
    /// perform.
    /// </summary>
    public SecurityStatusResult end_GetSecurityStatus(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __GetSecurityStatus_name);
        if(!outAsync__.wait__())
        {
            try
            {
                outAsync__.throwUserException__();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
            }
        }
        SecurityStatusResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<SecurityStatusResult> ret__PP = new IceInternal.ParamPatcher<SecurityStatusResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusResult");
        inS__.readObject(ret__PP);
        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = (SecurityStatusResult)ret__PP.value;
        return ret__;
    }

    /// <summary>
    /// No in-parameters, so the encapsulation is closed empty right after prepare__, as in
    /// GetAllDevicesProperties.
    /// </summary>
    private Ice.AsyncResult<Callback_DeviceServant_GetSecurityStatus> begin_GetSecurityStatus(Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__GetSecurityStatus_name);
        IceInternal.TwowayOutgoingAsync<Callback_DeviceServant_GetSecurityStatus> result__ = new IceInternal.TwowayOutgoingAsync<Callback_DeviceServant_GetSecurityStatus>(this, __GetSecurityStatus_name, GetSecurityStatus_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__GetSecurityStatus_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
            IceInternal.BasicStream os__ = result__.ostr__;
            os__.endWriteEncaps();
            result__.send__(true);
        }
        catch(Ice.LocalException ex__)
        {
            result__.exceptionAsync__(ex__);
        }
        return result__;
    }

    /// <summary>
    /// Typed callback bridge for GetSecurityStatus.
    /// </summary>
    private void GetSecurityStatus_completed__(Ice.AsyncResult r__, Callback_DeviceServant_GetSecurityStatus cb__, Ice.ExceptionCallback excb__)
    {
        SecurityStatusResult ret__ = default(SecurityStatusResult);
        try
        {
            ret__ = end_GetSecurityStatus(r__);
        }
        catch(Ice.Exception ex__)
        {
            if(excb__ != null)
            {
                excb__(ex__);
            }
            return;
        }
        if(cb__ != null)
        {
            cb__(ret__);
        }
    }

    public Ice.AsyncResult<Callback_DeviceServant_SendAction> begin_SendAction(SendDeviceActionRequest action)
    {
        return begin_SendAction(action, null, false, null, null);
    }
    
    public Ice.AsyncResult<Callback_DeviceServant_SendAction> begin_SendAction(SendDeviceActionRequest action, Dictionary<string, string> ctx__)
    {
        return begin_SendAction(action, ctx__, true, null, null);
    }

    public Ice.AsyncResult begin_SendAction(SendDeviceActionRequest action, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_SendAction(action, null, false, cb__, cookie__);
    }

    public Ice.AsyncResult begin_SendAction(SendDeviceActionRequest action, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_SendAction(action, ctx__, true, cb__, cookie__);
    }

    /// <summary>
    /// Decodes SendActionResult for a begin_SendAction call; the action's outcome arrives only
    /// through this reply.
    /// </summary>
    public SendActionResult end_SendAction(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __SendAction_name);
        if(!outAsync__.wait__())
        {
            try
            {
                outAsync__.throwUserException__();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
            }
        }
        SendActionResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<SendActionResult> ret__PP = new IceInternal.ParamPatcher<SendActionResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionResult");
        inS__.readObject(ret__PP);
        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = (SendActionResult)ret__PP.value;
        return ret__;
    }

    /// <summary>
    /// The action object is written with writeObject and writePendingObjects, so any class
    /// instances it references travel in the same request.
    /// </summary>
    private Ice.AsyncResult<Callback_DeviceServant_SendAction> begin_SendAction(SendDeviceActionRequest action, Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__SendAction_name);
        IceInternal.TwowayOutgoingAsync<Callback_DeviceServant_SendAction> result__ = new IceInternal.TwowayOutgoingAsync<Callback_DeviceServant_SendAction>(this, __SendAction_name, SendAction_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__SendAction_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
            IceInternal.BasicStream os__ = result__.ostr__;
            os__.writeObject(action);
            os__.writePendingObjects();
            os__.endWriteEncaps();
            result__.send__(true);
        }
        catch(Ice.LocalException ex__)
        {
            result__.exceptionAsync__(ex__);
        }
        return result__;
    }

    /// <summary>
    /// Typed callback bridge for SendAction.
    /// </summary>
    private void SendAction_completed__(Ice.AsyncResult r__, Callback_DeviceServant_SendAction cb__, Ice.ExceptionCallback excb__)
    {
        SendActionResult ret__ = default(SendActionResult);
        try
        {
            ret__ = end_SendAction(r__);
        }
        catch(Ice.Exception ex__)
        {
            if(excb__ != null)
            {
                excb__(ex__);
            }
            return;
        }
        if(cb__ != null)
        {
            cb__(ret__);
        }
    }

    public Ice.AsyncResult<Callback_DeviceServant_SendActions> begin_SendActions(SendDeviceActionsRequest actionList)
    {
        return begin_SendActions(actionList, null, false, null, null);
    }
    
    public Ice.AsyncResult<Callback_DeviceServant_SendActions> begin_SendActions(SendDeviceActionsRequest actionList, Dictionary<string, string> ctx__)
    {
        return begin_SendActions(actionList, ctx__, true, null, null);
    }

    public Ice.AsyncResult begin_SendActions(SendDeviceActionsRequest actionList, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_SendActions(actionList, null, false, cb__, cookie__);
    }

    public Ice.AsyncResult begin_SendActions(SendDeviceActionsRequest actionList, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_SendActions(actionList, ctx__, true, cb__, cookie__);
    }

    /// <summary>
    /// Decodes SendActionsResult for a begin_SendActions call.
    /// </summary>
    public SendActionsResult end_SendActions(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __SendActions_name);
        if(!outAsync__.wait__())
        {
            try
            {
                outAsync__.throwUserException__();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
            }
        }
        SendActionsResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<SendActionsResult> ret__PP = new IceInternal.ParamPatcher<SendActionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResult");
        inS__.readObject(ret__PP);
        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = (SendActionsResult)ret__PP.value;
        return ret__;
    }

    /// <summary>
    /// The whole action list is marshaled into one request as a single object graph.
    /// </summary>
    private Ice.AsyncResult<Callback_DeviceServant_SendActions> begin_SendActions(SendDeviceActionsRequest actionList, Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__SendActions_name);
        IceInternal.TwowayOutgoingAsync<Callback_DeviceServant_SendActions> result__ = new IceInternal.TwowayOutgoingAsync<Callback_DeviceServant_SendActions>(this, __SendActions_name, SendActions_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__SendActions_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
            IceInternal.BasicStream os__ = result__.ostr__;
            os__.writeObject(actionList);
            os__.writePendingObjects();
            os__.endWriteEncaps();
            result__.send__(true);
        }
        catch(Ice.LocalException ex__)
        {
            result__.exceptionAsync__(ex__);
        }
        return result__;
    }

    /// <summary>
    /// Typed callback bridge for SendActions.
    /// </summary>
    private void SendActions_completed__(Ice.AsyncResult r__, Callback_DeviceServant_SendActions cb__, Ice.ExceptionCallback excb__)
    {
        SendActionsResult ret__ = default(SendActionsResult);
        try
        {
            ret__ = end_SendActions(r__);
        }
        catch(Ice.Exception ex__)
        {
            if(excb__ != null)
            {
                excb__(ex__);
            }
            return;
        }
        if(cb__ != null)
        {
            cb__(ret__);
        }
    }
    
    #endregion
    
    /// <summary>
    /// Returns null for a null proxy and returns the same object if it is already a
    /// DeviceServantPrx, without a remote call; otherwise ice_isA asks the server, and a negative
    /// answer leaves d null.
    /// </summary>
    public static DeviceServantPrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        DeviceServantPrx d = b as DeviceServantPrx;
        if(d == null && b.ice_isA(ice_staticId()))
        {
            DeviceServantPrxHelper h = new DeviceServantPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }
    
    /// <summary>
    /// Same as the checkedCast above, but the given context goes with the remote ice_isA request.
    /// </summary>
    public static DeviceServantPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        DeviceServantPrx d = b as DeviceServantPrx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            DeviceServantPrxHelper h = new DeviceServantPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }
    
    /// <summary>
    /// Always contacts the server, even when b is already typed, because the facet changes the
    /// target; a missing facet yields null rather than an exception, and other failures still
    /// propagate.
    /// </summary>
    public static DeviceServantPrx checkedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        try
        {
            if(bb.ice_isA(ice_staticId()))
            {
                DeviceServantPrxHelper h = new DeviceServantPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }
    
    /// <summary>
    /// Facet checkedCast with an explicit context for the ice_isA call; a missing facet yields null
    /// here too.
    /// </summary>
    public static DeviceServantPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        try
        {
            if(bb.ice_isA(ice_staticId(), ctx))
            {
                DeviceServantPrxHelper h = new DeviceServantPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }
    
    /// <summary>
    /// Makes no remote call and does no type check, so a wrong target shows up only when an
    /// operation is invoked; an already typed proxy is returned as is.
    /// </summary>
    public static DeviceServantPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        DeviceServantPrx d = b as DeviceServantPrx;
        if(d == null)
        {
            DeviceServantPrxHelper h = new DeviceServantPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }
    
    /// <summary>
    /// Always builds a new helper for the facet proxy, even when b is already typed, since the
    /// facet version is a different proxy.
    /// </summary>
    public static DeviceServantPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        DeviceServantPrxHelper h = new DeviceServantPrxHelper();
        h.copyFrom__(bb);
        return h;
    }
    
    /// <summary>
    /// The first entry of ids__ is this interface's type id, used by checkedCast and readers; the
    /// entries must keep that order.
    /// </summary>
    public static string ice_staticId()
    {
        return ids__[0];
    }
    
    /// <summary>
    /// Factory the base class calls for a delegate that marshals requests onto a connection.
    /// </summary>
    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new DeviceServantDelM_();
    }
    
    /// <summary>
    /// Factory the base class calls for a delegate used when the servant is collocated and called
    /// directly.
    /// </summary>
    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new DeviceServantDelD_();
    }
    
    /// <summary>
    /// Writes the proxy with the internal stream; read__ is its inverse.
    /// </summary>
    public static void write__(IceInternal.BasicStream os__, DeviceServantPrx v__)
    {
        os__.writeProxy(v__);
    }
    
    /// <summary>
    /// A null proxy on the wire reads back as null; any other proxy is wrapped in a new helper
    /// without a type check, like uncheckedCast.
    /// </summary>
    public static DeviceServantPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            DeviceServantPrxHelper result = new DeviceServantPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
    
    /// <summary>
    /// Counterpart of write__ for the public OutputStream API.
    /// </summary>
    public static void write(Ice.OutputStream outS__, DeviceServantPrx v__)
    {
        outS__.writeProxy(v__);
    }
    
    /// <summary>
    /// Counterpart of read__ for the public InputStream API, with the same null handling and
    /// unchecked wrapping.
    /// </summary>
    public static DeviceServantPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            DeviceServantPrxHelper result = new DeviceServantPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
    
    /// <summary>
    /// Type ids this interface answers to, most derived first; ice_staticId relies on index 0.
    /// </summary>
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceServant",
        "::Ice::Object"
    };

}

}
