namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
    using System.Collections.Generic;
    using Ice;
    using System.Runtime.InteropServices;
    using System.CodeDom.Compiler;

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class SecurityStatusChangedServerEventPrxHelper : ObjectPrxHelperBase, SecurityStatusChangedServerEventPrx, ServerEventPrx, ObjectPrx {
        public static SecurityStatusChangedServerEventPrx checkedCast(ObjectPrx b) {
            if (b == null) {
                return null;
            }

            SecurityStatusChangedServerEventPrx f = b as SecurityStatusChangedServerEventPrx;
            if (f == null && b.ice_isA(ice_staticId())) {
                SecurityStatusChangedServerEventPrxHelper s = new SecurityStatusChangedServerEventPrxHelper();
                s.copyFrom__(b);
                f = s;
            }

            return f;
        }

        public static SecurityStatusChangedServerEventPrx checkedCast(ObjectPrx b, Dictionary<string, string> ctx) {
            if (b == null) {
                return null;
            }

            SecurityStatusChangedServerEventPrx f = b as SecurityStatusChangedServerEventPrx;
            if (f == null && b.ice_isA(ice_staticId(), ctx)) {
                SecurityStatusChangedServerEventPrxHelper s = new SecurityStatusChangedServerEventPrxHelper();
                s.copyFrom__(b);
                f = s;
            }

            return f;
        }

        public static SecurityStatusChangedServerEventPrx checkedCast(ObjectPrx b, string f) {
            if (b == null) {
                return null;
            }

            ObjectPrx s = b.ice_facet(f);
            try {
                if (s.ice_isA(ice_staticId())) {
                    SecurityStatusChangedServerEventPrxHelper v = new SecurityStatusChangedServerEventPrxHelper();
                    v.copyFrom__(s);
                    return v;
                }
            } catch (FacetNotExistException) {
            }

            return null;
        }

        public static SecurityStatusChangedServerEventPrx checkedCast(ObjectPrx b, string f, Dictionary<string, string> ctx) {
            if (b == null) {
                return null;
            }

            ObjectPrx s = b.ice_facet(f);
            try {
                if (s.ice_isA(ice_staticId(), ctx)) {
                    SecurityStatusChangedServerEventPrxHelper v = new SecurityStatusChangedServerEventPrxHelper();
                    v.copyFrom__(s);
                    return v;
                }
            } catch (FacetNotExistException) {
            }

            return null;
        }

        public static SecurityStatusChangedServerEventPrx uncheckedCast(ObjectPrx b) {
            if (b == null) {
                return null;
            }

            SecurityStatusChangedServerEventPrx f = b as SecurityStatusChangedServerEventPrx;
            if (f == null) {
                SecurityStatusChangedServerEventPrxHelper s = new SecurityStatusChangedServerEventPrxHelper();
                s.copyFrom__(b);
                f = s;
            }

            return f;
        }

        public static SecurityStatusChangedServerEventPrx uncheckedCast(ObjectPrx b, string f) {
            if (b == null) {
                return null;
            }

            ObjectPrx s = b.ice_facet(f);
            SecurityStatusChangedServerEventPrxHelper v = new SecurityStatusChangedServerEventPrxHelper();
            v.copyFrom__(s);
            return v;
        }

        public static string ice_staticId() {
            return ids__[0];
        }

        protected override ObjectDelM_ createDelegateM__() {
            return new SecurityStatusChangedServerEventDelM_();
        }

        protected override ObjectDelD_ createDelegateD__() {
            return new SecurityStatusChangedServerEventDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, SecurityStatusChangedServerEventPrx v__) {
            os__.writeProxy(v__);
        }

        public static SecurityStatusChangedServerEventPrx read__(IceInternal.BasicStream is__) {
            ObjectPrx proxy = is__.readProxy();
            if (proxy != null) {
                SecurityStatusChangedServerEventPrxHelper result = new SecurityStatusChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }

            return null;
        }

        public static void write(OutputStream outS__, SecurityStatusChangedServerEventPrx v__) {
            outS__.writeProxy(v__);
        }

        public static SecurityStatusChangedServerEventPrx read(InputStream inS__) {
            ObjectPrx proxy = inS__.readProxy();
            if (proxy != null) {
                SecurityStatusChangedServerEventPrxHelper result = new SecurityStatusChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }

            return null;
        }

        public static readonly string[] ids__ = new string[]{"::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusChangedServerEvent", "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent", "::Ice::Object"};
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class SecurityStatusResultPrxHelper : ObjectPrxHelperBase, SecurityStatusResultPrx, ObjectPrx {
        public static SecurityStatusResultPrx checkedCast(ObjectPrx b) {
            if (b == null) {
                return null;
            }

            SecurityStatusResultPrx f = b as SecurityStatusResultPrx;
            if (f == null && b.ice_isA(ice_staticId())) {
                SecurityStatusResultPrxHelper s = new SecurityStatusResultPrxHelper();
                s.copyFrom__(b);
                f = s;
            }

            return f;
        }

        public static SecurityStatusResultPrx checkedCast(ObjectPrx b, Dictionary<string, string> ctx) {
            if (b == null) {
                return null;
            }

            SecurityStatusResultPrx f = b as SecurityStatusResultPrx;
            if (f == null && b.ice_isA(ice_staticId(), ctx)) {
                SecurityStatusResultPrxHelper s = new SecurityStatusResultPrxHelper();
                s.copyFrom__(b);
                f = s;
            }

            return f;
        }

        public static SecurityStatusResultPrx checkedCast(ObjectPrx b, string f) {
            if (b == null) {
                return null;
            }

            ObjectPrx s = b.ice_facet(f);
            try {
                if (s.ice_isA(ice_staticId())) {
                    SecurityStatusResultPrxHelper v = new SecurityStatusResultPrxHelper();
                    v.copyFrom__(s);
                    return v;
                }
            } catch (FacetNotExistException) {
            }

            return null;
        }

        public static SecurityStatusResultPrx checkedCast(ObjectPrx b, string f, Dictionary<string, string> ctx) {
            if (b == null) {
                return null;
            }

            ObjectPrx s = b.ice_facet(f);
            try {
                if (s.ice_isA(ice_staticId(), ctx)) {
                    SecurityStatusResultPrxHelper v = new SecurityStatusResultPrxHelper();
                    v.copyFrom__(s);
                    return v;
                }
            } catch (FacetNotExistException) {
            }

            return null;
        }

        public static SecurityStatusResultPrx uncheckedCast(ObjectPrx b) {
            if (b == null) {
                return null;
            }

            SecurityStatusResultPrx f = b as SecurityStatusResultPrx;
            if (f == null) {
                SecurityStatusResultPrxHelper s = new SecurityStatusResultPrxHelper();
                s.copyFrom__(b);
                f = s;
            }

            return f;
        }

        public static SecurityStatusResultPrx uncheckedCast(ObjectPrx b, string f) {
            if (b == null) {
                return null;
            }

            ObjectPrx s = b.ice_facet(f);
            SecurityStatusResultPrxHelper v = new SecurityStatusResultPrxHelper();
            v.copyFrom__(s);
            return v;
        }

        public static string ice_staticId() {
            return ids__[0];
        }

        protected override ObjectDelM_ createDelegateM__() {
            return new SecurityStatusResultDelM_();
        }

        protected override ObjectDelD_ createDelegateD__() {
            return new SecurityStatusResultDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, SecurityStatusResultPrx v__) {
            os__.writeProxy(v__);
        }

        public static SecurityStatusResultPrx read__(IceInternal.BasicStream is__) {
            ObjectPrx proxy = is__.readProxy();
            if (proxy != null) {
                SecurityStatusResultPrxHelper result = new SecurityStatusResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }

            return null;
        }

        public static void write(OutputStream outS__, SecurityStatusResultPrx v__) {
            outS__.writeProxy(v__);
        }

        public static SecurityStatusResultPrx read(InputStream inS__) {
            ObjectPrx proxy = inS__.readProxy();
            if (proxy != null) {
                SecurityStatusResultPrxHelper result = new SecurityStatusResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }

            return null;
        }

        public static readonly string[] ids__ = new string[]{"::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusResult", "::Ice::Object"};
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class CheckCodeMethodResultPrxHelper : ObjectPrxHelperBase, CheckCodeMethodResultPrx, MethodResultPrx, ObjectPrx {
        public static CheckCodeMethodResultPrx checkedCast(ObjectPrx b) {
            if (b == null) {
                return null;
            }

            CheckCodeMethodResultPrx f = b as CheckCodeMethodResultPrx;
            if (f == null && b.ice_isA(ice_staticId())) {
                CheckCodeMethodResultPrxHelper s = new CheckCodeMethodResultPrxHelper();
                s.copyFrom__(b);
                f = s;
            }

            return f;
        }

        public static CheckCodeMethodResultPrx checkedCast(ObjectPrx b, Dictionary<string, string> ctx) {
            if (b == null) {
                return null;
            }

            CheckCodeMethodResultPrx f = b as CheckCodeMethodResultPrx;
            if (f == null && b.ice_isA(ice_staticId(), ctx)) {
                CheckCodeMethodResultPrxHelper s = new CheckCodeMethodResultPrxHelper();
                s.copyFrom__(b);
                f = s;
            }

            return f;
        }

        public static CheckCodeMethodResultPrx checkedCast(ObjectPrx b, string f) {
            if (b == null) {
                return null;
            }

            ObjectPrx s = b.ice_facet(f);
            try {
                if (s.ice_isA(ice_staticId())) {
                    CheckCodeMethodResultPrxHelper v = new CheckCodeMethodResultPrxHelper();
                    v.copyFrom__(s);
                    return v;
                }
            } catch (FacetNotExistException) {
            }

            return null;
        }

        public static CheckCodeMethodResultPrx checkedCast(ObjectPrx b, string f, Dictionary<string, string> ctx) {
            if (b == null) {
                return null;
            }

            ObjectPrx s = b.ice_facet(f);
            try {
                if (s.ice_isA(ice_staticId(), ctx)) {
                    CheckCodeMethodResultPrxHelper v = new CheckCodeMethodResultPrxHelper();
                    v.copyFrom__(s);
                    return v;
                }
            } catch (FacetNotExistException) {
            }

            return null;
        }

        public static CheckCodeMethodResultPrx uncheckedCast(ObjectPrx b) {
            if (b == null) {
                return null;
            }

            CheckCodeMethodResultPrx f = b as CheckCodeMethodResultPrx;
            if (f == null) {
                CheckCodeMethodResultPrxHelper s = new CheckCodeMethodResultPrxHelper();
                s.copyFrom__(b);
                f = s;
            }

            return f;
        }

        public static CheckCodeMethodResultPrx uncheckedCast(ObjectPrx b, string f) {
            if (b == null) {
                return null;
            }

            ObjectPrx s = b.ice_facet(f);
            CheckCodeMethodResultPrxHelper v = new CheckCodeMethodResultPrxHelper();
            v.copyFrom__(s);
            return v;
        }

        public static string ice_staticId() {
            return ids__[0];
        }

        protected override ObjectDelM_ createDelegateM__() {
            return new CheckCodeMethodResultDelM_();
        }

        protected override ObjectDelD_ createDelegateD__() {
            return new CheckCodeMethodResultDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, CheckCodeMethodResultPrx v__) {
            os__.writeProxy(v__);
        }

        public static CheckCodeMethodResultPrx read__(IceInternal.BasicStream is__) {
            ObjectPrx proxy = is__.readProxy();
            if (proxy != null) {
                CheckCodeMethodResultPrxHelper result = new CheckCodeMethodResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }

            return null;
        }

        public static void write(OutputStream outS__, CheckCodeMethodResultPrx v__) {
            outS__.writeProxy(v__);
        }

        public static CheckCodeMethodResultPrx read(InputStream inS__) {
            ObjectPrx proxy = inS__.readProxy();
            if (proxy != null) {
                CheckCodeMethodResultPrxHelper result = new CheckCodeMethodResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }

            return null;
        }

        public static readonly string[] ids__ = new string[]{"::Braroren::Open::Common::CommunicationLayer::ContractsV2::CheckCodeMethodResult", "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MethodResult", "::Ice::Object"};
    }

    [ComVisible(false)]
    [GeneratedCode("slice2cs", "3.4.2")]
    public sealed class ChangeCodeMethodResultPrxHelper : ObjectPrxHelperBase, ChangeCodeMethodResultPrx, MethodResultPrx, ObjectPrx {
        public static ChangeCodeMethodResultPrx checkedCast(ObjectPrx b) {
            if (b == null) {
                return null;
            }

            ChangeCodeMethodResultPrx f = b as ChangeCodeMethodResultPrx;
            if (f == null && b.ice_isA(ice_staticId())) {
                ChangeCodeMethodResultPrxHelper s = new ChangeCodeMethodResultPrxHelper();
                s.copyFrom__(b);
                f = s;
            }

            return f;
        }

        public static ChangeCodeMethodResultPrx checkedCast(ObjectPrx b, Dictionary<string, string> ctx) {
            if (b == null) {
                return null;
            }

            ChangeCodeMethodResultPrx f = b as ChangeCodeMethodResultPrx;
            if (f == null && b.ice_isA(ice_staticId(), ctx)) {
                ChangeCodeMethodResultPrxHelper s = new ChangeCodeMethodResultPrxHelper();
                s.copyFrom__(b);
                f = s;
            }

            return f;
        }

        public static ChangeCodeMethodResultPrx checkedCast(ObjectPrx b, string f) {
            if (b == null) {
                return null;
            }

            ObjectPrx s = b.ice_facet(f);
            try {
                if (s.ice_isA(ice_staticId())) {
                    ChangeCodeMethodResultPrxHelper v = new ChangeCodeMethodResultPrxHelper();
                    v.copyFrom__(s);
                    return v;
                }
            } catch (FacetNotExistException) {
            }

            return null;
        }

        public static ChangeCodeMethodResultPrx checkedCast(ObjectPrx b, string f, Dictionary<string, string> ctx) {
            if (b == null) {
                return null;
            }

            ObjectPrx s = b.ice_facet(f);
            try {
                if (s.ice_isA(ice_staticId(), ctx)) {
                    ChangeCodeMethodResultPrxHelper v = new ChangeCodeMethodResultPrxHelper();
                    v.copyFrom__(s);
                    return v;
                }
            } catch (FacetNotExistException) {
            }

            return null;
        }

        public static ChangeCodeMethodResultPrx uncheckedCast(ObjectPrx b) {
            if (b == null) {
                return null;
            }

            ChangeCodeMethodResultPrx f = b as ChangeCodeMethodResultPrx;
            if (f == null) {
                ChangeCodeMethodResultPrxHelper s = new ChangeCodeMethodResultPrxHelper();
                s.copyFrom__(b);
                f = s;
            }

            return f;
        }

        public static ChangeCodeMethodResultPrx uncheckedCast(ObjectPrx b, string f) {
            if (b == null) {
                return null;
            }

            ObjectPrx s = b.ice_facet(f);
            ChangeCodeMethodResultPrxHelper v = new ChangeCodeMethodResultPrxHelper();
            v.copyFrom__(s);
            return v;
        }

        public static string ice_staticId() {
            return ids__[0];
        }

        protected override ObjectDelM_ createDelegateM__() {
            return new ChangeCodeMethodResultDelM_();
        }

        protected override ObjectDelD_ createDelegateD__() {
            return new ChangeCodeMethodResultDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, ChangeCodeMethodResultPrx v__) {
            os__.writeProxy(v__);
        }

        public static ChangeCodeMethodResultPrx read__(IceInternal.BasicStream is__) {
            ObjectPrx proxy = is__.readProxy();
            if (proxy != null) {
                ChangeCodeMethodResultPrxHelper result = new ChangeCodeMethodResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }

            return null;
        }

        public static void write(OutputStream outS__, ChangeCodeMethodResultPrx v__) {
            outS__.writeProxy(v__);
        }

        public static ChangeCodeMethodResultPrx read(InputStream inS__) {
            ObjectPrx proxy = inS__.readProxy();
            if (proxy != null) {
                ChangeCodeMethodResultPrxHelper result = new ChangeCodeMethodResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }

            return null;
        }

        public static readonly string[] ids__ = new string[]{"::Braroren::Open::Common::CommunicationLayer::ContractsV2::ChangeCodeMethodResult", "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MethodResult", "::Ice::Object"};
    }
}
