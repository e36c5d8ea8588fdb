using _System = global::System;
using _Microsoft = global::Microsoft;
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
  using System.Runtime.InteropServices;
  using System.Collections.Generic;
  using IceInternal;
  using Ice;
[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class ServerServantPrxHelper : Ice.ObjectPrxHelperBase, ServerServantPrx
{
    static public readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerServant",
        "::Ice::Object"
    };
    
    private const string __clearJournal_name = "ClearJournal";
    
    public ResultContainer ClearJournal(JournalFiltersRequest request)
    {
        return ClearJournal(request, null, false);
    }
    
    public ResultContainer ClearJournal(JournalFiltersRequest request, System.Collections.Generic.Dictionary<string, string> context__)
    {
        return ClearJournal(request, context__, true);
    }
    
    private ResultContainer ClearJournal(JournalFiltersRequest request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__clearJournal_name);
                delBase__ = getDelegate__(false);
                ServerServantDel_ del__ = (ServerServantDel_)delBase__;
                return del__.ClearJournal(request, context__);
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
    
    private const string __connectMediaCoupler_name = "ConnectMediaCoupler";
    
    public ResultContainer ConnectMediaCoupler(ConnectMediaCouplerRequest request)
    {
        return ConnectMediaCoupler(request, null, false);
    }
    
    public ResultContainer ConnectMediaCoupler(ConnectMediaCouplerRequest request, System.Collections.Generic.Dictionary<string, string> context__)
    {
        return ConnectMediaCoupler(request, context__, true);
    }
    
    private ResultContainer ConnectMediaCoupler(ConnectMediaCouplerRequest request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__connectMediaCoupler_name);
                delBase__ = getDelegate__(false);
                ServerServantDel_ del__ = (ServerServantDel_)delBase__;
                return del__.ConnectMediaCoupler(request, context__);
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
    
    private const string __getControllerStatus_name = "GetControllerStatus";
    
    public ControllerStatusResult GetControllerStatus()
    {
        return GetControllerStatus(null, false);
    }
    
    public ControllerStatusResult GetControllerStatus(System.Collections.Generic.Dictionary<string, string> context__)
    {
        return GetControllerStatus(context__, true);
    }
    
    private ControllerStatusResult GetControllerStatus(System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__getControllerStatus_name);
                delBase__ = getDelegate__(false);
                ServerServantDel_ del__ = (ServerServantDel_)delBase__;
                return del__.GetControllerStatus(context__);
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
    
    private const string __getEphemerideInfo_name = "GetEphemerideInfo";
    
    public EphemerideInfoResult GetEphemerideInfo()
    {
        return GetEphemerideInfo(null, false);
    }
    
    public EphemerideInfoResult GetEphemerideInfo(System.Collections.Generic.Dictionary<string, string> context__)
    {
        return GetEphemerideInfo(context__, true);
    }
    
    private EphemerideInfoResult GetEphemerideInfo(System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__getEphemerideInfo_name);
                delBase__ = getDelegate__(false);
                ServerServantDel_ del__ = (ServerServantDel_)delBase__;
                return del__.GetEphemerideInfo(context__);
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
    
    private const string __getEphemerides_name = "GetEphemerides";
    
    public GetEphemeridesResult GetEphemerides(GetEphemeridesRequest request)
    {
        return GetEphemerides(request, null, false);
    }
    
    public GetEphemeridesResult GetEphemerides(GetEphemeridesRequest request, System.Collections.Generic.Dictionary<string, string> context__)
    {
        return GetEphemerides(request, context__, true);
    }
    
    private GetEphemeridesResult GetEphemerides(GetEphemeridesRequest request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__getEphemerides_name);
                delBase__ = getDelegate__(false);
                ServerServantDel_ del__ = (ServerServantDel_)delBase__;
                return del__.GetEphemerides(request, context__);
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
    
    private const string __getJournal_name = "GetJournal";
    
    public GetJournalResult GetJournal(JournalFiltersRequest request)
    {
        return GetJournal(request, null, false);
    }
    
    public GetJournalResult GetJournal(JournalFiltersRequest request, System.Collections.Generic.Dictionary<string, string> context__)
    {
        return GetJournal(request, context__, true);
    }
    
    private GetJournalResult GetJournal(JournalFiltersRequest request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__getJournal_name);
                delBase__ = getDelegate__(false);
                ServerServantDel_ del__ = (ServerServantDel_)delBase__;
                return del__.GetJournal(request, context__);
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
    
    private const string __getServerInfoData_name = "GetServerInfoData";
    
    public ServerInfoDataResult GetServerInfoData()
    {
        return GetServerInfoData(null, false);
    }
    
    public ServerInfoDataResult GetServerInfoData(System.Collections.Generic.Dictionary<string, string> context__)
    {
        return GetServerInfoData(context__, true);
    }
    
    private ServerInfoDataResult GetServerInfoData(System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__getServerInfoData_name);
                delBase__ = getDelegate__(false);
                ServerServantDel_ del__ = (ServerServantDel_)delBase__;
                return del__.GetServerInfoData(context__);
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
    
    private const string __restartServer_name = "RestartServer";
    
    public ResultContainer RestartServer()
    {
        return RestartServer(null, false);
    }
    
    public ResultContainer RestartServer(System.Collections.Generic.Dictionary<string, string> context__)
    {
        return RestartServer(context__, true);
    }
    
    private ResultContainer RestartServer(System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__restartServer_name);
                delBase__ = getDelegate__(false);
                ServerServantDel_ del__ = (ServerServantDel_)delBase__;
                return del__.RestartServer(context__);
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
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_ClearJournal> begin_ClearJournal(JournalFiltersRequest request)
    {
        return begin_ClearJournal(request, null, false, null, null);
    }
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_ClearJournal> begin_ClearJournal(JournalFiltersRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
    {
        return begin_ClearJournal(request, ctx__, true, null, null);
    }
    
    public Ice.AsyncResult begin_ClearJournal(JournalFiltersRequest request, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_ClearJournal(request, null, false, cb__, cookie__);
    }
    
    public Ice.AsyncResult begin_ClearJournal(JournalFiltersRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_ClearJournal(request, ctx__, true, cb__, cookie__);
    }

    private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_ClearJournal> begin_ClearJournal(JournalFiltersRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__clearJournal_name);
        IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_ClearJournal> result__ = new IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_ClearJournal>(this, __clearJournal_name, ClearJournal_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__clearJournal_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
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
    
    private void ClearJournal_completed__(Ice.AsyncResult r__, Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_ClearJournal cb__, Ice.ExceptionCallback excb__)
    {
        ResultContainer ret__;
        try
        {
            ret__ = end_ClearJournal(r__);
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
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_ConnectMediaCoupler> begin_ConnectMediaCoupler(ConnectMediaCouplerRequest request)
    {
        return begin_ConnectMediaCoupler(request, null, false, null, null);
    }
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_ConnectMediaCoupler> begin_ConnectMediaCoupler(ConnectMediaCouplerRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
    {
        return begin_ConnectMediaCoupler(request, ctx__, true, null, null);
    }
    
    public Ice.AsyncResult begin_ConnectMediaCoupler(ConnectMediaCouplerRequest request, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_ConnectMediaCoupler(request, null, false, cb__, cookie__);
    }
    
    public Ice.AsyncResult begin_ConnectMediaCoupler(ConnectMediaCouplerRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_ConnectMediaCoupler(request, ctx__, true, cb__, cookie__);
    }

    private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_ConnectMediaCoupler> begin_ConnectMediaCoupler(ConnectMediaCouplerRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__connectMediaCoupler_name);
        IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_ConnectMediaCoupler> result__ = new IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_ConnectMediaCoupler>(this, __connectMediaCoupler_name, ConnectMediaCoupler_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__connectMediaCoupler_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
            IceInternal.BasicStream os__ = result__.ostr__;
            request.write__(os__);
            os__.endWriteEncaps();
            result__.send__(true);
        }
        catch(Ice.LocalException ex__)
        {
            result__.exceptionAsync__(ex__);
        }
        return result__;
    }
    
    private void ConnectMediaCoupler_completed__(Ice.AsyncResult r__, Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_ConnectMediaCoupler cb__, Ice.ExceptionCallback excb__)
    {
        ResultContainer ret__;
        try
        {
            ret__ = end_ConnectMediaCoupler(r__);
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
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetControllerStatus> begin_GetControllerStatus()
    {
        return begin_GetControllerStatus(null, false, null, null);
    }
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetControllerStatus> begin_GetControllerStatus(System.Collections.Generic.Dictionary<string, string> ctx__)
    {
        return begin_GetControllerStatus(ctx__, true, null, null);
    }
    
    public Ice.AsyncResult begin_GetControllerStatus(Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetControllerStatus(null, false, cb__, cookie__);
    }
    
    public Ice.AsyncResult begin_GetControllerStatus(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetControllerStatus(ctx__, true, cb__, cookie__);
    }

    private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetControllerStatus> begin_GetControllerStatus(System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__getControllerStatus_name);
        IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetControllerStatus> result__ = new IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetControllerStatus>(this, __getControllerStatus_name, GetControllerStatus_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__getControllerStatus_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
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
    
    private void GetControllerStatus_completed__(Ice.AsyncResult r__, Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetControllerStatus cb__, Ice.ExceptionCallback excb__)
    {
        ControllerStatusResult ret__;
        try
        {
            ret__ = end_GetControllerStatus(r__);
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
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetEphemerideInfo> begin_GetEphemerideInfo()
    {
        return begin_GetEphemerideInfo(null, false, null, null);
    }
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetEphemerideInfo> begin_GetEphemerideInfo(System.Collections.Generic.Dictionary<string, string> ctx__)
    {
        return begin_GetEphemerideInfo(ctx__, true, null, null);
    }
    
    public Ice.AsyncResult begin_GetEphemerideInfo(Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetEphemerideInfo(null, false, cb__, cookie__);
    }
    
    public Ice.AsyncResult begin_GetEphemerideInfo(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetEphemerideInfo(ctx__, true, cb__, cookie__);
    }

    private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetEphemerideInfo> begin_GetEphemerideInfo(System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__getEphemerideInfo_name);
        IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetEphemerideInfo> result__ = new IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetEphemerideInfo>(this, __getEphemerideInfo_name, GetEphemerideInfo_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__getEphemerideInfo_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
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
    
    private void GetEphemerideInfo_completed__(Ice.AsyncResult r__, Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetEphemerideInfo cb__, Ice.ExceptionCallback excb__)
    {
        EphemerideInfoResult ret__;
        try
        {
            ret__ = end_GetEphemerideInfo(r__);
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
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetEphemerides> begin_GetEphemerides(GetEphemeridesRequest request)
    {
        return begin_GetEphemerides(request, null, false, null, null);
    }
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetEphemerides> begin_GetEphemerides(GetEphemeridesRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
    {
        return begin_GetEphemerides(request, ctx__, true, null, null);
    }
    
    public Ice.AsyncResult begin_GetEphemerides(GetEphemeridesRequest request, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetEphemerides(request, null, false, cb__, cookie__);
    }
    
    public Ice.AsyncResult begin_GetEphemerides(GetEphemeridesRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetEphemerides(request, ctx__, true, cb__, cookie__);
    }

    private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetEphemerides> begin_GetEphemerides(GetEphemeridesRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__getEphemerides_name);
        IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetEphemerides> result__ = new IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetEphemerides>(this, __getEphemerides_name, GetEphemerides_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__getEphemerides_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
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
    
    private void GetEphemerides_completed__(Ice.AsyncResult r__, Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetEphemerides cb__, Ice.ExceptionCallback excb__)
    {
        GetEphemeridesResult ret__;
        try
        {
            ret__ = end_GetEphemerides(r__);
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
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetJournal> begin_GetJournal(JournalFiltersRequest request)
    {
        return begin_GetJournal(request, null, false, null, null);
    }
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetJournal> begin_GetJournal(JournalFiltersRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
    {
        return begin_GetJournal(request, ctx__, true, null, null);
    }
    
    public Ice.AsyncResult begin_GetJournal(JournalFiltersRequest request, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetJournal(request, null, false, cb__, cookie__);
    }
    
    public Ice.AsyncResult begin_GetJournal(JournalFiltersRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetJournal(request, ctx__, true, cb__, cookie__);
    }

    private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetJournal> begin_GetJournal(JournalFiltersRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__getJournal_name);
        IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetJournal> result__ = new IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetJournal>(this, __getJournal_name, GetJournal_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__getJournal_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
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
    
    private void GetJournal_completed__(Ice.AsyncResult r__, Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetJournal cb__, Ice.ExceptionCallback excb__)
    {
        GetJournalResult ret__;
        try
        {
            ret__ = end_GetJournal(r__);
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
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetServerInfoData> begin_GetServerInfoData()
    {
        return begin_GetServerInfoData(null, false, null, null);
    }
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetServerInfoData> begin_GetServerInfoData(System.Collections.Generic.Dictionary<string, string> ctx__)
    {
        return begin_GetServerInfoData(ctx__, true, null, null);
    }
    
    public Ice.AsyncResult begin_GetServerInfoData(Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetServerInfoData(null, false, cb__, cookie__);
    }
    
    public Ice.AsyncResult begin_GetServerInfoData(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetServerInfoData(ctx__, true, cb__, cookie__);
    }

    private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetServerInfoData> begin_GetServerInfoData(System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__getServerInfoData_name);
        IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetServerInfoData> result__ = new IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetServerInfoData>(this, __getServerInfoData_name, GetServerInfoData_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__getServerInfoData_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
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
    
    private void GetServerInfoData_completed__(Ice.AsyncResult r__, Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_GetServerInfoData cb__, Ice.ExceptionCallback excb__)
    {
        ServerInfoDataResult ret__;
        try
        {
            ret__ = end_GetServerInfoData(r__);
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
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_RestartServer> begin_RestartServer()
    {
        return begin_RestartServer(null, false, null, null);
    }
    
    public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_RestartServer> begin_RestartServer(System.Collections.Generic.Dictionary<string, string> ctx__)
    {
        return begin_RestartServer(ctx__, true, null, null);
    }
    
    public Ice.AsyncResult begin_RestartServer(Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_RestartServer(null, false, cb__, cookie__);
    }
    
    public Ice.AsyncResult begin_RestartServer(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_RestartServer(ctx__, true, cb__, cookie__);
    }

    private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_RestartServer> begin_RestartServer(System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__restartServer_name);
        IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_RestartServer> result__ = new IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_RestartServer>(this, __restartServer_name, RestartServer_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__restartServer_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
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
    
    private void RestartServer_completed__(Ice.AsyncResult r__, Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ServerServant_RestartServer cb__, Ice.ExceptionCallback excb__)
    {
        ResultContainer ret__;
        try
        {
            ret__ = end_RestartServer(r__);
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
    
    public ResultContainer end_ClearJournal(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __clearJournal_name);
        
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
        ResultContainer ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
        inS__.readObject(ret__PP);

        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = ret__PP.value;
        return ret__;
    }
    
    public ResultContainer end_ConnectMediaCoupler(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __connectMediaCoupler_name);
        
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
        ResultContainer ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
        inS__.readObject(ret__PP);

        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = ret__PP.value;
        return ret__;
    }
    
    public ControllerStatusResult end_GetControllerStatus(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __getControllerStatus_name);
        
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
        ControllerStatusResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<ControllerStatusResult> ret__PP = new IceInternal.ParamPatcher<ControllerStatusResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ControllerStatusResult");
        inS__.readObject(ret__PP);

        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = ret__PP.value;
        return ret__;
    }
    
    public EphemerideInfoResult end_GetEphemerideInfo(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __getEphemerideInfo_name);
        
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
        EphemerideInfoResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<EphemerideInfoResult> ret__PP = new IceInternal.ParamPatcher<EphemerideInfoResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideInfoResult");
        inS__.readObject(ret__PP);

        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = ret__PP.value;
        return ret__;
    }
    
    public GetEphemeridesResult end_GetEphemerides(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __getEphemerides_name);
        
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
        GetEphemeridesResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<GetEphemeridesResult> ret__PP = new IceInternal.ParamPatcher<GetEphemeridesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetEphemeridesResult");
        inS__.readObject(ret__PP);

        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = ret__PP.value;
        return ret__;
    }
    
    public GetJournalResult end_GetJournal(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __getJournal_name);
        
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
        GetJournalResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<GetJournalResult> ret__PP = new IceInternal.ParamPatcher<GetJournalResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetJournalResult");
        inS__.readObject(ret__PP);

        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = ret__PP.value;
        return ret__;
    }
    
    public ServerInfoDataResult end_GetServerInfoData(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __getServerInfoData_name);
        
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
        ServerInfoDataResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<ServerInfoDataResult> ret__PP = new IceInternal.ParamPatcher<ServerInfoDataResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataResult");
        inS__.readObject(ret__PP);

        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = ret__PP.value;
        return ret__;
    }
    
    public ResultContainer end_RestartServer(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __restartServer_name);
        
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
        ResultContainer ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
        inS__.readObject(ret__PP);

        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = ret__PP.value;
        return ret__;
    }
    
    public static ServerServantPrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ServerServantPrx r = b as ServerServantPrx;
        if((r == null) && b.ice_isA(ice_staticId()))
        {
            ServerServantPrxHelper h = new ServerServantPrxHelper();
            h.copyFrom__(b);
            r = h;
        }
        return r;
    }
    
    public static ServerServantPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        ServerServantPrx r = b as ServerServantPrx;
        if((r == null) && b.ice_isA(ice_staticId(), ctx))
        {
            ServerServantPrxHelper h = new ServerServantPrxHelper();
            h.copyFrom__(b);
            r = h;
        }
        return r;
    }
    
    public static ServerServantPrx checkedCast(Ice.ObjectPrx b, string f)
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
                ServerServantPrxHelper h = new ServerServantPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }
    
    public static ServerServantPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                ServerServantPrxHelper h = new ServerServantPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }
    
    public static ServerServantPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ServerServantPrx r = b as ServerServantPrx;
        if(r == null)
        {
            ServerServantPrxHelper h = new ServerServantPrxHelper();
            h.copyFrom__(b);
            r = h;
        }
        return r;
    }
    
    public static ServerServantPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        ServerServantPrxHelper h = new ServerServantPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    public static string ice_staticId()
    {
        return ids__[0];
    }
    
    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new ServerServantDelM_();
    }
    
    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new ServerServantDelD_();
    }
    
    public static void write__(IceInternal.BasicStream os__, ServerServantPrx v__)
    {
        os__.writeProxy(v__);
    }
    
    public static ServerServantPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            ServerServantPrxHelper result = new ServerServantPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, ServerServantPrx v__)
    {
        outS__.writeProxy(v__);
    }
    
    public static ServerServantPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            ServerServantPrxHelper result = new ServerServantPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}
}
