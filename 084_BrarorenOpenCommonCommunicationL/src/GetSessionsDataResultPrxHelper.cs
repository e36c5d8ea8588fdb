namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetSessionsDataResultPrxHelper : Ice.ObjectPrxHelperBase, GetSessionsDataResultPrx
    {
        public static GetSessionsDataResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetSessionsDataResultPrx d = b as GetSessionsDataResultPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetSessionsDataResultPrxHelper h = new GetSessionsDataResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetSessionsDataResultPrx 
        checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetSessionsDataResultPrx d = b as GetSessionsDataResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetSessionsDataResultPrxHelper h = new GetSessionsDataResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetSessionsDataResultPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    GetSessionsDataResultPrxHelper h = new GetSessionsDataResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetSessionsDataResultPrx 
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
                    GetSessionsDataResultPrxHelper h = new GetSessionsDataResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetSessionsDataResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetSessionsDataResultPrx d = b as GetSessionsDataResultPrx;
            if(d == null)
            {
                GetSessionsDataResultPrxHelper h = new GetSessionsDataResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetSessionsDataResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetSessionsDataResultPrxHelper h = new GetSessionsDataResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSessionsDataResult",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetSessionsDataResultDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetSessionsDataResultDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, GetSessionsDataResultPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static GetSessionsDataResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetSessionsDataResultPrxHelper result = new GetSessionsDataResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, GetSessionsDataResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static GetSessionsDataResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetSessionsDataResultPrxHelper result = new GetSessionsDataResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
