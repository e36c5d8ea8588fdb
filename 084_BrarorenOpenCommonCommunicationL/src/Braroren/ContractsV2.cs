namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {
                    /// <summary>
                    /// Provides type-specific helper functions.
                    /// </summary>
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class ExtendedNotificationResponsePrxHelper : Ice.ObjectPrxHelperBase, ExtendedNotificationResponsePrx
                    {
                        #pragma warning disable 1591

                        public static ExtendedNotificationResponsePrx checkedCast(Ice.ObjectPrx b)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            ExtendedNotificationResponsePrx d = b as ExtendedNotificationResponsePrx;
                            if(d == null && b.ice_isA(ice_staticId()))
                            {
                                ExtendedNotificationResponsePrxHelper h = new ExtendedNotificationResponsePrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static ExtendedNotificationResponsePrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            ExtendedNotificationResponsePrx d = b as ExtendedNotificationResponsePrx;
                            if(d == null && b.ice_isA(ice_staticId(), ctx))
                            {
                                ExtendedNotificationResponsePrxHelper h = new ExtendedNotificationResponsePrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static ExtendedNotificationResponsePrx checkedCast(Ice.ObjectPrx b, string f)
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
                                    ExtendedNotificationResponsePrxHelper h = new ExtendedNotificationResponsePrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static ExtendedNotificationResponsePrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                                    ExtendedNotificationResponsePrxHelper h = new ExtendedNotificationResponsePrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static ExtendedNotificationResponsePrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            ExtendedNotificationResponsePrx d = b as ExtendedNotificationResponsePrx;
                            if(d == null)
                            {
                                ExtendedNotificationResponsePrxHelper h = new ExtendedNotificationResponsePrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static ExtendedNotificationResponsePrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            ExtendedNotificationResponsePrxHelper h = new ExtendedNotificationResponsePrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }

                        public static string ice_staticId()
                        {
                            return ids__[0];
                        }

                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new ExtendedNotificationResponseDelM_();
                        }

                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new ExtendedNotificationResponseDelD_();
                        }

                        public static void write__(IceInternal.BasicStream os__, ExtendedNotificationResponsePrx v__)
                        {
                            os__.writeProxy(v__);
                        }

                        public static ExtendedNotificationResponsePrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                ExtendedNotificationResponsePrxHelper result = new ExtendedNotificationResponsePrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        public static void write(Ice.OutputStream outS__, ExtendedNotificationResponsePrx v__)
                        {
                            outS__.writeProxy(v__);
                        }

                        public static ExtendedNotificationResponsePrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                ExtendedNotificationResponsePrxHelper result = new ExtendedNotificationResponsePrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        #pragma warning restore 1591
                        public static readonly string[] ids__ =
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ExtendedNotificationResponse",
                            "::Ice::Object"
                        };
                    }

                    /// <summary>
                    /// Helper for marshaling/unmarshaling ExtendedNotificationResponseList.
                    /// </summary>
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class ExtendedNotificationResponseListHelper
                    {
                        #pragma warning disable 1591

                        public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<ExtendedNotificationResponse> v__)
                        {
                            if(v__ == null)
                            {
                                os__.writeSize(0);
                            }
                            else
                            {
                                os__.writeSize(v__.Count);
                                for(int ix__ = 0; ix__ < v__.Count; ++ix__)
                                {
                                    os__.writeObject(v__[ix__]);
                                }
                            }
                        }

                        public static System.Collections.Generic.List<ExtendedNotificationResponse> read(IceInternal.BasicStream is__)
                        {
                            System.Collections.Generic.List<ExtendedNotificationResponse> v__;
                            int sz__ = is__.readAndCheckSeqSize(4);
                            v__ = new System.Collections.Generic.List<ExtendedNotificationResponse>(sz__);
                            for (int ix__ = 0; ix__ < sz__; ++ix__)
                            {
                                IceInternal.ListPatcher<ExtendedNotificationResponse> p__ = new IceInternal.ListPatcher<ExtendedNotificationResponse>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ExtendedNotificationResponse", v__, ix__);
                                is__.readObject(p__);
                            }
                            return v__;
                        }

                        public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<ExtendedNotificationResponse> v__)
                        {
                            if(v__ == null)
                            {
                                outS__.writeSize(0);
                            }
                            else
                            {
                                outS__.writeSize(v__.Count);
                                for(int i = 0; i < v__.Count; ++i)
                                {
                                    outS__.writeObject(v__[i]);
                                }
                            }
                        }

                        public static System.Collections.Generic.List<ExtendedNotificationResponse> read(Ice.InputStream inS__)
                        {
                            System.Collections.Generic.List<ExtendedNotificationResponse> v;
                            int sz = inS__.readAndCheckSeqSize(4);
                            v = new System.Collections.Generic.List<ExtendedNotificationResponse>(sz);
                            for(int i = 0; i < sz; ++i)
                            {
                                IceInternal.ListPatcher<ExtendedNotificationResponse> patcher = new IceInternal.ListPatcher<ExtendedNotificationResponse>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ExtendedNotificationResponse", v, i);
                                inS__.readObject(patcher);
                            }
                            return v;
                        }

                        #pragma warning restore 1591
                    }

                    /// <summary>
                    /// Provides type-specific helper functions.
                    /// </summary>
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SendExtendedNotificationsResponseRequestPrxHelper : Ice.ObjectPrxHelperBase, SendExtendedNotificationsResponseRequestPrx
                    {
                        #pragma warning disable 1591

                        public static SendExtendedNotificationsResponseRequestPrx checkedCast(Ice.ObjectPrx b)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            SendExtendedNotificationsResponseRequestPrx d = b as SendExtendedNotificationsResponseRequestPrx;
                            if(d == null && b.ice_isA(ice_staticId()))
                            {
                                SendExtendedNotificationsResponseRequestPrxHelper h = new SendExtendedNotificationsResponseRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static SendExtendedNotificationsResponseRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            SendExtendedNotificationsResponseRequestPrx d = b as SendExtendedNotificationsResponseRequestPrx;
                            if(d == null && b.ice_isA(ice_staticId(), ctx))
                            {
                                SendExtendedNotificationsResponseRequestPrxHelper h = new SendExtendedNotificationsResponseRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static SendExtendedNotificationsResponseRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                                    SendExtendedNotificationsResponseRequestPrxHelper h = new SendExtendedNotificationsResponseRequestPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static SendExtendedNotificationsResponseRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                                    SendExtendedNotificationsResponseRequestPrxHelper h = new SendExtendedNotificationsResponseRequestPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static SendExtendedNotificationsResponseRequestPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            SendExtendedNotificationsResponseRequestPrx d = b as SendExtendedNotificationsResponseRequestPrx;
                            if(d == null)
                            {
                                SendExtendedNotificationsResponseRequestPrxHelper h = new SendExtendedNotificationsResponseRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static SendExtendedNotificationsResponseRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            SendExtendedNotificationsResponseRequestPrxHelper h = new SendExtendedNotificationsResponseRequestPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }

                        public static string ice_staticId()
                        {
                            return ids__[0];
                        }

                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new SendExtendedNotificationsResponseRequestDelM_();
                        }

                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new SendExtendedNotificationsResponseRequestDelD_();
                        }

                        public static void write__(IceInternal.BasicStream os__, SendExtendedNotificationsResponseRequestPrx v__)
                        {
                            os__.writeProxy(v__);
                        }

                        public static SendExtendedNotificationsResponseRequestPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                SendExtendedNotificationsResponseRequestPrxHelper result = new SendExtendedNotificationsResponseRequestPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        public static void write(Ice.OutputStream outS__, SendExtendedNotificationsResponseRequestPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }

                        public static SendExtendedNotificationsResponseRequestPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                SendExtendedNotificationsResponseRequestPrxHelper result = new SendExtendedNotificationsResponseRequestPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        #pragma warning restore 1591
                        public static readonly string[] ids__ =
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendExtendedNotificationsResponseRequest",
                            "::Ice::Object"
                        };
                    }

                    /// <summary>
                    /// Provides type-specific helper functions.
                    /// </summary>
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SendExtendedNotificationResponseRequestPrxHelper : Ice.ObjectPrxHelperBase, SendExtendedNotificationResponseRequestPrx
                    {
                        #pragma warning disable 1591

                        public static SendExtendedNotificationResponseRequestPrx checkedCast(Ice.ObjectPrx b)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            SendExtendedNotificationResponseRequestPrx d = b as SendExtendedNotificationResponseRequestPrx;
                            if(d == null && b.ice_isA(ice_staticId()))
                            {
                                SendExtendedNotificationResponseRequestPrxHelper h = new SendExtendedNotificationResponseRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static SendExtendedNotificationResponseRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            SendExtendedNotificationResponseRequestPrx d = b as SendExtendedNotificationResponseRequestPrx;
                            if(d == null && b.ice_isA(ice_staticId(), ctx))
                            {
                                SendExtendedNotificationResponseRequestPrxHelper h = new SendExtendedNotificationResponseRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static SendExtendedNotificationResponseRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                                    SendExtendedNotificationResponseRequestPrxHelper h = new SendExtendedNotificationResponseRequestPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static SendExtendedNotificationResponseRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                                    SendExtendedNotificationResponseRequestPrxHelper h = new SendExtendedNotificationResponseRequestPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static SendExtendedNotificationResponseRequestPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            SendExtendedNotificationResponseRequestPrx d = b as SendExtendedNotificationResponseRequestPrx;
                            if(d == null)
                            {
                                SendExtendedNotificationResponseRequestPrxHelper h = new SendExtendedNotificationResponseRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static SendExtendedNotificationResponseRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            SendExtendedNotificationResponseRequestPrxHelper h = new SendExtendedNotificationResponseRequestPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }

                        public static string ice_staticId()
                        {
                            return ids__[0];
                        }

                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new SendExtendedNotificationResponseRequestDelM_();
                        }

                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new SendExtendedNotificationResponseRequestDelD_();
                        }

                        public static void write__(IceInternal.BasicStream os__, SendExtendedNotificationResponseRequestPrx v__)
                        {
                            os__.writeProxy(v__);
                        }

                        public static SendExtendedNotificationResponseRequestPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                SendExtendedNotificationResponseRequestPrxHelper result = new SendExtendedNotificationResponseRequestPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        public static void write(Ice.OutputStream outS__, SendExtendedNotificationResponseRequestPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }

                        public static SendExtendedNotificationResponseRequestPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                SendExtendedNotificationResponseRequestPrxHelper result = new SendExtendedNotificationResponseRequestPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        #pragma warning restore 1591
                        public static readonly string[] ids__ =
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendExtendedNotificationResponseRequest",
                            "::Ice::Object"
                        };
                    }

                    /// <summary>
                    /// Provides type-specific helper functions.
                    /// </summary>
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class AutomationPropertiesChangedServerEventPrxHelper : Ice.ObjectPrxHelperBase, AutomationPropertiesChangedServerEventPrx
                    {
                        #pragma warning disable 1591

                        public static AutomationPropertiesChangedServerEventPrx checkedCast(Ice.ObjectPrx b)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            AutomationPropertiesChangedServerEventPrx d = b as AutomationPropertiesChangedServerEventPrx;
                            if(d == null && b.ice_isA(ice_staticId()))
                            {
                                AutomationPropertiesChangedServerEventPrxHelper h = new AutomationPropertiesChangedServerEventPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static AutomationPropertiesChangedServerEventPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            AutomationPropertiesChangedServerEventPrx d = b as AutomationPropertiesChangedServerEventPrx;
                            if(d == null && b.ice_isA(ice_staticId(), ctx))
                            {
                                AutomationPropertiesChangedServerEventPrxHelper h = new AutomationPropertiesChangedServerEventPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static AutomationPropertiesChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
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
                                    AutomationPropertiesChangedServerEventPrxHelper h = new AutomationPropertiesChangedServerEventPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static AutomationPropertiesChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                                    AutomationPropertiesChangedServerEventPrxHelper h = new AutomationPropertiesChangedServerEventPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static AutomationPropertiesChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            AutomationPropertiesChangedServerEventPrx d = b as AutomationPropertiesChangedServerEventPrx;
                            if(d == null)
                            {
                                AutomationPropertiesChangedServerEventPrxHelper h = new AutomationPropertiesChangedServerEventPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static AutomationPropertiesChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            AutomationPropertiesChangedServerEventPrxHelper h = new AutomationPropertiesChangedServerEventPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }

                        public static string ice_staticId()
                        {
                            return ids__[0];
                        }

                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new AutomationPropertiesChangedServerEventDelM_();
                        }

                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new AutomationPropertiesChangedServerEventDelD_();
                        }

                        public static void write__(IceInternal.BasicStream os__, AutomationPropertiesChangedServerEventPrx v__)
                        {
                            os__.writeProxy(v__);
                        }

                        public static AutomationPropertiesChangedServerEventPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                AutomationPropertiesChangedServerEventPrxHelper result = new AutomationPropertiesChangedServerEventPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        public static void write(Ice.OutputStream outS__, AutomationPropertiesChangedServerEventPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }

                        public static AutomationPropertiesChangedServerEventPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                AutomationPropertiesChangedServerEventPrxHelper result = new AutomationPropertiesChangedServerEventPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        #pragma warning restore 1591
                        public static readonly string[] ids__ =
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationPropertiesChangedServerEvent",
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
                            "::Ice::Object"
                        };
                    }

                    /// <summary>
                    /// Provides type-specific helper functions.
                    /// </summary>
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class ServerNotificationRaisedServerEventPrxHelper : Ice.ObjectPrxHelperBase, ServerNotificationRaisedServerEventPrx
                    {
                        #pragma warning disable 1591

                        public static ServerNotificationRaisedServerEventPrx checkedCast(Ice.ObjectPrx b)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            ServerNotificationRaisedServerEventPrx d = b as ServerNotificationRaisedServerEventPrx;
                            if(d == null && b.ice_isA(ice_staticId()))
                            {
                                ServerNotificationRaisedServerEventPrxHelper h = new ServerNotificationRaisedServerEventPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static ServerNotificationRaisedServerEventPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            ServerNotificationRaisedServerEventPrx d = b as ServerNotificationRaisedServerEventPrx;
                            if(d == null && b.ice_isA(ice_staticId(), ctx))
                            {
                                ServerNotificationRaisedServerEventPrxHelper h = new ServerNotificationRaisedServerEventPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static ServerNotificationRaisedServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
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
                                    ServerNotificationRaisedServerEventPrxHelper h = new ServerNotificationRaisedServerEventPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static ServerNotificationRaisedServerEventPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                                    ServerNotificationRaisedServerEventPrxHelper h = new ServerNotificationRaisedServerEventPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static ServerNotificationRaisedServerEventPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            ServerNotificationRaisedServerEventPrx d = b as ServerNotificationRaisedServerEventPrx;
                            if(d == null)
                            {
                                ServerNotificationRaisedServerEventPrxHelper h = new ServerNotificationRaisedServerEventPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static ServerNotificationRaisedServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(b == null)
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            ServerNotificationRaisedServerEventPrxHelper h = new ServerNotificationRaisedServerEventPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }

                        public static string ice_staticId()
                        {
                            return ids__[1];
                        }

                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new ServerNotificationRaisedServerEventDelM_();
                        }

                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new ServerNotificationRaisedServerEventDelD_();
                        }

                        public static void write__(IceInternal.BasicStream os__, ServerNotificationRaisedServerEventPrx v__)
                        {
                            os__.writeProxy(v__);
                        }

                        public static ServerNotificationRaisedServerEventPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                ServerNotificationRaisedServerEventPrxHelper result = new ServerNotificationRaisedServerEventPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        public static void write(Ice.OutputStream outS__, ServerNotificationRaisedServerEventPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }

                        public static ServerNotificationRaisedServerEventPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                ServerNotificationRaisedServerEventPrxHelper result = new ServerNotificationRaisedServerEventPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        #pragma warning restore 1591
                        public static readonly string[] ids__ =
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerNotificationRaisedServerEvent",
                            "::Ice::Object"
                        };
                    }
                }
            }
        }
    }
}
