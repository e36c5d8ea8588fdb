using System;
using System.Runtime.InteropServices;

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class UpdateTimeProgramItemsResultPrxHelper : Ice.ObjectPrxHelperBase, Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx
    {
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx
        checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx d = b as Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                UpdateTimeProgramItemsResultPrxHelper h = new UpdateTimeProgramItemsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx
        checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx d = b as Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                UpdateTimeProgramItemsResultPrxHelper h = new UpdateTimeProgramItemsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx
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
                    UpdateTimeProgramItemsResultPrxHelper h = new UpdateTimeProgramItemsResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx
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
                    UpdateTimeProgramItemsResultPrxHelper h = new UpdateTimeProgramItemsResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx
        uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx d = b as Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx;
            if(ReferenceEquals(d, null))
            {
                UpdateTimeProgramItemsResultPrxHelper h = new UpdateTimeProgramItemsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx
        uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            UpdateTimeProgramItemsResultPrxHelper h = new UpdateTimeProgramItemsResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ =
        { 
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemsResult",
            "::Ice::Object"
        };
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new UpdateTimeProgramItemsResultDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new UpdateTimeProgramItemsResultDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                UpdateTimeProgramItemsResultPrxHelper result = new UpdateTimeProgramItemsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                UpdateTimeProgramItemsResultPrxHelper result = new UpdateTimeProgramItemsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
