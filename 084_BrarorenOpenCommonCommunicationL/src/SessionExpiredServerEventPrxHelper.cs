/*
 * Converts untyped Ice proxies into SessionExpiredServerEventPrx references and marshals them on
 * Ice streams. A typed result is either the source itself, when it already implements the
 * interface, or a new SessionExpiredServerEventPrxHelper populated from the source with
 * copyFrom__. The checked casts confirm the type by sending ice_isA with the id returned by
 * ice_staticId. The unchecked casts and the read methods do no check. That id is taken from ids__
 * at index 1, so the order of that array matters to every checked cast.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SessionExpiredServerEventPrxHelper : Ice.ObjectPrxHelperBase, SessionExpiredServerEventPrx
    {
        #region Synchronous operations
        #endregion

        #region Asynchronous operations
        #endregion

        #region Checked and unchecked cast operations
        /// <summary>
        /// Skips the remote check when b already implements the interface; otherwise ice_isA
        /// decides, and a false reply leaves r null.
        /// </summary>
        public static SessionExpiredServerEventPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            SessionExpiredServerEventPrx r = b as SessionExpiredServerEventPrx;
            if(r == null && b.ice_isA(ice_staticId()))
            {
                SessionExpiredServerEventPrxHelper h = new SessionExpiredServerEventPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Identical to the overload above, with ctx attached to the ice_isA request.
        /// </summary>
        public static SessionExpiredServerEventPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            SessionExpiredServerEventPrx r = b as SessionExpiredServerEventPrx;
            if(r == null && b.ice_isA(ice_staticId(), ctx))
            {
                SessionExpiredServerEventPrxHelper h = new SessionExpiredServerEventPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Retargets to facet f and always asks bb, since the interface test on b would not cover
        /// that facet. FacetNotExistException is absorbed into a null result; any other exception
        /// is not caught.
        /// </summary>
        public static SessionExpiredServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    SessionExpiredServerEventPrxHelper h = new SessionExpiredServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Facet form with ctx sent along with ice_isA; a missing facet and a negative reply both
        /// produce null.
        /// </summary>
        public static SessionExpiredServerEventPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    SessionExpiredServerEventPrxHelper h = new SessionExpiredServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Accepts any non-null proxy as this type without sending anything to the object.
        /// </summary>
        public static SessionExpiredServerEventPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            SessionExpiredServerEventPrx r = b as SessionExpiredServerEventPrx;
            if(r == null)
            {
                SessionExpiredServerEventPrxHelper h = new SessionExpiredServerEventPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Returns a new helper on facet f in every non-null case, with no check of facet existence
        /// or type.
        /// </summary>
        public static SessionExpiredServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            SessionExpiredServerEventPrxHelper h = new SessionExpiredServerEventPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        #endregion
        /// <summary>
        /// Uses index 1, not 0: ids__ lists ServerEvent first, so this type's own id sits second.
        /// Reordering ids__ would make checked casts ask for the wrong type.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[1];
        }
        #region Marshaling support

        /// <summary>
        /// Returns the delegate used for marshaled calls; the next method returns the one used for
        /// direct, collocated calls.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SessionExpiredServerEventDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SessionExpiredServerEventDelD_();
        }

        /// <summary>
        /// Writes v__ as an untyped proxy; the reading side restores the type with read__ or read.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, SessionExpiredServerEventPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Returns null for a null proxy on the stream; any other proxy is wrapped as this type
        /// without a remote check.
        /// </summary>
        public static SessionExpiredServerEventPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                SessionExpiredServerEventPrxHelper result = new SessionExpiredServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Same encoding as write__, through the public Ice.OutputStream API.
        /// </summary>
        public static void write(Ice.OutputStream outS__, SessionExpiredServerEventPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Mirrors read__ for Ice.InputStream, with the same null handling.
        /// </summary>
        public static SessionExpiredServerEventPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                SessionExpiredServerEventPrxHelper result = new SessionExpiredServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion
        /// <summary>
        /// Ids this type answers to. The entries are in alphabetical order, which places this
        /// type's own id at index 1, where ice_staticId reads it.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionExpiredServerEvent",
            "::Ice::Object"
        };
    }
}
