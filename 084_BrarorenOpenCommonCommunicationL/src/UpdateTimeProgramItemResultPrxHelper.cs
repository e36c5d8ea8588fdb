namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class UpdateTimeProgramItemResultPrxHelper : Ice.ObjectPrxHelperBase, UpdateTimeProgramItemResultPrx
    {
        public static UpdateTimeProgramItemResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            UpdateTimeProgramItemResultPrx d = b as UpdateTimeProgramItemResultPrx;
            if (d == null && b.ice_isA(ice_staticId()))
            {
                UpdateTimeProgramItemResultPrxHelper h = new UpdateTimeProgramItemResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static UpdateTimeProgramItemResultPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            UpdateTimeProgramItemResultPrx d = b as UpdateTimeProgramItemResultPrx;
            if (d == null && b.ice_isA(ice_staticId(), ctx))
            {
                UpdateTimeProgramItemResultPrxHelper h = new UpdateTimeProgramItemResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static UpdateTimeProgramItemResultPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    UpdateTimeProgramItemResultPrxHelper h = new UpdateTimeProgramItemResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static UpdateTimeProgramItemResultPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    UpdateTimeProgramItemResultPrxHelper h = new UpdateTimeProgramItemResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static UpdateTimeProgramItemResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            UpdateTimeProgramItemResultPrx d = b as UpdateTimeProgramItemResultPrx;
            if (d == null)
            {
                UpdateTimeProgramItemResultPrxHelper h = new UpdateTimeProgramItemResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static UpdateTimeProgramItemResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            UpdateTimeProgramItemResultPrxHelper h = new UpdateTimeProgramItemResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new UpdateTimeProgramItemResultDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new UpdateTimeProgramItemResultDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, UpdateTimeProgramItemResultPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static UpdateTimeProgramItemResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if (proxy != null)
            {
                UpdateTimeProgramItemResultPrxHelper result = new UpdateTimeProgramItemResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, UpdateTimeProgramItemResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static UpdateTimeProgramItemResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if (proxy != null)
            {
                UpdateTimeProgramItemResultPrxHelper result = new UpdateTimeProgramItemResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        public static readonly string[] ids__ = {
                                                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemResult",
            "::Ice::Object"
        };
    }
}
