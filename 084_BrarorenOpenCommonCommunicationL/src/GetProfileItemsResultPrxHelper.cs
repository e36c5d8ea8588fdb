namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
    using System.Runtime.InteropServices;
    using Ice;
    using IceInternal;
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetProfileItemsResultPrxHelper : ObjectPrxHelperBase, GetProfileItemsResultPrx, ObjectPrx {
        public static GetProfileItemsResultPrx checkedCast(ObjectPrx b) {
            if ((b == null)) {
                return null;
            }
            GetProfileItemsResultPrx r = (b as GetProfileItemsResultPrx);
            if (((r == null) 
                        && b.ice_isA(ice_staticId()))) {
                GetProfileItemsResultPrxHelper h = new GetProfileItemsResultPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }
        public static GetProfileItemsResultPrx checkedCast(ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx) {
            if ((b == null)) {
                return null;
            }
            GetProfileItemsResultPrx r = (b as GetProfileItemsResultPrx);
            if (((r == null) 
                        && b.ice_isA(ice_staticId(), ctx))) {
                GetProfileItemsResultPrxHelper h = new GetProfileItemsResultPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }
        public static GetProfileItemsResultPrx checkedCast(ObjectPrx b, string f) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            try {
                if (bb.ice_isA(ice_staticId())) {
                    GetProfileItemsResultPrxHelper h = new GetProfileItemsResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException ex) {
            }
            return null;
        }
        public static GetProfileItemsResultPrx checkedCast(ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            try {
                if (bb.ice_isA(ice_staticId(), ctx)) {
                    GetProfileItemsResultPrxHelper h = new GetProfileItemsResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException ex) {
            }
            return null;
        }
        public static GetProfileItemsResultPrx uncheckedCast(ObjectPrx b) {
            if ((b == null)) {
                return null;
            }
            GetProfileItemsResultPrx r = (b as GetProfileItemsResultPrx);
            if ((r == null)) {
                GetProfileItemsResultPrxHelper h = new GetProfileItemsResultPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }
        public static GetProfileItemsResultPrx uncheckedCast(ObjectPrx b, string f) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            GetProfileItemsResultPrxHelper h = new GetProfileItemsResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        public static string ice_staticId() {
            return ids__[0];
        }
        protected override ObjectDelM_ createDelegateM__() {
            return new GetProfileItemsResultDelM_();
        }
        protected override ObjectDelD_ createDelegateD__() {
            return new GetProfileItemsResultDelD_();
        }
        public static void write__(IceInternal.BasicStream os__, GetProfileItemsResultPrx v__) {
            os__.writeProxy(v__);
        }
        public static GetProfileItemsResultPrx read__(IceInternal.BasicStream is__) {
            ObjectPrx proxy = is__.readProxy();
            if ((proxy != null)) {
                GetProfileItemsResultPrxHelper result = new GetProfileItemsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(OutputStream outS__, GetProfileItemsResultPrx v__) {
            outS__.writeProxy(v__);
        }
        public static GetProfileItemsResultPrx read(InputStream inS__) {
            ObjectPrx proxy = inS__.readProxy();
            if ((proxy != null)) {
                GetProfileItemsResultPrxHelper result = new GetProfileItemsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        public static readonly string[] ids__ = new string[] {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetProfileItemsResult", 
            "::Ice::Object"};
    }
}
