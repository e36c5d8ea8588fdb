using System;
using System.Runtime.InteropServices;

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SendTimeProgramActionsPrxHelper : Ice.ObjectPrxHelperBase, Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx
    {
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx
        checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx d = b as Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                SendTimeProgramActionsPrxHelper h = new SendTimeProgramActionsPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx
        checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx d = b as Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                SendTimeProgramActionsPrxHelper h = new SendTimeProgramActionsPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx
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
                    SendTimeProgramActionsPrxHelper h = new SendTimeProgramActionsPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx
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
                    SendTimeProgramActionsPrxHelper h = new SendTimeProgramActionsPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx
        uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx d = b as Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx;
            if(ReferenceEquals(d, null))
            {
                SendTimeProgramActionsPrxHelper h = new SendTimeProgramActionsPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx
        uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            SendTimeProgramActionsPrxHelper h = new SendTimeProgramActionsPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ =
        { 
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendTimeProgramActions",
            "::Ice::Object"
        };
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SendTimeProgramActionsDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SendTimeProgramActionsDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                SendTimeProgramActionsPrxHelper result = new SendTimeProgramActionsPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionsPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                SendTimeProgramActionsPrxHelper result = new SendTimeProgramActionsPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
