/*
 * Turns untyped Ice proxies into ServerClosingServerEventPrx references and writes or reads them
 * on Ice streams. The cast methods either hand back a proxy that already implements the interface,
 * or create a ServerClosingServerEventPrxHelper and fill it from the source with copyFrom__.
 * checkedCast overloads confirm the type by sending ice_isA with the id that ice_staticId takes
 * from ids__. uncheckedCast overloads and the stream readers take the type on faith. Optional
 * facet and context arguments only change which object is asked and what context accompanies the
 * question.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerClosingServerEventPrxHelper : Ice.ObjectPrxHelperBase, ServerClosingServerEventPrx
    {
        #region Synchronous operations
        #endregion

        #region Asynchronous operations
        #endregion

        #region Checked and unchecked cast operations
        /// <summary>
        /// Short-circuits when b already implements the interface; otherwise one ice_isA round trip
        /// decides between a new helper and null.
        /// </summary>
        public static ServerClosingServerEventPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ServerClosingServerEventPrx r = b as ServerClosingServerEventPrx;
            if(r == null && b.ice_isA(ice_staticId()))
            {
                ServerClosingServerEventPrxHelper h = new ServerClosingServerEventPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Identical logic, but the ice_isA request carries ctx.
        /// </summary>
        public static ServerClosingServerEventPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ServerClosingServerEventPrx r = b as ServerClosingServerEventPrx;
            if(r == null && b.ice_isA(ice_staticId(), ctx))
            {
                ServerClosingServerEventPrxHelper h = new ServerClosingServerEventPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// The facet proxy bb is always queried, since the as check on b says nothing about facet
        /// f. A facet absent on the server is swallowed and reported as null; other failures
        /// propagate.
        /// </summary>
        public static ServerClosingServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    ServerClosingServerEventPrxHelper h = new ServerClosingServerEventPrxHelper();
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
        /// Facet-and-context variant: ctx accompanies ice_isA, and a missing facet or a negative
        /// answer yields null.
        /// </summary>
        public static ServerClosingServerEventPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    ServerClosingServerEventPrxHelper h = new ServerClosingServerEventPrxHelper();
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
        /// No remote query: a non-null proxy of any type comes back as a
        /// ServerClosingServerEventPrx.
        /// </summary>
        public static ServerClosingServerEventPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ServerClosingServerEventPrx r = b as ServerClosingServerEventPrx;
            if(r == null)
            {
                ServerClosingServerEventPrxHelper h = new ServerClosingServerEventPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Unconditionally wraps the facet proxy in a new helper, without confirming that facet f
        /// exists or supports this type.
        /// </summary>
        public static ServerClosingServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            ServerClosingServerEventPrxHelper h = new ServerClosingServerEventPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        #endregion
        /// <summary>
        /// ids__[0] is this type's own id; ServerEvent and the root id follow it.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }
        #region Marshaling support

        /// <summary>
        /// Returns the delegate for marshaled calls; createDelegateD__ returns the one for direct,
        /// collocated calls.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ServerClosingServerEventDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ServerClosingServerEventDelD_();
        }

        /// <summary>
        /// Writes the proxy without type information, so readers must wrap it again as read__ does.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, ServerClosingServerEventPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Null on the stream stays null; a non-null proxy becomes a new helper without asking the
        /// object for its type.
        /// </summary>
        public static ServerClosingServerEventPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ServerClosingServerEventPrxHelper result = new ServerClosingServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Same wire form as write__, through the public Ice.OutputStream type.
        /// </summary>
        public static void write(Ice.OutputStream outS__, ServerClosingServerEventPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Same as read__, reading from Ice.InputStream.
        /// </summary>
        public static ServerClosingServerEventPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ServerClosingServerEventPrxHelper result = new ServerClosingServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion
        /// <summary>
        /// Ids this type answers to, including its ServerEvent base. Moving an entry to index 0
        /// would change what ice_staticId returns.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerClosingServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };
    }
}
