namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetServantProxyRequestPrxHelper : Ice.ObjectPrxHelperBase, GetServantProxyRequestPrx
    {
        public static GetServantProxyRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetServantProxyRequestPrx d = b as GetServantProxyRequestPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetServantProxyRequestPrxHelper h = new GetServantProxyRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetServantProxyRequestPrx 
        checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetServantProxyRequestPrx d = b as GetServantProxyRequestPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetServantProxyRequestPrxHelper h = new GetServantProxyRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetServantProxyRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    GetServantProxyRequestPrxHelper h = new GetServantProxyRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetServantProxyRequestPrx 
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
                    GetServantProxyRequestPrxHelper h = new GetServantProxyRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetServantProxyRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetServantProxyRequestPrx d = b as GetServantProxyRequestPrx;
            if(d == null)
            {
                GetServantProxyRequestPrxHelper h = new GetServantProxyRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetServantProxyRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetServantProxyRequestPrxHelper h = new GetServantProxyRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServantProxyRequest",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetServantProxyRequestDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetServantProxyRequestDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, GetServantProxyRequestPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static GetServantProxyRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetServantProxyRequestPrxHelper result = new GetServantProxyRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, GetServantProxyRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static GetServantProxyRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetServantProxyRequestPrxHelper result = new GetServantProxyRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
