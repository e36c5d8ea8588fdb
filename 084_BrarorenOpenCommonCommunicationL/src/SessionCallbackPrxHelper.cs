namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using _System = global::System;
    using _Microsoft = global::Microsoft;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SessionCallbackPrxHelper : Ice.ObjectPrxHelperBase, SessionCallbackPrx
    {
        #region Synchronous operations

        /// <summary>
        /// Indicates that server events have been raised.
        /// </summary>
        /// <param name="events">The raised events.</param>
        public void ServerEventRaised(System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerEvent> events)
        {
            ServerEventRaised(events, null, false);
        }

        /// <summary>
        /// Indicates that server events have been raised.
        /// </summary>
        /// <param name="events">The raised events.</param>
        /// <param name="context__">The Context map to send with the invocation.</param>
        public void ServerEventRaised(System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerEvent> events, System.Collections.Generic.Dictionary<string, string> context__)
        {
            ServerEventRaised(events, context__, true);
        }

        /// <summary>
        /// Indicates that server events have been raised.
        /// </summary>
        /// <param name="events">The raised events.</param>
        /// <param name="context__">The Context map to send with the invocation.</param>
        /// <param name="explicitContext__">Specifies whether <c>context__</c> should be sent with the invocation.</param>
        private void ServerEventRaised(System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerEvent> events, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if (explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ del__ = null;
                try
                {
                    del__ = getDelegate__(false);
                    SessionCallbackDel_ del_ = (SessionCallbackDel_)del__;
                    del_.ServerEventRaised(events, context__);
                    return;
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(del__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    handleException__(del__, ex__, true, ref cnt);
                }
            }
        }
        #endregion

        #region Asynchronous operations

        public Ice.AsyncResult<Callback_SessionCallback_ServerEventRaised> begin_ServerEventRaised(System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerEvent> events)
        {
            return begin_ServerEventRaised(events, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_SessionCallback_ServerEventRaised> begin_ServerEventRaised(System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerEvent> events, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_ServerEventRaised(events, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_ServerEventRaised(System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerEvent> events, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_ServerEventRaised(events, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_ServerEventRaised(System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerEvent> events, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_ServerEventRaised(events, ctx__, true, cb__, cookie__);
        }

        private const string __ServerEventRaised_name = "ServerEventRaised";

        public void end_ServerEventRaised(Ice.AsyncResult r__)
        {
            end__(r__, __ServerEventRaised_name);
        }

        private Ice.AsyncResult<Callback_SessionCallback_ServerEventRaised> begin_ServerEventRaised(System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerEvent> events, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            IceInternal.OnewayOutgoingAsync<Callback_SessionCallback_ServerEventRaised> result__ = new IceInternal.OnewayOutgoingAsync<Callback_SessionCallback_ServerEventRaised>(this, __ServerEventRaised_name, ServerEventRaised_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__ServerEventRaised_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                if(events == null)
                {
                    os__.writeSize(0);
                }
                else
                {
                    os__.writeSize(events.Count);
                    for(int ix__ = 0; ix__ < events.Count; ++ix__)
                    {
                        os__.writeObject(events[ix__]);
                    }
                }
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

        private void ServerEventRaised_completed__(Callback_SessionCallback_ServerEventRaised cb__)
        {
            if(cb__ != null)
            {
                cb__.Invoke();
            }
        }

        #endregion

        #region Checked and unchecked cast operations

        /// <summary>
        /// Contacts the remote server to verify that the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// </summary>
        /// <param name="b">The untyped proxy.</param>
        /// <returns>A proxy for this type, or null if the object does not support this type.</returns>
        public static SessionCallbackPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            SessionCallbackPrx r = b as SessionCallbackPrx;
            if((r == null) && b.ice_isA(ice_staticId()))
            {
                SessionCallbackPrxHelper h = new SessionCallbackPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Contacts the remote server to verify that the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// </summary>
        /// <param name="b">The untyped proxy.</param>
        /// <param name="ctx">The Context map to send with the invocation.</param>
        /// <returns>A proxy for this type, or null if the object does not support this type.</returns>
        public static SessionCallbackPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            SessionCallbackPrx r = b as SessionCallbackPrx;
            if((r == null) && b.ice_isA(ice_staticId(), ctx))
            {
                SessionCallbackPrxHelper h = new SessionCallbackPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Contacts the remote server to verify that the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// </summary>
        /// <param name="b">The untyped proxy.</param>
        /// <param name="f">The facet name.</param>
        /// <returns>A proxy for this type, or null if the object does not support this type.</returns>
        public static SessionCallbackPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    SessionCallbackPrxHelper h = new SessionCallbackPrxHelper();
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
        /// Contacts the remote server to verify that the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// </summary>
        /// <param name="b">The untyped proxy.</param>
        /// <param name="f">The facet name.</param>
        /// <param name="ctx">The Context map to send with the invocation.</param>
        /// <returns>A proxy for this type, or null if the object does not support this type.</returns>
        public static SessionCallbackPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    SessionCallbackPrxHelper h = new SessionCallbackPrxHelper();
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
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// </summary>
        /// <param name="b">The untyped proxy.</param>
        /// <returns>A proxy for this type.</returns>
        public static SessionCallbackPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            SessionCallbackPrx r = b as SessionCallbackPrx;
            if(r == null)
            {
                SessionCallbackPrxHelper h = new SessionCallbackPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// </summary>
        /// <param name="b">The untyped proxy.</param>
        /// <param name="f">The facet name.</param>
        /// <returns>A proxy for this type.</returns>
        public static SessionCallbackPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            SessionCallbackPrxHelper h = new SessionCallbackPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        public static string ice_staticId()
        {
            return ids__[0];
        }
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionCallback",
            "::Ice::Object"
        };

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SessionCallbackDelM_();
        }
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SessionCallbackDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, SessionCallbackPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static SessionCallbackPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                SessionCallbackPrxHelper result = new SessionCallbackPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, SessionCallbackPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static SessionCallbackPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                SessionCallbackPrxHelper result = new SessionCallbackPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
