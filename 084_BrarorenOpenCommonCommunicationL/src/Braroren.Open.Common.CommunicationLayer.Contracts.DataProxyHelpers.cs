namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class HistoryItemPrxHelper : Ice.ObjectPrxHelperBase, HistoryItemPrx
    {
        public static HistoryItemPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            HistoryItemPrx d = b as HistoryItemPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                HistoryItemPrxHelper h = new HistoryItemPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static HistoryItemPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            HistoryItemPrx d = b as HistoryItemPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                HistoryItemPrxHelper h = new HistoryItemPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static HistoryItemPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    HistoryItemPrxHelper h = new HistoryItemPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static HistoryItemPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    HistoryItemPrxHelper h = new HistoryItemPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static HistoryItemPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            HistoryItemPrx d = b as HistoryItemPrx;
            if(ReferenceEquals(d, null))
            {
                HistoryItemPrxHelper h = new HistoryItemPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static HistoryItemPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            HistoryItemPrxHelper h = new HistoryItemPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new HistoryItemDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new HistoryItemDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, HistoryItemPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static HistoryItemPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(!ReferenceEquals(proxy, null))
            {
                HistoryItemPrxHelper result = new HistoryItemPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, HistoryItemPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static HistoryItemPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(!ReferenceEquals(proxy, null))
            {
                HistoryItemPrxHelper result = new HistoryItemPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class TariffPrxHelper : Ice.ObjectPrxHelperBase, TariffPrx
    {
        public static TariffPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            TariffPrx d = b as TariffPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                TariffPrxHelper h = new TariffPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static TariffPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            TariffPrx d = b as TariffPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                TariffPrxHelper h = new TariffPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static TariffPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    TariffPrxHelper h = new TariffPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static TariffPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    TariffPrxHelper h = new TariffPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static TariffPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            TariffPrx d = b as TariffPrx;
            if(ReferenceEquals(d, null))
            {
                TariffPrxHelper h = new TariffPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static TariffPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            TariffPrxHelper h = new TariffPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Tariff",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[1];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new TariffDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new TariffDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, TariffPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static TariffPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(!ReferenceEquals(proxy, null))
            {
                TariffPrxHelper result = new TariffPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, TariffPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static TariffPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(!ReferenceEquals(proxy, null))
            {
                TariffPrxHelper result = new TariffPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SubscriptionPrxHelper : Ice.ObjectPrxHelperBase, SubscriptionPrx
    {
        public static SubscriptionPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            SubscriptionPrx d = b as SubscriptionPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                SubscriptionPrxHelper h = new SubscriptionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static SubscriptionPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            SubscriptionPrx d = b as SubscriptionPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                SubscriptionPrxHelper h = new SubscriptionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static SubscriptionPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    SubscriptionPrxHelper h = new SubscriptionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static SubscriptionPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    SubscriptionPrxHelper h = new SubscriptionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static SubscriptionPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            SubscriptionPrx d = b as SubscriptionPrx;
            if(ReferenceEquals(d, null))
            {
                SubscriptionPrxHelper h = new SubscriptionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static SubscriptionPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            SubscriptionPrxHelper h = new SubscriptionPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Subscription",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[1];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SubscriptionDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SubscriptionDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, SubscriptionPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static SubscriptionPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(!ReferenceEquals(proxy, null))
            {
                SubscriptionPrxHelper result = new SubscriptionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, SubscriptionPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static SubscriptionPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(!ReferenceEquals(proxy, null))
            {
                SubscriptionPrxHelper result = new SubscriptionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SubscriptionV2PrxHelper : Ice.ObjectPrxHelperBase, SubscriptionV2Prx
    {
        public static SubscriptionV2Prx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            SubscriptionV2Prx d = b as SubscriptionV2Prx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                SubscriptionV2PrxHelper h = new SubscriptionV2PrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static SubscriptionV2Prx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            SubscriptionV2Prx d = b as SubscriptionV2Prx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                SubscriptionV2PrxHelper h = new SubscriptionV2PrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static SubscriptionV2Prx checkedCast(Ice.ObjectPrx b, string f)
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
                    SubscriptionV2PrxHelper h = new SubscriptionV2PrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static SubscriptionV2Prx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    SubscriptionV2PrxHelper h = new SubscriptionV2PrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static SubscriptionV2Prx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            SubscriptionV2Prx d = b as SubscriptionV2Prx;
            if(ReferenceEquals(d, null))
            {
                SubscriptionV2PrxHelper h = new SubscriptionV2PrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static SubscriptionV2Prx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            SubscriptionV2PrxHelper h = new SubscriptionV2PrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Subscription",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SubscriptionV2",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[2];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SubscriptionV2DelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SubscriptionV2DelD_();
        }

        public static void write__(IceInternal.BasicStream os__, SubscriptionV2Prx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static SubscriptionV2Prx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(!ReferenceEquals(proxy, null))
            {
                SubscriptionV2PrxHelper result = new SubscriptionV2PrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, SubscriptionV2Prx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static SubscriptionV2Prx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(!ReferenceEquals(proxy, null))
            {
                SubscriptionV2PrxHelper result = new SubscriptionV2PrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class DevicePropertyPrxHelper : Ice.ObjectPrxHelperBase, DevicePropertyPrx
    {
        public static DevicePropertyPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            DevicePropertyPrx d = b as DevicePropertyPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                DevicePropertyPrxHelper h = new DevicePropertyPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static DevicePropertyPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            DevicePropertyPrx d = b as DevicePropertyPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                DevicePropertyPrxHelper h = new DevicePropertyPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static DevicePropertyPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    DevicePropertyPrxHelper h = new DevicePropertyPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static DevicePropertyPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    DevicePropertyPrxHelper h = new DevicePropertyPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static DevicePropertyPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            DevicePropertyPrx d = b as DevicePropertyPrx;
            if(ReferenceEquals(d, null))
            {
                DevicePropertyPrxHelper h = new DevicePropertyPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static DevicePropertyPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            DevicePropertyPrxHelper h = new DevicePropertyPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperty",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new DevicePropertyDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new DevicePropertyDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, DevicePropertyPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static DevicePropertyPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(!ReferenceEquals(proxy, null))
            {
                DevicePropertyPrxHelper result = new DevicePropertyPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, DevicePropertyPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static DevicePropertyPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(!ReferenceEquals(proxy, null))
            {
                DevicePropertyPrxHelper result = new DevicePropertyPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class DevicePropertyV2PrxHelper : Ice.ObjectPrxHelperBase, DevicePropertyV2Prx
    {
        public static DevicePropertyV2Prx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            DevicePropertyV2Prx d = b as DevicePropertyV2Prx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                DevicePropertyV2PrxHelper h = new DevicePropertyV2PrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static DevicePropertyV2Prx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            DevicePropertyV2Prx d = b as DevicePropertyV2Prx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                DevicePropertyV2PrxHelper h = new DevicePropertyV2PrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static DevicePropertyV2Prx checkedCast(Ice.ObjectPrx b, string f)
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
                    DevicePropertyV2PrxHelper h = new DevicePropertyV2PrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static DevicePropertyV2Prx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    DevicePropertyV2PrxHelper h = new DevicePropertyV2PrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static DevicePropertyV2Prx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            DevicePropertyV2Prx d = b as DevicePropertyV2Prx;
            if(ReferenceEquals(d, null))
            {
                DevicePropertyV2PrxHelper h = new DevicePropertyV2PrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static DevicePropertyV2Prx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            DevicePropertyV2PrxHelper h = new DevicePropertyV2PrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperty",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicePropertyV2",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[1];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new DevicePropertyV2DelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new DevicePropertyV2DelD_();
        }

        public static void write__(IceInternal.BasicStream os__, DevicePropertyV2Prx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static DevicePropertyV2Prx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(!ReferenceEquals(proxy, null))
            {
                DevicePropertyV2PrxHelper result = new DevicePropertyV2PrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, DevicePropertyV2Prx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static DevicePropertyV2Prx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(!ReferenceEquals(proxy, null))
            {
                DevicePropertyV2PrxHelper result = new DevicePropertyV2PrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class UsagePrxHelper : Ice.ObjectPrxHelperBase, UsagePrx
    {
        public static UsagePrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            UsagePrx d = b as UsagePrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                UsagePrxHelper h = new UsagePrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static UsagePrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            UsagePrx d = b as UsagePrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                UsagePrxHelper h = new UsagePrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static UsagePrx checkedCast(Ice.ObjectPrx b, string f)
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
                    UsagePrxHelper h = new UsagePrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static UsagePrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    UsagePrxHelper h = new UsagePrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        
        public static UsagePrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            UsagePrx d = b as UsagePrx;
            if(ReferenceEquals(d, null))
            {
                UsagePrxHelper h = new UsagePrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static UsagePrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            UsagePrxHelper h = new UsagePrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Usage",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[1];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new UsageDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new UsageDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, UsagePrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static UsagePrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(!ReferenceEquals(proxy, null))
            {
                UsagePrxHelper result = new UsagePrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, UsagePrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static UsagePrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(!ReferenceEquals(proxy, null))
            {
                UsagePrxHelper result = new UsagePrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
