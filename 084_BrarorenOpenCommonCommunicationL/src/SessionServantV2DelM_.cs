namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using Ice;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class SessionServantV2DelM_ : Ice.ObjectDelM_, SessionServantV2Del_, Contracts.SessionServantDel_, Ice.ObjectDel_
    {
        public void CloseSession(Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("CloseSession", Ice.OperationMode.Normal, context__);
            try
            {
                bool ok__ = outgoing__.invoke();
                if(!outgoing__.istr().isEmpty())
                {
                    try
                    {
                        if(!ok__)
                        {
                            try
                            {
                                outgoing__.throwUserException();
                            }
                            catch(Ice.UserException ex__)
                            {
                                throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                            }
                        }
                        outgoing__.istr().skipEmptyEncaps();
                    }
                    catch(Ice.LocalException ex__)
                    {
                        throw new IceInternal.LocalExceptionWrapper(ex__, false);
                    }
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        public Contracts.SessionResult CreateSession(Contracts.SessionRequest request, Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("CreateSession", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = outgoing__.ostr();
                    if(request == null)
                    {
                        Contracts.SessionRequest empty__ = new Contracts.SessionRequest();
                        empty__.write__(os__);
                    }
                    else
                    {
                        request.write__(os__);
                    }
                }
                catch(Ice.LocalException ex__)
                {
                    outgoing__.abort(ex__);
                }
                bool ok__ = outgoing__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            outgoing__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    Contracts.SessionResult ret__ = null;
                    if(ret__ == null)
                    {
                        ret__ = new Contracts.SessionResult();
                    }
                    ret__.read__(is__);
                    is__.endReadEncaps();
                    return ret__;
                }
                catch(Ice.LocalException ex__)
                {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        public Contracts.SessionResult Ping(Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("Ping", Ice.OperationMode.Normal, context__);
            try
            {
                bool ok__ = outgoing__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            outgoing__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    Contracts.SessionResult ret__ = null;
                    if(ret__ == null)
                    {
                        ret__ = new Contracts.SessionResult();
                    }
                    ret__.read__(is__);
                    is__.endReadEncaps();
                    return ret__;
                }
                catch(Ice.LocalException ex__)
                {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        public Contracts.Result SetSubscriptionConfiguration(Contracts.SetSubscriptionConfigurationRequest request, Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("SetSubscriptionConfiguration", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = outgoing__.ostr();
                    request.write__(os__);
                }
                catch(Ice.LocalException ex__)
                {
                    outgoing__.abort(ex__);
                }
                bool ok__ = outgoing__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            outgoing__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    Contracts.Result ret__ = null;
                    if(ret__ == null)
                    {
                        ret__ = new Contracts.Result();
                    }
                    ret__.read__(is__);
                    is__.endReadEncaps();
                    return ret__;
                }
                catch(Ice.LocalException ex__)
                {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        public Contracts.Result SubscribeToEvents(Contracts.SubscribeToEventsRequest request, Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("SubscribeToEvents", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = outgoing__.ostr();
                    os__.writeObject(request);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex__)
                {
                    outgoing__.abort(ex__);
                }
                bool ok__ = outgoing__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            outgoing__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    Contracts.Result ret__ = null;
                    if(ret__ == null)
                    {
                        ret__ = new Contracts.Result();
                    }
                    ret__.read__(is__);
                    is__.endReadEncaps();
                    return ret__;
                }
                catch(Ice.LocalException ex__)
                {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        public CreateSessionProxyResult CreateSessionProxy(SessionProxyRequest request, Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("CreateSessionProxy", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = outgoing__.ostr();
                    os__.writeObject(request);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex__)
                {
                    outgoing__.abort(ex__);
                }
                bool ok__ = outgoing__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            outgoing__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    CreateSessionProxyResult ret__;
                    IceInternal.ParamPatcher<CreateSessionProxyResult> patcher__ = new IceInternal.ParamPatcher<CreateSessionProxyResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::CreateSessionProxyResult");
                    is__.readObject(patcher__);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (CreateSessionProxyResult)patcher__.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(patcher__.type(), patcher__.value.ice_id());
                    }
                    return ret__;
                }
                catch(Ice.LocalException ex__)
                {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        public GetServantVersionsResult GetServantVersions(Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("GetServantVersions", Ice.OperationMode.Normal, context__);
            try
            {
                bool ok__ = outgoing__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            outgoing__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    GetServantVersionsResult ret__;
                    IceInternal.ParamPatcher<GetServantVersionsResult> patcher__ = new IceInternal.ParamPatcher<GetServantVersionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServantVersionsResult");
                    is__.readObject(patcher__);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (GetServantVersionsResult)patcher__.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(patcher__.type(), patcher__.value.ice_id());
                    }
                    return ret__;
                }
                catch(Ice.LocalException ex__)
                {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        public GetSessionsDataResult GetSessionsData(Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("GetSessionsData", Ice.OperationMode.Normal, context__);
            try
            {
                bool ok__ = outgoing__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            outgoing__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = outgoing__.istr();
                    is__.startReadEncaps();
                    GetSessionsDataResult ret__;
                    IceInternal.ParamPatcher<GetSessionsDataResult> patcher__ = new IceInternal.ParamPatcher<GetSessionsDataResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSessionsDataResult");
                    is__.readObject(patcher__);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    try
                    {
                        ret__ = (GetSessionsDataResult)patcher__.value;
                    }
                    catch(System.InvalidCastException)
                    {
                        ret__ = null;
                        IceInternal.Ex.throwUOE(patcher__.type(), patcher__.value.ice_id());
                    }
                    return ret__;
                }
                catch(Ice.LocalException ex__)
                {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }
    }
}
