namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SetHistoryItemsRequestPrxHelper : Ice.ObjectPrxHelperBase, SetHistoryItemsRequestPrx
    {
        public static SetHistoryItemsRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            SetHistoryItemsRequestPrx d = b as SetHistoryItemsRequestPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                SetHistoryItemsRequestPrxHelper h = new SetHistoryItemsRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static SetHistoryItemsRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            SetHistoryItemsRequestPrx d = b as SetHistoryItemsRequestPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                SetHistoryItemsRequestPrxHelper h = new SetHistoryItemsRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static SetHistoryItemsRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    SetHistoryItemsRequestPrxHelper d = new SetHistoryItemsRequestPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static SetHistoryItemsRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    SetHistoryItemsRequestPrxHelper d = new SetHistoryItemsRequestPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static SetHistoryItemsRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            SetHistoryItemsRequestPrx d = b as SetHistoryItemsRequestPrx;
            if(d == null)
            {
                SetHistoryItemsRequestPrxHelper h = new SetHistoryItemsRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static SetHistoryItemsRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            SetHistoryItemsRequestPrxHelper d = new SetHistoryItemsRequestPrxHelper();
            d.copyFrom__(bb);
            return d;
        }
        
        public static readonly string[] ids__ = 
            {
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetHistoryItemsRequest",
                "::Ice::Object"
            };
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SetHistoryItemsRequestDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SetHistoryItemsRequestDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, SetHistoryItemsRequestPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static SetHistoryItemsRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                SetHistoryItemsRequestPrxHelper result = new SetHistoryItemsRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, SetHistoryItemsRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static SetHistoryItemsRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                SetHistoryItemsRequestPrxHelper result = new SetHistoryItemsRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SetHistoryItemRequestPrxHelper : Ice.ObjectPrxHelperBase, SetHistoryItemRequestPrx
    {
        public static SetHistoryItemRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            SetHistoryItemRequestPrx d = b as SetHistoryItemRequestPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                SetHistoryItemRequestPrxHelper h = new SetHistoryItemRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static SetHistoryItemRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            SetHistoryItemRequestPrx d = b as SetHistoryItemRequestPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                SetHistoryItemRequestPrxHelper h = new SetHistoryItemRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static SetHistoryItemRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    SetHistoryItemRequestPrxHelper d = new SetHistoryItemRequestPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static SetHistoryItemRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    SetHistoryItemRequestPrxHelper d = new SetHistoryItemRequestPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static SetHistoryItemRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            SetHistoryItemRequestPrx d = b as SetHistoryItemRequestPrx;
            if(d == null)
            {
                SetHistoryItemRequestPrxHelper h = new SetHistoryItemRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static SetHistoryItemRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            SetHistoryItemRequestPrxHelper d = new SetHistoryItemRequestPrxHelper();
            d.copyFrom__(bb);
            return d;
        }
        
        public static readonly string[] ids__ = 
            {
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetHistoryItemRequest",
                "::Ice::Object"
            };
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SetHistoryItemRequestDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SetHistoryItemRequestDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, SetHistoryItemRequestPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static SetHistoryItemRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                SetHistoryItemRequestPrxHelper result = new SetHistoryItemRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, SetHistoryItemRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static SetHistoryItemRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                SetHistoryItemRequestPrxHelper result = new SetHistoryItemRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetHistoryItemsResultPrxHelper : Ice.ObjectPrxHelperBase, GetHistoryItemsResultPrx
    {
        public static GetHistoryItemsResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetHistoryItemsResultPrx d = b as GetHistoryItemsResultPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetHistoryItemsResultPrxHelper h = new GetHistoryItemsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetHistoryItemsResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetHistoryItemsResultPrx d = b as GetHistoryItemsResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetHistoryItemsResultPrxHelper h = new GetHistoryItemsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetHistoryItemsResultPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    GetHistoryItemsResultPrxHelper d = new GetHistoryItemsResultPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetHistoryItemsResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    GetHistoryItemsResultPrxHelper d = new GetHistoryItemsResultPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetHistoryItemsResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetHistoryItemsResultPrx d = b as GetHistoryItemsResultPrx;
            if(d == null)
            {
                GetHistoryItemsResultPrxHelper h = new GetHistoryItemsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetHistoryItemsResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetHistoryItemsResultPrxHelper d = new GetHistoryItemsResultPrxHelper();
            d.copyFrom__(bb);
            return d;
        }
        
        public static readonly string[] ids__ = 
            {
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemsResult",
                "::Ice::Object"
            };
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetHistoryItemsResultDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetHistoryItemsResultDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, GetHistoryItemsResultPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static GetHistoryItemsResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetHistoryItemsResultPrxHelper result = new GetHistoryItemsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, GetHistoryItemsResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static GetHistoryItemsResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetHistoryItemsResultPrxHelper result = new GetHistoryItemsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
    
}
