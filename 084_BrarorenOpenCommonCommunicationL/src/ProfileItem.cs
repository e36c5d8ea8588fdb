namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
    using System.Runtime.InteropServices;
    using Ice;
    using IceInternal;

    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ProfileActionPrxHelper : ObjectPrxHelperBase, ProfileActionPrx, ObjectPrx {
        public static ProfileActionPrx checkedCast(ObjectPrx b) {
            if ((b == null)) {
                return null;
            }
            ProfileActionPrx r = (b as ProfileActionPrx);
            if (((r == null) && b.ice_isA(ice_staticId()))) {
                ProfileActionPrxHelper h = new ProfileActionPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ProfileActionPrx checkedCast(ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx) {
            if ((b == null)) {
                return null;
            }
            ProfileActionPrx r = (b as ProfileActionPrx);
            if (((r == null) && b.ice_isA(ice_staticId(), ctx))) {
                ProfileActionPrxHelper h = new ProfileActionPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ProfileActionPrx checkedCast(ObjectPrx b, string f) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            try {
                if (bb.ice_isA(ice_staticId())) {
                    ProfileActionPrxHelper h = new ProfileActionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException ex) {
            }
            return null;
        }

        public static ProfileActionPrx checkedCast(ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            try {
                if (bb.ice_isA(ice_staticId(), ctx)) {
                    ProfileActionPrxHelper h = new ProfileActionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException ex) {
            }
            return null;
        }

        public static ProfileActionPrx uncheckedCast(ObjectPrx b) {
            if ((b == null)) {
                return null;
            }
            ProfileActionPrx r = (b as ProfileActionPrx);
            if ((r == null)) {
                ProfileActionPrxHelper h = new ProfileActionPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ProfileActionPrx uncheckedCast(ObjectPrx b, string f) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            ProfileActionPrxHelper h = new ProfileActionPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static string ice_staticId() {
            return ids__[0];
        }

        protected override ObjectDelM_ createDelegateM__() {
            return new ProfileActionDelM_();
        }

        protected override ObjectDelD_ createDelegateD__() {
            return new ProfileActionDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, ProfileActionPrx v__) {
            os__.writeProxy(v__);
        }

        public static ProfileActionPrx read__(IceInternal.BasicStream is__) {
            ObjectPrx proxy = is__.readProxy();
            if ((proxy != null)) {
                ProfileActionPrxHelper result = new ProfileActionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(OutputStream outS__, ProfileActionPrx v__) {
            outS__.writeProxy(v__);
        }
        public static ProfileActionPrx read(InputStream inS__) {
            ObjectPrx proxy = inS__.readProxy();
            if ((proxy != null)) {
                ProfileActionPrxHelper result = new ProfileActionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static readonly string[] ids__ = new string[] {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileAction", 
            "::Ice::Object"};
    } // ProfileActionPrxHelper

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class SendProfileActionRequestPrxHelper : ObjectPrxHelperBase, SendProfileActionRequestPrx, ObjectPrx {
        public static SendProfileActionRequestPrx checkedCast(ObjectPrx b) {
            if ((b == null)) {
                return null;
            }
            SendProfileActionRequestPrx r = (b as SendProfileActionRequestPrx);
            if (((r == null) && b.ice_isA(ice_staticId()))) {
                SendProfileActionRequestPrxHelper h = new SendProfileActionRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static SendProfileActionRequestPrx checkedCast(ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx) {
            if ((b == null)) {
                return null;
            }
            SendProfileActionRequestPrx r = (b as SendProfileActionRequestPrx);
            if (((r == null) && b.ice_isA(ice_staticId(), ctx))) {
                SendProfileActionRequestPrxHelper h = new SendProfileActionRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static SendProfileActionRequestPrx checkedCast(ObjectPrx b, string f) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            try {
                if (bb.ice_isA(ice_staticId())) {
                    SendProfileActionRequestPrxHelper h = new SendProfileActionRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException ex) {
            }
            return null;
        }

        public static SendProfileActionRequestPrx checkedCast(ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            try {
                if (bb.ice_isA(ice_staticId(), ctx)) {
                    SendProfileActionRequestPrxHelper h = new SendProfileActionRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException ex) {
            }
            return null;
        }

        public static SendProfileActionRequestPrx uncheckedCast(ObjectPrx b) {
            if ((b == null)) {
                return null;
            }
            SendProfileActionRequestPrx r = (b as SendProfileActionRequestPrx);
            if ((r == null)) {
                SendProfileActionRequestPrxHelper h = new SendProfileActionRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static SendProfileActionRequestPrx uncheckedCast(ObjectPrx b, string f) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            SendProfileActionRequestPrxHelper h = new SendProfileActionRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static string ice_staticId() {
            return ids__[0];
        }

        protected override ObjectDelM_ createDelegateM__() {
            return new SendProfileActionRequestDelM_();
        }

        protected override ObjectDelD_ createDelegateD__() {
            return new SendProfileActionRequestDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, SendProfileActionRequestPrx v__) {
            os__.writeProxy(v__);
        }

        public static SendProfileActionRequestPrx read__(IceInternal.BasicStream is__) {
            ObjectPrx proxy = is__.readProxy();
            if ((proxy != null)) {
                SendProfileActionRequestPrxHelper result = new SendProfileActionRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(OutputStream outS__, SendProfileActionRequestPrx v__) {
            outS__.writeProxy(v__);
        }
        public static SendProfileActionRequestPrx read(InputStream inS__) {
            ObjectPrx proxy = inS__.readProxy();
            if ((proxy != null)) {
                SendProfileActionRequestPrxHelper result = new SendProfileActionRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static readonly string[] ids__ = new string[] {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendProfileActionRequest", 
            "::Ice::Object"};
    }
}
