/*
 * Converts untyped Ice proxies into CreateSessionProxyResultPrx references and carries such
 * proxies through Ice streams. Each path that yields a typed proxy either returns the source
 * unchanged, when it already implements the interface, or builds a new
 * CreateSessionProxyResultPrxHelper from it with copyFrom__. Checked casts ask the remote object
 * with ice_isA whether it supports the id from ice_staticId. Unchecked casts and the read methods
 * skip that question. The static ids__ array is the single source of that id for every path.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CreateSessionProxyResultPrxHelper : Ice.ObjectPrxHelperBase, CreateSessionProxyResultPrx
    {
        #region Synchronous operations

        #endregion

        #region Asynchronous operations
        #endregion

        #region Checked and unchecked cast operations
        /// <summary>
        /// When b already implements the interface it is returned as is and no ice_isA request is
        /// sent. Otherwise the object is asked, and a negative answer leaves r null. Null input
        /// gives null.
        /// </summary>
        public static CreateSessionProxyResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            CreateSessionProxyResultPrx r = b as CreateSessionProxyResultPrx;
            if((r == null) && b.ice_isA(ice_staticId()))
            {
                CreateSessionProxyResultPrxHelper h = new CreateSessionProxyResultPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Works like the overload above, except that ctx travels with the ice_isA request as its
        /// request context.
        /// </summary>
        public static CreateSessionProxyResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            CreateSessionProxyResultPrx r = b as CreateSessionProxyResultPrx;
            if(r == null && b.ice_isA(ice_staticId(), ctx))
            {
                CreateSessionProxyResultPrxHelper h = new CreateSessionProxyResultPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Moves to facet f first and always checks bb remotely, with no as-cast shortcut, because
        /// bb targets another facet than b. A FacetNotExistException becomes a null result; any
        /// other exception from ice_isA reaches the caller.
        /// </summary>
        public static CreateSessionProxyResultPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    CreateSessionProxyResultPrxHelper h = new CreateSessionProxyResultPrxHelper();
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
        /// Facet variant that sends ctx with ice_isA. A missing facet and a negative answer both
        /// end in null.
        /// </summary>
        public static CreateSessionProxyResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    CreateSessionProxyResultPrxHelper h = new CreateSessionProxyResultPrxHelper();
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
        /// Sends nothing to the object: any non-null proxy is accepted as this type without a
        /// check.
        /// </summary>
        public static CreateSessionProxyResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            CreateSessionProxyResultPrx r = b as CreateSessionProxyResultPrx;
            if(r == null)
            {
                CreateSessionProxyResultPrxHelper h = new CreateSessionProxyResultPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Always builds a new helper on facet f, even when b already implements the interface, and
        /// never checks that the facet exists.
        /// </summary>
        public static CreateSessionProxyResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            CreateSessionProxyResultPrxHelper h = new CreateSessionProxyResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        #endregion
        /// <summary>
        /// Index 0 of ids__ holds this type's own id; the other entry is the root id.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }
        #region Marshaling support

        /// <summary>
        /// Supplies the delegate used for marshaled invocations; the method below supplies the one
        /// for direct, collocated calls.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new CreateSessionProxyResultDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new CreateSessionProxyResultDelD_();
        }

        /// <summary>
        /// Writes v__ as a plain proxy, so read__ on the other side receives an untyped proxy to
        /// wrap again.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, CreateSessionProxyResultPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// A null proxy on the stream gives null. Otherwise the proxy is wrapped as this type with
        /// no ice_isA check.
        /// </summary>
        public static CreateSessionProxyResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                CreateSessionProxyResultPrxHelper result = new CreateSessionProxyResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Same encoding as write__, but through the public Ice.OutputStream API.
        /// </summary>
        public static void write(Ice.OutputStream outS__, CreateSessionProxyResultPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Counterpart of read__ for Ice.InputStream, with the same null handling and no type
        /// check.
        /// </summary>
        public static CreateSessionProxyResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                CreateSessionProxyResultPrxHelper result = new CreateSessionProxyResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion
        /// <summary>
        /// Type ids this proxy answers to. This type's id must stay at index 0, because
        /// ice_staticId reads it from there.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CreateSessionProxyResult",
            "::Ice::Object"
        };
    }
}
