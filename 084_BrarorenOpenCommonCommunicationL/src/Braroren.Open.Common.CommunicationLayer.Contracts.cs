namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsV2PrxHelper : Ice.ObjectPrxHelperBase, HouseConfigurationVersionsV2Prx, HouseConfigurationVersionsPrx, Ice.ObjectPrx
    {
        public static HouseConfigurationVersionsV2Prx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationVersionsV2Prx d = b as HouseConfigurationVersionsV2Prx;
            if((d == null) && b.ice_isA(ice_staticId()))
            {
                HouseConfigurationVersionsV2PrxHelper h = new HouseConfigurationVersionsV2PrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationVersionsV2Prx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationVersionsV2Prx d = b as HouseConfigurationVersionsV2Prx;
            if((d == null) && b.ice_isA(ice_staticId(), ctx))
            {
                HouseConfigurationVersionsV2PrxHelper h = new HouseConfigurationVersionsV2PrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationVersionsV2Prx checkedCast(Ice.ObjectPrx b, string f)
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
                    HouseConfigurationVersionsV2PrxHelper h = new HouseConfigurationVersionsV2PrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static HouseConfigurationVersionsV2Prx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    HouseConfigurationVersionsV2PrxHelper h = new HouseConfigurationVersionsV2PrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static HouseConfigurationVersionsV2Prx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationVersionsV2Prx d = b as HouseConfigurationVersionsV2Prx;
            if(d == null)
            {
                HouseConfigurationVersionsV2PrxHelper h = new HouseConfigurationVersionsV2PrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationVersionsV2Prx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            HouseConfigurationVersionsV2PrxHelper h = new HouseConfigurationVersionsV2PrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersions",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersionsV2",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[1];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new HouseConfigurationVersionsV2DelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new HouseConfigurationVersionsV2DelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, HouseConfigurationVersionsV2Prx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static HouseConfigurationVersionsV2Prx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                HouseConfigurationVersionsV2PrxHelper result = new HouseConfigurationVersionsV2PrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, HouseConfigurationVersionsV2Prx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static HouseConfigurationVersionsV2Prx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                HouseConfigurationVersionsV2PrxHelper result = new HouseConfigurationVersionsV2PrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsV3PrxHelper : Ice.ObjectPrxHelperBase, HouseConfigurationVersionsV3Prx, HouseConfigurationVersionsV2Prx, HouseConfigurationVersionsPrx, Ice.ObjectPrx
    {
        public static HouseConfigurationVersionsV3Prx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationVersionsV3Prx d = b as HouseConfigurationVersionsV3Prx;
            if((d == null) && b.ice_isA(ice_staticId()))
            {
                HouseConfigurationVersionsV3PrxHelper h = new HouseConfigurationVersionsV3PrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationVersionsV3Prx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationVersionsV3Prx d = b as HouseConfigurationVersionsV3Prx;
            if((d == null) && b.ice_isA(ice_staticId(), ctx))
            {
                HouseConfigurationVersionsV3PrxHelper h = new HouseConfigurationVersionsV3PrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationVersionsV3Prx checkedCast(Ice.ObjectPrx b, string f)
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
                    HouseConfigurationVersionsV3PrxHelper h = new HouseConfigurationVersionsV3PrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static HouseConfigurationVersionsV3Prx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    HouseConfigurationVersionsV3PrxHelper h = new HouseConfigurationVersionsV3PrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static HouseConfigurationVersionsV3Prx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationVersionsV3Prx d = b as HouseConfigurationVersionsV3Prx;
            if(d == null)
            {
                HouseConfigurationVersionsV3PrxHelper h = new HouseConfigurationVersionsV3PrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationVersionsV3Prx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            HouseConfigurationVersionsV3PrxHelper h = new HouseConfigurationVersionsV3PrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersions",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersionsV2",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersionsV3",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[2];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new HouseConfigurationVersionsV3DelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new HouseConfigurationVersionsV3DelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, HouseConfigurationVersionsV3Prx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static HouseConfigurationVersionsV3Prx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                HouseConfigurationVersionsV3PrxHelper result = new HouseConfigurationVersionsV3PrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, HouseConfigurationVersionsV3Prx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static HouseConfigurationVersionsV3Prx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                HouseConfigurationVersionsV3PrxHelper result = new HouseConfigurationVersionsV3PrxHelper();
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
    public sealed class HouseConfigurationVersionsChangedServerEventPrxHelper : Ice.ObjectPrxHelperBase, HouseConfigurationVersionsChangedServerEventPrx, ServerEventPrx, Ice.ObjectPrx
    {
        public static HouseConfigurationVersionsChangedServerEventPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationVersionsChangedServerEventPrx d = b as HouseConfigurationVersionsChangedServerEventPrx;
            if((d == null) && b.ice_isA(ice_staticId()))
            {
                HouseConfigurationVersionsChangedServerEventPrxHelper h = new HouseConfigurationVersionsChangedServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationVersionsChangedServerEventPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationVersionsChangedServerEventPrx d = b as HouseConfigurationVersionsChangedServerEventPrx;
            if((d == null) && b.ice_isA(ice_staticId(), ctx))
            {
                HouseConfigurationVersionsChangedServerEventPrxHelper h = new HouseConfigurationVersionsChangedServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationVersionsChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    HouseConfigurationVersionsChangedServerEventPrxHelper h = new HouseConfigurationVersionsChangedServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static HouseConfigurationVersionsChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    HouseConfigurationVersionsChangedServerEventPrxHelper h = new HouseConfigurationVersionsChangedServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static HouseConfigurationVersionsChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationVersionsChangedServerEventPrx d = b as HouseConfigurationVersionsChangedServerEventPrx;
            if(d == null)
            {
                HouseConfigurationVersionsChangedServerEventPrxHelper h = new HouseConfigurationVersionsChangedServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationVersionsChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            HouseConfigurationVersionsChangedServerEventPrxHelper h = new HouseConfigurationVersionsChangedServerEventPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersionsChangedServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new HouseConfigurationVersionsChangedServerEventDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new HouseConfigurationVersionsChangedServerEventDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, HouseConfigurationVersionsChangedServerEventPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static HouseConfigurationVersionsChangedServerEventPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                HouseConfigurationVersionsChangedServerEventPrxHelper result = new HouseConfigurationVersionsChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, HouseConfigurationVersionsChangedServerEventPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static HouseConfigurationVersionsChangedServerEventPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                HouseConfigurationVersionsChangedServerEventPrxHelper result = new HouseConfigurationVersionsChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseConfigurationVersionsResultPrxHelper : Ice.ObjectPrxHelperBase, HouseConfigurationVersionsResultPrx, Ice.ObjectPrx
    {
        public static HouseConfigurationVersionsResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationVersionsResultPrx d = b as HouseConfigurationVersionsResultPrx;
            if((d == null) && b.ice_isA(ice_staticId()))
            {
                HouseConfigurationVersionsResultPrxHelper h = new HouseConfigurationVersionsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationVersionsResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationVersionsResultPrx d = b as HouseConfigurationVersionsResultPrx;
            if((d == null) && b.ice_isA(ice_staticId(), ctx))
            {
                HouseConfigurationVersionsResultPrxHelper h = new HouseConfigurationVersionsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationVersionsResultPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    HouseConfigurationVersionsResultPrxHelper h = new HouseConfigurationVersionsResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static HouseConfigurationVersionsResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    HouseConfigurationVersionsResultPrxHelper h = new HouseConfigurationVersionsResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static HouseConfigurationVersionsResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HouseConfigurationVersionsResultPrx d = b as HouseConfigurationVersionsResultPrx;
            if(d == null)
            {
                HouseConfigurationVersionsResultPrxHelper h = new HouseConfigurationVersionsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static HouseConfigurationVersionsResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            HouseConfigurationVersionsResultPrxHelper h = new HouseConfigurationVersionsResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseConfigurationVersionsResult",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new HouseConfigurationVersionsResultDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new HouseConfigurationVersionsResultDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, HouseConfigurationVersionsResultPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static HouseConfigurationVersionsResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                HouseConfigurationVersionsResultPrxHelper result = new HouseConfigurationVersionsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, HouseConfigurationVersionsResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static HouseConfigurationVersionsResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                HouseConfigurationVersionsResultPrxHelper result = new HouseConfigurationVersionsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
