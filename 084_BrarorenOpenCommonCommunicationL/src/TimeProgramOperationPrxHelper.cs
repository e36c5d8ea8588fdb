namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class TimeProgramOperationPrxHelper : Ice.ObjectPrxHelperBase, TimeProgramOperationPrx
    {
        public static TimeProgramOperationPrx checkedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            TimeProgramOperationPrx d = b as TimeProgramOperationPrx;
            if (d == null && b.ice_isA(ice_staticId()))
            {
                TimeProgramOperationPrxHelper h = new TimeProgramOperationPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static TimeProgramOperationPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            TimeProgramOperationPrx d = b as TimeProgramOperationPrx;
            if (d == null && b.ice_isA(ice_staticId(), ctx))
            {
                TimeProgramOperationPrxHelper h = new TimeProgramOperationPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static TimeProgramOperationPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    TimeProgramOperationPrxHelper h = new TimeProgramOperationPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static TimeProgramOperationPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    TimeProgramOperationPrxHelper h = new TimeProgramOperationPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static TimeProgramOperationPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            TimeProgramOperationPrx d = b as TimeProgramOperationPrx;
            if (d == null)
            {
                TimeProgramOperationPrxHelper h = new TimeProgramOperationPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static TimeProgramOperationPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            TimeProgramOperationPrxHelper h = new TimeProgramOperationPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new TimeProgramOperationDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new TimeProgramOperationDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, TimeProgramOperationPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static TimeProgramOperationPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if (proxy != null)
            {
                TimeProgramOperationPrxHelper result = new TimeProgramOperationPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, TimeProgramOperationPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static TimeProgramOperationPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if (proxy != null)
            {
                TimeProgramOperationPrxHelper result = new TimeProgramOperationPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        public static readonly string[] ids__ = {
                                                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation",
            "::Ice::Object"
        };
    }
}
