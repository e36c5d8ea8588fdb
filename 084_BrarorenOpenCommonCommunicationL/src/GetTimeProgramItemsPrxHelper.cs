namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetTimeProgramItemsPrxHelper : Ice.ObjectPrxHelperBase, GetTimeProgramItemsPrx
    {
        public static GetTimeProgramItemsPrx checkedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            GetTimeProgramItemsPrx d = b as GetTimeProgramItemsPrx;
            if (d == null && b.ice_isA(ice_staticId()))
            {
                GetTimeProgramItemsPrxHelper h = new GetTimeProgramItemsPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetTimeProgramItemsPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            GetTimeProgramItemsPrx d = b as GetTimeProgramItemsPrx;
            if (d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetTimeProgramItemsPrxHelper h = new GetTimeProgramItemsPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetTimeProgramItemsPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    GetTimeProgramItemsPrxHelper h = new GetTimeProgramItemsPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetTimeProgramItemsPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    GetTimeProgramItemsPrxHelper h = new GetTimeProgramItemsPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetTimeProgramItemsPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            GetTimeProgramItemsPrx d = b as GetTimeProgramItemsPrx;
            if (d == null)
            {
                GetTimeProgramItemsPrxHelper h = new GetTimeProgramItemsPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetTimeProgramItemsPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetTimeProgramItemsPrxHelper h = new GetTimeProgramItemsPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetTimeProgramItemsDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetTimeProgramItemsDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, GetTimeProgramItemsPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static GetTimeProgramItemsPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if (proxy != null)
            {
                GetTimeProgramItemsPrxHelper result = new GetTimeProgramItemsPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, GetTimeProgramItemsPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static GetTimeProgramItemsPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if (proxy != null)
            {
                GetTimeProgramItemsPrxHelper result = new GetTimeProgramItemsPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        public static readonly string[] ids__ = {
                                                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItems",
            "::Ice::Object"
        };
    }
}
