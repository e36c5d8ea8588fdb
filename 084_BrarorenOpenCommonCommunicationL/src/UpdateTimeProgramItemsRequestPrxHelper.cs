using System;
using System.Runtime.InteropServices;

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class UpdateTimeProgramItemsRequestPrxHelper : Ice.ObjectPrxHelperBase, Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx
    {
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx
        checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx d = b as Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                UpdateTimeProgramItemsRequestPrxHelper h = new UpdateTimeProgramItemsRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx
        checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx d = b as Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                UpdateTimeProgramItemsRequestPrxHelper h = new UpdateTimeProgramItemsRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx
        checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    UpdateTimeProgramItemsRequestPrxHelper h = new UpdateTimeProgramItemsRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx
        checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    UpdateTimeProgramItemsRequestPrxHelper h = new UpdateTimeProgramItemsRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx
        uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx d = b as Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx;
            if(ReferenceEquals(d, null))
            {
                UpdateTimeProgramItemsRequestPrxHelper h = new UpdateTimeProgramItemsRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx
        uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            UpdateTimeProgramItemsRequestPrxHelper h = new UpdateTimeProgramItemsRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ =
        { 
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemsRequest",
            "::Ice::Object"
        };
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new UpdateTimeProgramItemsRequestDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new UpdateTimeProgramItemsRequestDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                UpdateTimeProgramItemsRequestPrxHelper result = new UpdateTimeProgramItemsRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                UpdateTimeProgramItemsRequestPrxHelper result = new UpdateTimeProgramItemsRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
