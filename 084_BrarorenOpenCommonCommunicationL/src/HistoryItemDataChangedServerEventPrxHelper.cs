namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Typed proxy for HistoryItemDataChangedServerEvent that provides the casts from a plain
    /// Ice.ObjectPrx and the stream read and write of such proxies.
    /// </summary>
    [ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HistoryItemDataChangedServerEventPrxHelper : Ice.ObjectPrxHelperBase, HistoryItemDataChangedServerEventPrx
    {
        #region Checked and unchecked cast operations
        
        ///
        /// Downcasts the given proxy to this type, asking the remote server
        /// whether the object supports this type.
        /// @param b The proxy to cast.
        /// @return A proxy for this type, or null if the object does not support it.
        /// 
        public static HistoryItemDataChangedServerEventPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HistoryItemDataChangedServerEventPrx d = b as HistoryItemDataChangedServerEventPrx;
            // The local 'as' test runs first, so a proxy that already has this type is returned
            // without a round trip; ice_isA is a remote call and is made only when that test
            // fails.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                HistoryItemDataChangedServerEventPrxHelper h = new HistoryItemDataChangedServerEventPrxHelper();
                // The new helper takes over b's reference, so it addresses the same remote object
                // under this type.
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        ///
        /// Downcasts the given proxy to this type, asking the remote server
        /// whether the object supports this type.
        /// @param b The proxy to cast.
        /// @param ctx The Context map to send with the invocation.
        /// @return A proxy for this type, or null if the object does not support it.
        /// 
        public static HistoryItemDataChangedServerEventPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            HistoryItemDataChangedServerEventPrx d = b as HistoryItemDataChangedServerEventPrx;
            // The context map goes only with the ice_isA request and is not stored on the returned
            // proxy.
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                HistoryItemDataChangedServerEventPrxHelper h = new HistoryItemDataChangedServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        ///
        /// Downcasts the given proxy to this type, asking the remote server
        /// whether the facet supports this type.
        /// @param b The proxy to cast.
        /// @param f The facet name to create a new proxy for this type.
        /// @return A proxy for this type, or null if the facet does not exist or does not support it.
        /// 
        public static HistoryItemDataChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // A facet cast always builds a new proxy from the facet-qualified copy and never
            // returns b itself, since b may address a different facet.
            Ice.ObjectPrx bb = b.ice_facet(f);
            // A missing facet raises FacetNotExistException, which is swallowed so the caller gets
            // null, as for an unsupported type; any other exception from ice_isA still propagates.
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    HistoryItemDataChangedServerEventPrxHelper h = new HistoryItemDataChangedServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {}
            return null;
        }
        
        ///
        /// Downcasts the given proxy to this type, asking the remote server
        /// whether the facet supports this type.
        /// @param b The proxy to cast.
        /// @param f The facet name to create a new proxy for this type.
        /// @param ctx The Context map to send with the invocation.
        /// @return A proxy for this type, or null if the facet does not exist or does not support it.
        /// 
        public static HistoryItemDataChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    HistoryItemDataChangedServerEventPrxHelper h = new HistoryItemDataChangedServerEventPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {}
            return null;
        }
        
        ///
        /// Downcasts the given proxy to this type without contacting the remote
        /// server.
        /// @param b The proxy to cast.
        /// @return A proxy for this type.
        /// 
        public static HistoryItemDataChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HistoryItemDataChangedServerEventPrx d = b as HistoryItemDataChangedServerEventPrx;
            // Nothing here asks the server, so a proxy to an object of another type is still
            // wrapped and returned.
            if(d == null)
            {
                HistoryItemDataChangedServerEventPrxHelper h = new HistoryItemDataChangedServerEventPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        ///
        /// Downcasts the given proxy to this type without contacting the remote
        /// server.
        /// @param b The proxy to cast.
        /// @param f The facet name to create a new proxy for this type.
        /// @return A proxy for this type.
        /// 
        public static HistoryItemDataChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            // Built unconditionally, even when b already has this type, because the facet changes
            // the target.
            HistoryItemDataChangedServerEventPrxHelper h = new HistoryItemDataChangedServerEventPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
        
        #endregion
        
        #region Marshaling support
        
        ///
        /// Writes a proxy to a stream.
        /// @param os__ The stream to write to.
        /// @param v__ The proxy to write.
        /// 
        public static void write__(IceInternal.BasicStream os__, HistoryItemDataChangedServerEventPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        ///
        /// Reads a proxy from a stream.
        /// @param is__ The stream to read from.
        /// @return The proxy.
        /// 
        public static HistoryItemDataChangedServerEventPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            // A null proxy in the stream yields null; otherwise the untyped proxy read back is
            // wrapped so callers get the typed interface.
            if(proxy != null)
            {
                HistoryItemDataChangedServerEventPrxHelper result = new HistoryItemDataChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        ///
        /// Writes a proxy to a stream.
        /// @param outS__ The stream to write to.
        /// @param v__ The proxy to write.
        /// 
        public static void write(Ice.OutputStream outS__, HistoryItemDataChangedServerEventPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        ///
        /// Reads a proxy from a stream.
        /// @param inS__ The stream to read from.
        /// @return The proxy.
        /// 
        public static HistoryItemDataChangedServerEventPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                HistoryItemDataChangedServerEventPrxHelper result = new HistoryItemDataChangedServerEventPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        #endregion

        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Supplies the delegate used when calls go over the wire.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new HistoryItemDataChangedServerEventDelM_();
        }

        /// <summary>
        /// Supplies the delegate used for calls to a servant in the same communicator.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new HistoryItemDataChangedServerEventDelD_();
        }
        
        #region Constructors
        
        public HistoryItemDataChangedServerEventPrxHelper()
        {
        }
        
        #endregion
        
        /// <summary>
        /// The order is relied on: ice_staticId returns element 0, so the most derived type id must
        /// stay first, followed by its base ServerEvent and then ::Ice::Object.
        /// </summary>
        public static readonly string[] ids__ = { 
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemDataChangedServerEvent", "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent", "::Ice::Object" };
    }
}
