using System;
using System.Runtime.InteropServices;

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SendTimeProgramActionPrxHelper : Ice.ObjectPrxHelperBase, Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx
    {
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx
        checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx d = b as Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                SendTimeProgramActionPrxHelper h = new SendTimeProgramActionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx
        checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx d = b as Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                SendTimeProgramActionPrxHelper h = new SendTimeProgramActionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx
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
                    SendTimeProgramActionPrxHelper h = new SendTimeProgramActionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx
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
                    SendTimeProgramActionPrxHelper h = new SendTimeProgramActionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx
        uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx d = b as Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx;
            if(ReferenceEquals(d, null))
            {
                SendTimeProgramActionPrxHelper h = new SendTimeProgramActionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx
        uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            SendTimeProgramActionPrxHelper h = new SendTimeProgramActionPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ =
        { 
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendTimeProgramAction",
            "::Ice::Object"
        };
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SendTimeProgramActionDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SendTimeProgramActionDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                SendTimeProgramActionPrxHelper result = new SendTimeProgramActionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActionPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                SendTimeProgramActionPrxHelper result = new SendTimeProgramActionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
