namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetTimeProgramItemsResultPrxHelper : Ice.ObjectPrxHelperBase, GetTimeProgramItemsResultPrx
    {
        public static GetTimeProgramItemsResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            GetTimeProgramItemsResultPrx d = b as GetTimeProgramItemsResultPrx;
            if (d == null && b.ice_isA(ice_staticId()))
            {
                GetTimeProgramItemsResultPrxHelper h = new GetTimeProgramItemsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetTimeProgramItemsResultPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            GetTimeProgramItemsResultPrx d = b as GetTimeProgramItemsResultPrx;
            if (d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetTimeProgramItemsResultPrxHelper h = new GetTimeProgramItemsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetTimeProgramItemsResultPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    GetTimeProgramItemsResultPrxHelper h = new GetTimeProgramItemsResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetTimeProgramItemsResultPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    GetTimeProgramItemsResultPrxHelper h = new GetTimeProgramItemsResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetTimeProgramItemsResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            GetTimeProgramItemsResultPrx d = b as GetTimeProgramItemsResultPrx;
            if (d == null)
            {
                GetTimeProgramItemsResultPrxHelper h = new GetTimeProgramItemsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetTimeProgramItemsResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetTimeProgramItemsResultPrxHelper h = new GetTimeProgramItemsResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetTimeProgramItemsResultDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetTimeProgramItemsResultDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, GetTimeProgramItemsResultPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static GetTimeProgramItemsResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if (proxy != null)
            {
                GetTimeProgramItemsResultPrxHelper result = new GetTimeProgramItemsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, GetTimeProgramItemsResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static GetTimeProgramItemsResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if (proxy != null)
            {
                GetTimeProgramItemsResultPrxHelper result = new GetTimeProgramItemsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        public static readonly string[] ids__ = {
                                                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItemsResult",
            "::Ice::Object"
        };
    }
}
