namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class UpdateTimeProgramItemRequestPrxHelper : Ice.ObjectPrxHelperBase, UpdateTimeProgramItemRequestPrx
    {
        public static UpdateTimeProgramItemRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            UpdateTimeProgramItemRequestPrx d = b as UpdateTimeProgramItemRequestPrx;
            if (d == null && b.ice_isA(ice_staticId()))
            {
                UpdateTimeProgramItemRequestPrxHelper h = new UpdateTimeProgramItemRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static UpdateTimeProgramItemRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            UpdateTimeProgramItemRequestPrx d = b as UpdateTimeProgramItemRequestPrx;
            if (d == null && b.ice_isA(ice_staticId(), ctx))
            {
                UpdateTimeProgramItemRequestPrxHelper h = new UpdateTimeProgramItemRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static UpdateTimeProgramItemRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    UpdateTimeProgramItemRequestPrxHelper h = new UpdateTimeProgramItemRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static UpdateTimeProgramItemRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    UpdateTimeProgramItemRequestPrxHelper h = new UpdateTimeProgramItemRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static UpdateTimeProgramItemRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            UpdateTimeProgramItemRequestPrx d = b as UpdateTimeProgramItemRequestPrx;
            if (d == null)
            {
                UpdateTimeProgramItemRequestPrxHelper h = new UpdateTimeProgramItemRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static UpdateTimeProgramItemRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            UpdateTimeProgramItemRequestPrxHelper h = new UpdateTimeProgramItemRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new UpdateTimeProgramItemRequestDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new UpdateTimeProgramItemRequestDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, UpdateTimeProgramItemRequestPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static UpdateTimeProgramItemRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if (proxy != null)
            {
                UpdateTimeProgramItemRequestPrxHelper result = new UpdateTimeProgramItemRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, UpdateTimeProgramItemRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static UpdateTimeProgramItemRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if (proxy != null)
            {
                UpdateTimeProgramItemRequestPrxHelper result = new UpdateTimeProgramItemRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        public static readonly string[] ids__ = {
                                                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemRequest",
            "::Ice::Object"
        };
    }
}
