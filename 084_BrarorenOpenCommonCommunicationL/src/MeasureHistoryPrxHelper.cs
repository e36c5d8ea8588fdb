namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class MeasureHistoryPrxHelper : Ice.ObjectPrxHelperBase, MeasureHistoryPrx
    {
        public static MeasureHistoryPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            MeasureHistoryPrx d = b as MeasureHistoryPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                MeasureHistoryPrxHelper h = new MeasureHistoryPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static MeasureHistoryPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            MeasureHistoryPrx d = b as MeasureHistoryPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                MeasureHistoryPrxHelper h = new MeasureHistoryPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static MeasureHistoryPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    MeasureHistoryPrxHelper d = new MeasureHistoryPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static MeasureHistoryPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    MeasureHistoryPrxHelper d = new MeasureHistoryPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static MeasureHistoryPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            MeasureHistoryPrx d = b as MeasureHistoryPrx;
            if(d == null)
            {
                MeasureHistoryPrxHelper h = new MeasureHistoryPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static MeasureHistoryPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            MeasureHistoryPrxHelper d = new MeasureHistoryPrxHelper();
            d.copyFrom__(bb);
            return d;
        }
        
        public static readonly string[] ids__ = 
            {
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MeasureHistory",
                "::Ice::Object"
            };
        
        public static string ice_staticId()
        {
            return ids__[1];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new MeasureHistoryDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new MeasureHistoryDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, MeasureHistoryPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static MeasureHistoryPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                MeasureHistoryPrxHelper result = new MeasureHistoryPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, MeasureHistoryPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static MeasureHistoryPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                MeasureHistoryPrxHelper result = new MeasureHistoryPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
    
}
