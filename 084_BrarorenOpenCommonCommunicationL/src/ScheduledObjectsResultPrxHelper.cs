namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Typed proxy helper for ScheduledObjectsResult. Every method is static except the two
    /// delegate factories, and the input proxy is never modified.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ScheduledObjectsResultPrxHelper : Ice.ObjectPrxHelperBase, ScheduledObjectsResultPrx
    {
        #region Checked and unchecked cast operations

        ///
        /// Contacts the remote server to verify that the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// @param b The untyped proxy.
        /// @return A proxy for this type, or null if the object does not support this type.
        ///

        public static ScheduledObjectsResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // If b already implements this interface, it is returned as is and no remote call is
            // made. Only an untyped proxy causes the ice_isA round trip.
            ScheduledObjectsResultPrx d = b as ScheduledObjectsResultPrx;
            // When ice_isA returns false, d stays null, so null means the object is not of this
            // type. Communication errors are thrown, not turned into null.
            if((d == null) && b.ice_isA(ice_staticId()))
            {
                ScheduledObjectsResultPrxHelper h = new ScheduledObjectsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        ///
        /// Contacts the remote server to verify that the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// @param b The untyped proxy.
        /// @param ctx The Context map to send with the invocation.
        /// @return A proxy for this type, or null if the object does not support this type.
        ///

        public static ScheduledObjectsResultPrx checkedCast(Ice.ObjectPrx b, global::System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ScheduledObjectsResultPrx d = b as ScheduledObjectsResultPrx;
            if((d == null) && b.ice_isA(ice_staticId(), ctx))
            {
                ScheduledObjectsResultPrxHelper h = new ScheduledObjectsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        ///
        /// Contacts the remote server to verify that a facet of the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// @param b The untyped proxy.
        /// @param f The name of the facet.
        /// @return A proxy for this type, or null if the object does not support this type.
        ///

        public static ScheduledObjectsResultPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy points at a different object than b, so the remote check runs even
            // when b is already typed.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ScheduledObjectsResultPrxHelper h = new ScheduledObjectsResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A missing facet gives null, the same as a type mismatch. Only FacetNotExistException
            // is swallowed.
            return null;
        }

        ///
        /// Contacts the remote server to verify that a facet of the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// @param b The untyped proxy.
        /// @param f The name of the facet.
        /// @param ctx The Context map to send with the invocation.
        /// @return A proxy for this type, or null if the object does not support this type.
        ///

        public static ScheduledObjectsResultPrx checkedCast(Ice.ObjectPrx b, string f, global::System.Collections.Generic.Dictionary<string, string> ctx)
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
                    ScheduledObjectsResultPrxHelper h = new ScheduledObjectsResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        ///
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// @param b The untyped proxy.
        /// @return A proxy for this type.
        ///

        public static ScheduledObjectsResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ScheduledObjectsResultPrx d = b as ScheduledObjectsResultPrx;
            // No remote check is done. A proxy to an object of another type is still wrapped, and
            // nothing here detects the mismatch.
            if(d == null)
            {
                ScheduledObjectsResultPrxHelper h = new ScheduledObjectsResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        ///
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// @param b The untyped proxy.
        /// @param f The name of the facet.
        /// @return A proxy for this type.
        ///

        public static ScheduledObjectsResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            // A new helper is always built, even when b is already typed, because the facet proxy
            // is not b.
            ScheduledObjectsResultPrxHelper h = new ScheduledObjectsResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        /// <summary>
        /// Delegate used when invocations are marshaled onto the wire.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ScheduledObjectsResultDelM_();
        }

        /// <summary>
        /// Delegate used for collocated calls, which dispatch directly without marshaling.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ScheduledObjectsResultDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, ScheduledObjectsResultPrx v__)
        {
            // A null v__ is written as a null proxy, and read__ turns it back into null.
            os__.writeProxy(v__);
        }

        public static ScheduledObjectsResultPrx read__(IceInternal.BasicStream is__)
        {
            // The proxy read here is not checked against this type. Any non-null proxy is wrapped,
            // as uncheckedCast does.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ScheduledObjectsResultPrxHelper result = new ScheduledObjectsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        /// <summary>
        /// Public stream API counterpart of write__/read__. A null proxy is handled the same way.
        /// </summary>
        public static void write(Ice.OutputStream outS__, ScheduledObjectsResultPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static ScheduledObjectsResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ScheduledObjectsResultPrxHelper result = new ScheduledObjectsResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Static initializers

        /// <summary>
        /// ids__[0] must stay this type's Slice id. ice_staticId returns it and checkedCast sends
        /// it to the server, so renaming it breaks type checks against peers that use the old id.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ScheduledObjectsResult",
            "::Ice::Object"
        };

        #endregion

        public static string ice_staticId() { return ids__[0]; }

    }
}
