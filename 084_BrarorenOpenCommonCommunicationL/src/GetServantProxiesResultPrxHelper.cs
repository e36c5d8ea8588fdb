namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
    using Ice;

    [System.Runtime.InteropServices.ComVisible(false)] [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")] public sealed class GetServantProxiesResultPrxHelper : Ice.ObjectPrxHelperBase, GetServantProxiesResultPrx {
        public static GetServantProxiesResultPrx checkedCast(Ice.ObjectPrx b) {
            if (ReferenceEquals(b, null)) {
                return null;
            }
            GetServantProxiesResultPrx d = b as GetServantProxiesResultPrx;
            if (ReferenceEquals(d, null) && b.ice_isA(ice_staticId())) {
                GetServantProxiesResultPrxHelper c = new GetServantProxiesResultPrxHelper();
                c.copyFrom__(b);
                d = c;
            }
            return d;
        }

        public static GetServantProxiesResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx) {
            if (ReferenceEquals(b, null)) {
                return null;
            }
            GetServantProxiesResultPrx d = b as GetServantProxiesResultPrx;
            if (ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx)) {
                GetServantProxiesResultPrxHelper c = new GetServantProxiesResultPrxHelper();
                c.copyFrom__(b);
                d = c;
            }
            return d;
        }

        public static GetServantProxiesResultPrx checkedCast(Ice.ObjectPrx b, string f) {
            if (ReferenceEquals(b, null)) {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try {
                if (bb.ice_isA(ice_staticId())) {
                    GetServantProxiesResultPrxHelper d = new GetServantProxiesResultPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            } catch (Ice.FacetNotExistException) {
            }
            return null;
        }

        public static GetServantProxiesResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx) {
            if (ReferenceEquals(b, null)) {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try {
                if (bb.ice_isA(ice_staticId(), ctx)) {
                    GetServantProxiesResultPrxHelper d = new GetServantProxiesResultPrxHelper();
                    d.copyFrom__(bb);
                    return d;
                }
            } catch (Ice.FacetNotExistException) {
            }
            return null;
        }

        public static GetServantProxiesResultPrx uncheckedCast(Ice.ObjectPrx b) {
            if (ReferenceEquals(b, null)) {
                return null;
            }
            GetServantProxiesResultPrx d = b as GetServantProxiesResultPrx;
            if (ReferenceEquals(d, null)) {
                GetServantProxiesResultPrxHelper c = new GetServantProxiesResultPrxHelper();
                c.copyFrom__(b);
                d = c;
            }
            return d;
        }

        public static GetServantProxiesResultPrx uncheckedCast(Ice.ObjectPrx b, string f) {
            if (ReferenceEquals(b, null)) {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetServantProxiesResultPrxHelper d = new GetServantProxiesResultPrxHelper();
            d.copyFrom__(bb);
            return d;
        }

        public static readonly string[] ids__ = {"::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServantProxiesResult", "::Ice::Object"};

        public static string ice_staticId() {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__() {
            return new GetServantProxiesResultDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__() {
            return new GetServantProxiesResultDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, GetServantProxiesResultPrx v__) {
            os__.writeProxy(v__);
        }

        public static GetServantProxiesResultPrx read__(IceInternal.BasicStream is__) {
            Ice.ObjectPrx proxy = is__.readProxy();
            if (!ReferenceEquals(proxy, null)) {
                GetServantProxiesResultPrxHelper result = new GetServantProxiesResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, GetServantProxiesResultPrx v__) {
            outS__.writeProxy(v__);
        }

        public static GetServantProxiesResultPrx read(Ice.InputStream inS__) {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if (!ReferenceEquals(proxy, null)) {
                GetServantProxiesResultPrxHelper result = new GetServantProxiesResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
