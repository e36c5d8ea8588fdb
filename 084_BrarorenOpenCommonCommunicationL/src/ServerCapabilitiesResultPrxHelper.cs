/*
 * Casts untyped Ice proxies to ServerCapabilitiesResultPrx and writes or reads such proxies on
 * streams. The checkedCast overloads confirm the type with a remote ice_isA call on ids__[0] and
 * return null when it fails, and the uncheckedCast overloads skip that call. Both kinds of cast,
 * and both read methods, produce a new ServerCapabilitiesResultPrxHelper whose state is copied
 * from the source proxy by copyFrom__. createDelegateM__ and createDelegateD__ provide the
 * delegates the base class uses to send operations remotely or run them collocated.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerCapabilitiesResultPrxHelper : Ice.ObjectPrxHelperBase, ServerCapabilitiesResultPrx
    {
        public new static ServerCapabilitiesResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // An object that already implements ServerCapabilitiesResultPrx is returned with no
            // remote call.
            ServerCapabilitiesResultPrx d = b as ServerCapabilitiesResultPrx;
            // The ice_isA request is sent only if the local cast failed, and if it answers false,
            // null is returned.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                ServerCapabilitiesResultPrxHelper h = new ServerCapabilitiesResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static ServerCapabilitiesResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ServerCapabilitiesResultPrx d = b as ServerCapabilitiesResultPrx;
            // This is the same test, with ctx carried as the request context of ice_isA.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                ServerCapabilitiesResultPrxHelper h = new ServerCapabilitiesResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static ServerCapabilitiesResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // ice_facet builds a separate proxy for facet f, leaving b unchanged.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ServerCapabilitiesResultPrxHelper h = new ServerCapabilitiesResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // The result is null when the facet exists with another type or, through the caught
            // FacetNotExistException, when it is absent.
            return null;
        }

        public new static ServerCapabilitiesResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    ServerCapabilitiesResultPrxHelper h = new ServerCapabilitiesResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public new static ServerCapabilitiesResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ServerCapabilitiesResultPrx d = b as ServerCapabilitiesResultPrx;
            // Nothing is asked of the server, so a proxy to another type is accepted here and
            // fails only on a later invocation.
            if(d == null)
            {
                ServerCapabilitiesResultPrxHelper h = new ServerCapabilitiesResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public new static ServerCapabilitiesResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            // This always creates a new helper, even if b is already typed, because it must target
            // facet f.
            ServerCapabilitiesResultPrxHelper h = new ServerCapabilitiesResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static new string ice_staticId()
        {
            // ice_staticId returns ids__[0], this type's own id.
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            // This delegate marshals requests through the protocol.
            return new ServerCapabilitiesResultDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            // This delegate runs requests directly on a collocated servant.
            return new ServerCapabilitiesResultDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, ServerCapabilitiesResultPrx v__)
        {
            // Null proxies are encoded as well, and read__ decodes them back to null.
            os__.writeProxy(v__);
        }
        
        public static ServerCapabilitiesResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            // A null proxy yields null instead of an empty helper.
            if(proxy != null)
            {
                ServerCapabilitiesResultPrxHelper result = new ServerCapabilitiesResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, ServerCapabilitiesResultPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static ServerCapabilitiesResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ServerCapabilitiesResultPrxHelper result = new ServerCapabilitiesResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// The type's own id is followed by "::Ice::Object", the root id shared by every Ice
        /// object; ice_staticId reads index 0.
        /// </summary>
        public static readonly string[] ids__ = {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerCapabilitiesResult",
            "::Ice::Object"
        };
    }
}
