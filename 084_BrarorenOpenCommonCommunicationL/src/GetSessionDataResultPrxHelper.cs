namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetSessionDataResultPrxHelper : Ice.ObjectPrxHelperBase, GetSessionDataResultPrx
    {
        public static GetSessionDataResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetSessionDataResultPrx d = b as GetSessionDataResultPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetSessionDataResultPrxHelper h = new GetSessionDataResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetSessionDataResultPrx 
        checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetSessionDataResultPrx d = b as GetSessionDataResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetSessionDataResultPrxHelper h = new GetSessionDataResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetSessionDataResultPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    GetSessionDataResultPrxHelper h = new GetSessionDataResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetSessionDataResultPrx 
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
                    GetSessionDataResultPrxHelper h = new GetSessionDataResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetSessionDataResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetSessionDataResultPrx d = b as GetSessionDataResultPrx;
            if(d == null)
            {
                GetSessionDataResultPrxHelper h = new GetSessionDataResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetSessionDataResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetSessionDataResultPrxHelper h = new GetSessionDataResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSessionDataResult",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetSessionDataResultDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetSessionDataResultDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, GetSessionDataResultPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static GetSessionDataResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetSessionDataResultPrxHelper result = new GetSessionDataResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, GetSessionDataResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static GetSessionDataResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetSessionDataResultPrxHelper result = new GetSessionDataResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
