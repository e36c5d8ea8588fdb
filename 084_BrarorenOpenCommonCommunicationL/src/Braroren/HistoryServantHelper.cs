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
			
            [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class HistoryServantHelper
{
    public static void write(Ice.OutputStream outS__, HistoryServant v__)
    {
        outS__.writeObject(v__);
    }
    
    public HistoryServantHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<HistoryServant>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryServant");
    }
    
    public HistoryServant value
    {
        get
        {
            return (HistoryServant)_pp.value;
        }
    }
    
    public void read()
    {
        _in.readObject(_pp);
    }
    
    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<HistoryServant> _pp;
}

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class GetHistoryItemRequestPrxHelper : Ice.ObjectPrxHelperBase, GetHistoryItemRequestPrx
                    {
                        public static GetHistoryItemRequestPrx checkedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            GetHistoryItemRequestPrx d = b as GetHistoryItemRequestPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
                            {
                                GetHistoryItemRequestPrxHelper h = new GetHistoryItemRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static GetHistoryItemRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            GetHistoryItemRequestPrx d = b as GetHistoryItemRequestPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
                            {
                                GetHistoryItemRequestPrxHelper h = new GetHistoryItemRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static GetHistoryItemRequestPrx checkedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            try
                            {
                                if(bb.ice_isA(ice_staticId()))
                                {
                                    GetHistoryItemRequestPrxHelper h = new GetHistoryItemRequestPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static GetHistoryItemRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            try
                            {
                                if(bb.ice_isA(ice_staticId(), ctx))
                                {
                                    GetHistoryItemRequestPrxHelper h = new GetHistoryItemRequestPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static GetHistoryItemRequestPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            GetHistoryItemRequestPrx d = b as GetHistoryItemRequestPrx;
                            if(ReferenceEquals(d, null))
                            {
                                GetHistoryItemRequestPrxHelper h = new GetHistoryItemRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static GetHistoryItemRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            GetHistoryItemRequestPrxHelper h = new GetHistoryItemRequestPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }

                        public static new string ice_staticId()
                        {
                            return ids__[0];
                        }

                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new GetHistoryItemRequestDelM_();
                        }

                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new GetHistoryItemRequestDelD_();
                        }

                        public static readonly string[] ids__ = 
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemRequest",
                            "::Ice::Object"
                        };

                        public static void write__(IceInternal.BasicStream os__, GetHistoryItemRequestPrx v__)
                        {
                            os__.writeProxy(v__);
                        }

                        public static GetHistoryItemRequestPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                GetHistoryItemRequestPrxHelper result = new GetHistoryItemRequestPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }


                        public static void write(Ice.OutputStream outS__, GetHistoryItemRequestPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }

                        public static GetHistoryItemRequestPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                GetHistoryItemRequestPrxHelper result = new GetHistoryItemRequestPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                    }

                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class GetHistoryItemListHelper
                    {
                        public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<GetHistoryItemRequest> v__)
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

                        public static System.Collections.Generic.List<GetHistoryItemRequest> read(IceInternal.BasicStream is__)
                        {
                            System.Collections.Generic.List<GetHistoryItemRequest> v__;
                            int szx__ = is__.readAndCheckSeqSize(4);
                            v__ = new System.Collections.Generic.List<GetHistoryItemRequest>(szx__);
                            for(int ix__ = 0; ix__ < szx__; ++ix__)
                            {
                                IceInternal.ListPatcher<GetHistoryItemRequest> iceP_v = new IceInternal.ListPatcher<GetHistoryItemRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemRequest", v__, ix__);
                                is__.readObject(iceP_v);
                            }
                            return v__;
                        }

                        public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<GetHistoryItemRequest> v__)
                        {
                            if(v__ == null)
                            {
                                outS__.writeSize(0);
                            }
                            else
                            {
                                outS__.writeSize(v__.Count);
                                for(int ix__ = 0; ix__ < v__.Count; ++ix__)
                                {
                                    outS__.writeObject(v__[ix__]);
                                }
                            }
                        }

                        public static System.Collections.Generic.List<GetHistoryItemRequest> read(Ice.InputStream inS__)
                        {
                            System.Collections.Generic.List<GetHistoryItemRequest> v__;
                            int szx__ = inS__.readAndCheckSeqSize(4);
                            v__ = new System.Collections.Generic.List<GetHistoryItemRequest>(szx__);
                            for(int ix__ = 0; ix__ < szx__; ++ix__)
                            {
                                IceInternal.ListPatcher<GetHistoryItemRequest> iceP_v = new IceInternal.ListPatcher<GetHistoryItemRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemRequest", v__, ix__);
                                inS__.readObject(iceP_v);
                            }
                            return v__;
                        }
                    }
                    
                    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class GetHistoryItemsRequestPrxHelper : Ice.ObjectPrxHelperBase, GetHistoryItemsRequestPrx
                    {
                        public static GetHistoryItemsRequestPrx checkedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            GetHistoryItemsRequestPrx d = b as GetHistoryItemsRequestPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
                            {
                                GetHistoryItemsRequestPrxHelper h = new GetHistoryItemsRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static GetHistoryItemsRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            GetHistoryItemsRequestPrx d = b as GetHistoryItemsRequestPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
                            {
                                GetHistoryItemsRequestPrxHelper h = new GetHistoryItemsRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static GetHistoryItemsRequestPrx checkedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            try
                            {
                                if(bb.ice_isA(ice_staticId()))
                                {
                                    GetHistoryItemsRequestPrxHelper h = new GetHistoryItemsRequestPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static GetHistoryItemsRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            try
                            {
                                if(bb.ice_isA(ice_staticId(), ctx))
                                {
                                    GetHistoryItemsRequestPrxHelper h = new GetHistoryItemsRequestPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static GetHistoryItemsRequestPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            GetHistoryItemsRequestPrx d = b as GetHistoryItemsRequestPrx;
                            if(ReferenceEquals(d, null))
                            {
                                GetHistoryItemsRequestPrxHelper h = new GetHistoryItemsRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static GetHistoryItemsRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            GetHistoryItemsRequestPrxHelper h = new GetHistoryItemsRequestPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }

                        public static new string ice_staticId()
                        {
                            return ids__[0];
                        }

                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new GetHistoryItemsRequestDelM_();
                        }

                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new GetHistoryItemsRequestDelD_();
                        }

                        public static readonly string[] ids__ = 
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemsRequest",
                            "::Ice::Object"
                        };

                        public static void write__(IceInternal.BasicStream os__, GetHistoryItemsRequestPrx v__)
                        {
                            os__.writeProxy(v__);
                        }

                        public static GetHistoryItemsRequestPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                GetHistoryItemsRequestPrxHelper result = new GetHistoryItemsRequestPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }


                        public static void write(Ice.OutputStream outS__, GetHistoryItemsRequestPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }

                        public static GetHistoryItemsRequestPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                GetHistoryItemsRequestPrxHelper result = new GetHistoryItemsRequestPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                    }
                }
            }
        }
    }
}
