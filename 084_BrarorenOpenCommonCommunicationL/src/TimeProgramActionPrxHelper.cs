using System;
using System.Runtime.InteropServices;

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class TimeProgramActionPrxHelper : Ice.ObjectPrxHelperBase, Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx
    {
        public static Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx
        checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx d = b as Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                TimeProgramActionPrxHelper h = new TimeProgramActionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx
        checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx d = b as Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                TimeProgramActionPrxHelper h = new TimeProgramActionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx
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
                    TimeProgramActionPrxHelper h = new TimeProgramActionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx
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
                    TimeProgramActionPrxHelper h = new TimeProgramActionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx
        uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx d = b as Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx;
            if(ReferenceEquals(d, null))
            {
                TimeProgramActionPrxHelper h = new TimeProgramActionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx
        uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            TimeProgramActionPrxHelper h = new TimeProgramActionPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ =
        { 
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramAction",
            "::Ice::Object"
        };
        
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new TimeProgramActionDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new TimeProgramActionDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                TimeProgramActionPrxHelper result = new TimeProgramActionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static Open.Common.CommunicationLayer.ContractsV2.TimeProgramActionPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                TimeProgramActionPrxHelper result = new TimeProgramActionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
