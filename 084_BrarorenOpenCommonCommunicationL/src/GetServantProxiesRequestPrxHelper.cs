namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetServantProxiesRequestPrxHelper : Ice.ObjectPrxHelperBase, GetServantProxiesRequestPrx
    {
        public static GetServantProxiesRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetServantProxiesRequestPrx d = b as GetServantProxiesRequestPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetServantProxiesRequestPrxHelper h = new GetServantProxiesRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetServantProxiesRequestPrx 
        checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetServantProxiesRequestPrx d = b as GetServantProxiesRequestPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetServantProxiesRequestPrxHelper h = new GetServantProxiesRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetServantProxiesRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    GetServantProxiesRequestPrxHelper h = new GetServantProxiesRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetServantProxiesRequestPrx 
        checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    GetServantProxiesRequestPrxHelper h = new GetServantProxiesRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetServantProxiesRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetServantProxiesRequestPrx d = b as GetServantProxiesRequestPrx;
            if(d == null)
            {
                GetServantProxiesRequestPrxHelper h = new GetServantProxiesRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetServantProxiesRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetServantProxiesRequestPrxHelper h = new GetServantProxiesRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServantProxiesRequest",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetServantProxiesRequestDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetServantProxiesRequestDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, GetServantProxiesRequestPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static GetServantProxiesRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetServantProxiesRequestPrxHelper result = new GetServantProxiesRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, GetServantProxiesRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static GetServantProxiesRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetServantProxiesRequestPrxHelper result = new GetServantProxiesRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
