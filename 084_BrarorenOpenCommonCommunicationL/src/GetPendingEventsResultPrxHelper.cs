namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class GetPendingEventsResultPrxHelper : Ice.ObjectPrxHelperBase, GetPendingEventsResultPrx
    {
        public static GetPendingEventsResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetPendingEventsResultPrx d = b as GetPendingEventsResultPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetPendingEventsResultPrxHelper h = new GetPendingEventsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetPendingEventsResultPrx 
        checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetPendingEventsResultPrx d = b as GetPendingEventsResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetPendingEventsResultPrxHelper h = new GetPendingEventsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetPendingEventsResultPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    GetPendingEventsResultPrxHelper h = new GetPendingEventsResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetPendingEventsResultPrx 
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
                    GetPendingEventsResultPrxHelper h = new GetPendingEventsResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static GetPendingEventsResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetPendingEventsResultPrx d = b as GetPendingEventsResultPrx;
            if(d == null)
            {
                GetPendingEventsResultPrxHelper h = new GetPendingEventsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static GetPendingEventsResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetPendingEventsResultPrxHelper h = new GetPendingEventsResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetPendingEventsResult",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetPendingEventsResultDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetPendingEventsResultDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, GetPendingEventsResultPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static GetPendingEventsResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetPendingEventsResultPrxHelper result = new GetPendingEventsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, GetPendingEventsResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static GetPendingEventsResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetPendingEventsResultPrxHelper result = new GetPendingEventsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
