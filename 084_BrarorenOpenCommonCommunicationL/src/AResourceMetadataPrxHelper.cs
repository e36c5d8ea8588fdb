/*
 * Turns untyped Ice proxies into AResourceMetadataPrx proxies and moves such proxies through
 * streams. The checkedCast overloads first ask the target, by the remote ice_isA call with the id
 * from ice_staticId, whether it has this type, while the uncheckedCast overloads wrap without any
 * call. Wrapping creates a fresh AResourceMetadataPrxHelper and copies the source proxy into it
 * with copyFrom__, and the read methods use the same step after decoding a proxy.
 * createDelegateM__ and createDelegateD__ give the base class the delegates it uses to run
 * operations, either marshaled or dispatched directly.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class AResourceMetadataPrxHelper : Ice.ObjectPrxHelperBase, AResourceMetadataPrx
    {
        public new static AResourceMetadataPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // A proxy that already implements the interface is returned as it is, with no remote
            // call.
            AResourceMetadataPrx d = b as AResourceMetadataPrx;
            // If ice_isA answers false, d stays null and null is returned.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                AResourceMetadataPrxHelper h = new AResourceMetadataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static AResourceMetadataPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            AResourceMetadataPrx d = b as AResourceMetadataPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                AResourceMetadataPrxHelper h = new AResourceMetadataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static AResourceMetadataPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // ice_facet gives a new proxy to the named facet of the same object, and b itself is
            // not changed.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    AResourceMetadataPrxHelper h = new AResourceMetadataPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A missing facet raises FacetNotExistException, which is caught above, so it yields
            // null just like a facet of another type.
            return null;
        }

        public new static AResourceMetadataPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    AResourceMetadataPrxHelper h = new AResourceMetadataPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public new static AResourceMetadataPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            AResourceMetadataPrx d = b as AResourceMetadataPrx;
            // No type check takes place, so a proxy to the wrong kind of object shows up only when
            // an operation is invoked on it.
            if(d == null)
            {
                AResourceMetadataPrxHelper h = new AResourceMetadataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static AResourceMetadataPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            // A new helper is built even if b already implements the interface, because the facet
            // proxy bb is a different proxy.
            AResourceMetadataPrxHelper h = new AResourceMetadataPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new AResourceMetadataDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new AResourceMetadataDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, AResourceMetadataPrx v__)
        {
            // A null proxy is written as well, and read__ turns it back into null.
            os__.writeProxy(v__);
        }
        
        public static AResourceMetadataPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            // A null proxy stays null instead of becoming a helper with no target.
            if(proxy != null)
            {
                AResourceMetadataPrxHelper result = new AResourceMetadataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, AResourceMetadataPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static AResourceMetadataPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                AResourceMetadataPrxHelper result = new AResourceMetadataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Index 0 holds this interface's own type id, which ice_staticId returns, and
        /// "::Ice::Object" is the base id that every Ice object implements.
        /// </summary>
        public static readonly string[] ids__ = {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceMetadata",
            "::Ice::Object"
        };
    }
}
