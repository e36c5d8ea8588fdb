namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class EnergyGatheringPrxHelper : Ice.ObjectPrxHelperBase, EnergyGatheringPrx
    {
        public static EnergyGatheringPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            EnergyGatheringPrx d = b as EnergyGatheringPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                EnergyGatheringPrxHelper h = new EnergyGatheringPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static EnergyGatheringPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            EnergyGatheringPrx d = b as EnergyGatheringPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                EnergyGatheringPrxHelper h = new EnergyGatheringPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static EnergyGatheringPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    EnergyGatheringPrxHelper d = new EnergyGatheringPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static EnergyGatheringPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    EnergyGatheringPrxHelper d = new EnergyGatheringPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static EnergyGatheringPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            EnergyGatheringPrx d = b as EnergyGatheringPrx;
            if(d == null)
            {
                EnergyGatheringPrxHelper h = new EnergyGatheringPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static EnergyGatheringPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            EnergyGatheringPrxHelper d = new EnergyGatheringPrxHelper();
            d.copyFrom__(bb);
            return d;
        }
        
        public static readonly string[] ids__ = 
            {
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::EnergyGathering",
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
                "::Ice::Object"
            };
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new EnergyGatheringDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new EnergyGatheringDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, EnergyGatheringPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static EnergyGatheringPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                EnergyGatheringPrxHelper result = new EnergyGatheringPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, EnergyGatheringPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static EnergyGatheringPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                EnergyGatheringPrxHelper result = new EnergyGatheringPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
    
}
