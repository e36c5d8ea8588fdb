namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
    using System.Runtime.InteropServices;
    using Ice;
    using IceInternal;

    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ProfilePrxHelper : ObjectPrxHelperBase, ProfilePrx, ProfileItemPrx, ObjectPrx {
        public static ProfilePrx checkedCast(ObjectPrx b) {
            if ((b == null)) {
                return null;
            }
            ProfilePrx r = (b as ProfilePrx);
            if (((r == null) && b.ice_isA(ice_staticId()))) {
                ProfilePrxHelper h = new ProfilePrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }
        public static ProfilePrx checkedCast(ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx) {
            if ((b == null)) {
                return null;
            }
            ProfilePrx r = (b as ProfilePrx);
            if (((r == null) && b.ice_isA(ice_staticId(), ctx))) {
                ProfilePrxHelper h = new ProfilePrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }
        public static ProfilePrx checkedCast(ObjectPrx b, string f) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            try {
                if (bb.ice_isA(ice_staticId())) {
                    ProfilePrxHelper h = new ProfilePrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException ex) {
            }
            return null;
        }
        public static ProfilePrx checkedCast(ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            try {
                if (bb.ice_isA(ice_staticId(), ctx)) {
                    ProfilePrxHelper h = new ProfilePrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException ex) {
            }
            return null;
        }
        public static ProfilePrx uncheckedCast(ObjectPrx b) {
            if ((b == null)) {
                return null;
            }
            ProfilePrx r = (b as ProfilePrx);
            if ((r == null)) {
                ProfilePrxHelper h = new ProfilePrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }
        public static ProfilePrx uncheckedCast(ObjectPrx b, string f) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            ProfilePrxHelper h = new ProfilePrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        public static string ice_staticId() {
            return ids__[0];
        }
        protected override ObjectDelM_ createDelegateM__() {
            return new ProfileDelM_();
        }
        protected override ObjectDelD_ createDelegateD__() {
            return new ProfileDelD_();
        }
        public static void write__(IceInternal.BasicStream os__, ProfilePrx v__) {
            os__.writeProxy(v__);
        }
        public static ProfilePrx read__(IceInternal.BasicStream is__) {
            ObjectPrx proxy = is__.readProxy();
            if ((proxy != null)) {
                ProfilePrxHelper result = new ProfilePrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        public static void write(OutputStream outS__, ProfilePrx v__) {
            outS__.writeProxy(v__);
        }
        public static ProfilePrx read(InputStream inS__) {
            ObjectPrx proxy = inS__.readProxy();
            if ((proxy != null)) {
                ProfilePrxHelper result = new ProfilePrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static readonly string[] ids__ = new string[] {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Profile", 
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem", 
            "::Ice::Object"};
    }
}
