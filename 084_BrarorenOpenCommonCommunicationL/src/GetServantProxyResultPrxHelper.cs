namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetServantProxyResultPrxHelper : Ice.ObjectPrxHelperBase, GetServantProxyResultPrx
    {
        public static GetServantProxyResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetServantProxyResultPrx d = b as GetServantProxyResultPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetServantProxyResultPrxHelper h = new GetServantProxyResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetServantProxyResultPrx 
        checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetServantProxyResultPrx d = b as GetServantProxyResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetServantProxyResultPrxHelper h = new GetServantProxyResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetServantProxyResultPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    GetServantProxyResultPrxHelper h = new GetServantProxyResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetServantProxyResultPrx 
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
                    GetServantProxyResultPrxHelper h = new GetServantProxyResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetServantProxyResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetServantProxyResultPrx d = b as GetServantProxyResultPrx;
            if(d == null)
            {
                GetServantProxyResultPrxHelper h = new GetServantProxyResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetServantProxyResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetServantProxyResultPrxHelper h = new GetServantProxyResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServantProxyResult",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetServantProxyResultDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetServantProxyResultDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, GetServantProxyResultPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static GetServantProxyResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetServantProxyResultPrxHelper result = new GetServantProxyResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, GetServantProxyResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static GetServantProxyResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetServantProxyResultPrxHelper result = new GetServantProxyResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
