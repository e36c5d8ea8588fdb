namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetTimeProgramItemsRequestPrxHelper : Ice.ObjectPrxHelperBase, GetTimeProgramItemsRequestPrx
    {
        public static GetTimeProgramItemsRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            GetTimeProgramItemsRequestPrx d = b as GetTimeProgramItemsRequestPrx;
            if (d == null && b.ice_isA(ice_staticId()))
            {
                GetTimeProgramItemsRequestPrxHelper h = new GetTimeProgramItemsRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetTimeProgramItemsRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            GetTimeProgramItemsRequestPrx d = b as GetTimeProgramItemsRequestPrx;
            if (d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetTimeProgramItemsRequestPrxHelper h = new GetTimeProgramItemsRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetTimeProgramItemsRequestPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(ice_staticId()))
                {
                    GetTimeProgramItemsRequestPrxHelper h = new GetTimeProgramItemsRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetTimeProgramItemsRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(ice_staticId(), ctx))
                {
                    GetTimeProgramItemsRequestPrxHelper h = new GetTimeProgramItemsRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetTimeProgramItemsRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            GetTimeProgramItemsRequestPrx d = b as GetTimeProgramItemsRequestPrx;
            if (d == null)
            {
                GetTimeProgramItemsRequestPrxHelper h = new GetTimeProgramItemsRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetTimeProgramItemsRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetTimeProgramItemsRequestPrxHelper h = new GetTimeProgramItemsRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetTimeProgramItemsRequestDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetTimeProgramItemsRequestDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, GetTimeProgramItemsRequestPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static GetTimeProgramItemsRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if (proxy != null)
            {
                GetTimeProgramItemsRequestPrxHelper result = new GetTimeProgramItemsRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, GetTimeProgramItemsRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static GetTimeProgramItemsRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if (proxy != null)
            {
                GetTimeProgramItemsRequestPrxHelper result = new GetTimeProgramItemsRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        public static readonly string[] ids__ = {
                                                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItemsRequest",
            "::Ice::Object"
        };
    }
}
