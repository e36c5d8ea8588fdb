namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
    using System.Runtime.InteropServices;
    using Ice;
    using IceInternal;

    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ProfileExtensionPrxHelper : ObjectPrxHelperBase, ProfileExtensionPrx, ProfileItemPrx, ObjectPrx {
        public static ProfileExtensionPrx checkedCast(ObjectPrx b) {
            if ((b == null)) {
                return null;
            }
            ProfileExtensionPrx r = (b as ProfileExtensionPrx);
            if (((r == null) && b.ice_isA(ice_staticId()))) {
                ProfileExtensionPrxHelper h = new ProfileExtensionPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ProfileExtensionPrx checkedCast(ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx) {
            if ((b == null)) {
                return null;
            }
            ProfileExtensionPrx r = (b as ProfileExtensionPrx);
            if (((r == null) && b.ice_isA(ice_staticId(), ctx))) {
                ProfileExtensionPrxHelper h = new ProfileExtensionPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ProfileExtensionPrx checkedCast(ObjectPrx b, string f) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            try {
                if (bb.ice_isA(ice_staticId())) {
                    ProfileExtensionPrxHelper h = new ProfileExtensionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException ex) {
            }
            return null;
        }

        public static ProfileExtensionPrx checkedCast(ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            try {
                if (bb.ice_isA(ice_staticId(), ctx)) {
                    ProfileExtensionPrxHelper h = new ProfileExtensionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException ex) {
            }
            return null;
        }

        public static ProfileExtensionPrx uncheckedCast(ObjectPrx b) {
            if ((b == null)) {
                return null;
            }
            ProfileExtensionPrx r = (b as ProfileExtensionPrx);
            if ((r == null)) {
                ProfileExtensionPrxHelper h = new ProfileExtensionPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ProfileExtensionPrx uncheckedCast(ObjectPrx b, string f) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            ProfileExtensionPrxHelper h = new ProfileExtensionPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static string ice_staticId() {
            return ids__[0];
        }

        protected override ObjectDelM_ createDelegateM__() {
            return new ProfileExtensionDelM_();
        }

        protected override ObjectDelD_ createDelegateD__() {
            return new ProfileExtensionDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, ProfileExtensionPrx v__) {
            os__.writeProxy(v__);
        }

        public static ProfileExtensionPrx read__(IceInternal.BasicStream is__) {
            ObjectPrx proxy = is__.readProxy();
            if ((proxy != null)) {
                ProfileExtensionPrxHelper result = new ProfileExtensionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(OutputStream outS__, ProfileExtensionPrx v__) {
            outS__.writeProxy(v__);
        }
        public static ProfileExtensionPrx read(InputStream inS__) {
            ObjectPrx proxy = inS__.readProxy();
            if ((proxy != null)) {
                ProfileExtensionPrxHelper result = new ProfileExtensionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static readonly string[] ids__ = new string[] {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileExtension", 
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem", 
            "::Ice::Object"};
    }

}
