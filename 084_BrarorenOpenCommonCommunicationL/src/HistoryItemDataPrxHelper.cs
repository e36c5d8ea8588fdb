namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class HistoryItemDataPrxHelper : Ice.ObjectPrxHelperBase, HistoryItemDataPrx
    {
        public static HistoryItemDataPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HistoryItemDataPrx d = b as HistoryItemDataPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                HistoryItemDataPrxHelper h = new HistoryItemDataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static HistoryItemDataPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            HistoryItemDataPrx d = b as HistoryItemDataPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                HistoryItemDataPrxHelper h = new HistoryItemDataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static HistoryItemDataPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    HistoryItemDataPrxHelper d = new HistoryItemDataPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static HistoryItemDataPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    HistoryItemDataPrxHelper d = new HistoryItemDataPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static HistoryItemDataPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HistoryItemDataPrx d = b as HistoryItemDataPrx;
            if(d == null)
            {
                HistoryItemDataPrxHelper h = new HistoryItemDataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static HistoryItemDataPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            HistoryItemDataPrxHelper d = new HistoryItemDataPrxHelper();
            d.copyFrom__(bb);
            return d;
        }
        
        public static readonly string[] ids__ = 
            {
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemData",
                "::Ice::Object"
            };
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new HistoryItemDataDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new HistoryItemDataDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, HistoryItemDataPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static HistoryItemDataPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                HistoryItemDataPrxHelper result = new HistoryItemDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, HistoryItemDataPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static HistoryItemDataPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                HistoryItemDataPrxHelper result = new HistoryItemDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
    
}
