namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
    using IceInternal;
    using Ice;

    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class FavoriteItemsDictionaryHelper {
        public static void write(BasicStream os__, System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> v__) {
            if ((v__ == null)) {
                os__.writeSize(0);
            }
            else {
                os__.writeSize(v__.Count);
                foreach (System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<string>> e__ in v__) {
                    os__.writeInt(e__.Key);
                    os__.writeStringSeq((e__.Value == null) ? 0 : e__.Value.Count, e__.Value);
                }
            }
        }

        public static System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> read(BasicStream is__) {
            int sz__ = is__.readSize();
            System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> r__ = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>();
            for (int i__ = 0; (i__ < sz__); ++i__) {
                int k__;
                k__ = is__.readInt();
                System.Collections.Generic.List<string> val__;
                is__.readStringSeq(out val__);
                r__[k__] = val__;
            }
            return r__;
        }

        public static void write(OutputStream outS__, System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> v__) {
            if ((v__ == null)) {
                outS__.writeSize(0);
            }
            else {
                outS__.writeSize(v__.Count);
                foreach (System.Collections.Generic.KeyValuePair<int, System.Collections.Generic.List<string>> e__ in v__) {
                    outS__.writeInt(e__.Key);
                    outS__.writeStringSeq((e__.Value == null) ? null : e__.Value.ToArray());
                }
            }
        }
        public static System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> read(InputStream inS__) {
            int sz__ = inS__.readSize();
            System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> r__ = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>>();
            for (int i__ = 0; (i__ < sz__); ++i__) {
                int k__;
                k__ = inS__.readInt();
                System.Collections.Generic.List<string> val__ = new System.Collections.Generic.List<string>(inS__.readStringSeq());
                r__[k__] = val__;
            }
            return r__;
        }
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class FavoritePrxHelper : ObjectPrxHelperBase, FavoritePrx, ProfileItemPrx, ObjectPrx {
        public static FavoritePrx checkedCast(ObjectPrx b) {
            if ((b == null)) {
                return null;
            }
            FavoritePrx r = (b as FavoritePrx);
            if (((r == null) && b.ice_isA(ice_staticId()))) {
                FavoritePrxHelper h = new FavoritePrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static FavoritePrx checkedCast(ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx) {
            if ((b == null)) {
                return null;
            }
            FavoritePrx r = (b as FavoritePrx);
            if (((r == null) && b.ice_isA(ice_staticId(), ctx))) {
                FavoritePrxHelper h = new FavoritePrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static FavoritePrx checkedCast(ObjectPrx b, string f) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            try {
                if (bb.ice_isA(ice_staticId())) {
                    FavoritePrxHelper h = new FavoritePrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException ex) {
            }
            return null;
        }

        public static FavoritePrx checkedCast(ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            try {
                if (bb.ice_isA(ice_staticId(), ctx)) {
                    FavoritePrxHelper h = new FavoritePrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException ex) {
            }
            return null;
        }

        public static FavoritePrx uncheckedCast(ObjectPrx b) {
            if ((b == null)) {
                return null;
            }
            FavoritePrx r = (b as FavoritePrx);
            if ((r == null)) {
                FavoritePrxHelper h = new FavoritePrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static FavoritePrx uncheckedCast(ObjectPrx b, string f) {
            if ((b == null)) {
                return null;
            }
            ObjectPrx bb = b.ice_facet(f);
            FavoritePrxHelper h = new FavoritePrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static string ice_staticId() {
            return ids__[0];
        }

        protected override ObjectDelM_ createDelegateM__() {
            return new FavoriteDelM_();
        }

        protected override ObjectDelD_ createDelegateD__() {
            return new FavoriteDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, FavoritePrx v__) {
            os__.writeProxy(v__);
        }

        public static FavoritePrx read__(IceInternal.BasicStream is__) {
            ObjectPrx proxy = is__.readProxy();
            if ((proxy != null)) {
                FavoritePrxHelper result = new FavoritePrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(OutputStream outS__, FavoritePrx v__) {
            outS__.writeProxy(v__);
        }
        public static FavoritePrx read(InputStream inS__) {
            ObjectPrx proxy = inS__.readProxy();
            if ((proxy != null)) {
                FavoritePrxHelper result = new FavoritePrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static readonly string[] ids__ = new string[] {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Favorite", 
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem", 
            "::Ice::Object"};
    }
}
