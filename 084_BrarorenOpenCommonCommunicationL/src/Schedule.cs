namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Typed proxy helper for SetScheduledInstancesStateRequest. All casts and stream helpers are
    /// static, and the proxy passed in is never modified.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SetScheduledInstancesStateRequestPrxHelper : Ice.ObjectPrxHelperBase, SetScheduledInstancesStateRequestPrx
    {
        #region Checked and unchecked cast operations

        ///
        /// Contacts the remote server to verify that the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// @param b The untyped proxy.
        /// @return A proxy for this type, or null if the object does not support this type.
        ///

        public static SetScheduledInstancesStateRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // A proxy that already implements this interface is returned unchanged, with no
            // network traffic.
            SetScheduledInstancesStateRequestPrx d = b as SetScheduledInstancesStateRequestPrx;
            // The remote ice_isA call runs only when the local cast fails. If it returns false,
            // the result is null. A communication failure is thrown to the caller.
            if((d == null) && b.ice_isA(ice_staticId()))
            {
                SetScheduledInstancesStateRequestPrxHelper h = new SetScheduledInstancesStateRequestPrxHelper();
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

        public static SetScheduledInstancesStateRequestPrx checkedCast(Ice.ObjectPrx b, global::System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            SetScheduledInstancesStateRequestPrx d = b as SetScheduledInstancesStateRequestPrx;
            // Same as the overload above, but ctx is sent with the ice_isA request. It is not used
            // when the local cast succeeds, because then no request is sent.
            if((d == null) && b.ice_isA(ice_staticId(), ctx))
            {
                SetScheduledInstancesStateRequestPrxHelper h = new SetScheduledInstancesStateRequestPrxHelper();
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

        public static SetScheduledInstancesStateRequestPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy addresses another object, so the local interface check on b is
            // skipped and the remote check always runs.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    SetScheduledInstancesStateRequestPrxHelper h = new SetScheduledInstancesStateRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // Reached when the facet exists but has another type, or when the server reports no
            // such facet. Both cases give null.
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

        public static SetScheduledInstancesStateRequestPrx checkedCast(Ice.ObjectPrx b, string f, global::System.Collections.Generic.Dictionary<string, string> ctx)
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
                    SetScheduledInstancesStateRequestPrxHelper h = new SetScheduledInstancesStateRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A missing facet and a type mismatch both give null here. Other Ice exceptions
            // propagate.
            return null;
        }

        ///
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// @param b The untyped proxy.
        /// @return A proxy for this type.
        ///

        public static SetScheduledInstancesStateRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // No contact with the server. A non-null b always gives a non-null result, whatever
            // the remote type is.
            SetScheduledInstancesStateRequestPrx d = b as SetScheduledInstancesStateRequestPrx;
            if(d == null)
            {
                SetScheduledInstancesStateRequestPrxHelper h = new SetScheduledInstancesStateRequestPrxHelper();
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

        public static SetScheduledInstancesStateRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // A fresh helper is always built for the facet proxy, even if b is already typed.
            Ice.ObjectPrx bb = b.ice_facet(f);
            SetScheduledInstancesStateRequestPrxHelper h = new SetScheduledInstancesStateRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        /// <summary>
        /// Returns ids__[0], so this value is fixed by the order of ids__.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Delegate used for marshaled remote invocations.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SetScheduledInstancesStateRequestDelM_();
        }

        /// <summary>
        /// Delegate used for collocated invocations, which skip marshaling.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SetScheduledInstancesStateRequestDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, SetScheduledInstancesStateRequestPrx v__)
        {
            // A null proxy can be written and comes back from read__ as null.
            os__.writeProxy(v__);
        }

        public static SetScheduledInstancesStateRequestPrx read__(IceInternal.BasicStream is__)
        {
            // No type check on unmarshaling. A non-null proxy is wrapped as this type without
            // asking the server.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                SetScheduledInstancesStateRequestPrxHelper result = new SetScheduledInstancesStateRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        /// <summary>
        /// Same encoding as write__, through the public Ice.OutputStream API.
        /// </summary>
        public static void write(Ice.OutputStream outS__, SetScheduledInstancesStateRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static SetScheduledInstancesStateRequestPrx read(Ice.InputStream inS__)
        {
            // Same null handling and lack of a type check as read__.
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                SetScheduledInstancesStateRequestPrxHelper result = new SetScheduledInstancesStateRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Static initializers

        /// <summary>
        /// Index 0 is this type's Slice id and must come first, because ice_staticId reads it by
        /// position. Changing the string breaks checkedCast against servers that still use it.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetScheduledInstancesStateRequest",
            "::Ice::Object"
        };

        #endregion
    }

    /// <summary>
    /// Typed proxy helper for SetScheduledInstanceStateRequest. It is separate from the plural
    /// request helper above and has its own type id.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SetScheduledInstanceStateRequestPrxHelper : Ice.ObjectPrxHelperBase, SetScheduledInstanceStateRequestPrx
    {
        #region Checked and unchecked cast operations

        ///
        /// Contacts the remote server to verify that the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// @param b The untyped proxy.
        /// @return A proxy for this type, or null if the object does not support this type.
        ///

        public static SetScheduledInstanceStateRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // An already typed proxy is returned as is, with no remote call.
            SetScheduledInstanceStateRequestPrx d = b as SetScheduledInstanceStateRequestPrx;
            // The ice_isA round trip happens only for a proxy that does not already implement the
            // interface. If it returns false, the result is null. Network errors are thrown.
            if((d == null) && b.ice_isA(ice_staticId()))
            {
                SetScheduledInstanceStateRequestPrxHelper h = new SetScheduledInstanceStateRequestPrxHelper();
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

        public static SetScheduledInstanceStateRequestPrx checkedCast(Ice.ObjectPrx b, global::System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            SetScheduledInstanceStateRequestPrx d = b as SetScheduledInstanceStateRequestPrx;
            // ctx goes only with the ice_isA request. It is ignored when the local cast succeeds.
            if((d == null) && b.ice_isA(ice_staticId(), ctx))
            {
                SetScheduledInstanceStateRequestPrxHelper h = new SetScheduledInstanceStateRequestPrxHelper();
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

        public static SetScheduledInstanceStateRequestPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The check is always remote because the facet proxy targets another object than b.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    SetScheduledInstanceStateRequestPrxHelper h = new SetScheduledInstanceStateRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A missing facet ends here as null, the same as a facet of another type.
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

        public static SetScheduledInstanceStateRequestPrx checkedCast(Ice.ObjectPrx b, string f, global::System.Collections.Generic.Dictionary<string, string> ctx)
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
                    SetScheduledInstanceStateRequestPrxHelper h = new SetScheduledInstanceStateRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // Only FacetNotExistException is turned into null. Other exceptions reach the caller.
            return null;
        }

        ///
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// @param b The untyped proxy.
        /// @return A proxy for this type.
        ///

        public static SetScheduledInstanceStateRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // No remote check is done. A wrong remote type is not detected here.
            SetScheduledInstanceStateRequestPrx d = b as SetScheduledInstanceStateRequestPrx;
            if(d == null)
            {
                SetScheduledInstanceStateRequestPrxHelper h = new SetScheduledInstanceStateRequestPrxHelper();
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

        public static SetScheduledInstanceStateRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // A new helper is always created for the facet proxy.
            Ice.ObjectPrx bb = b.ice_facet(f);
            SetScheduledInstanceStateRequestPrxHelper h = new SetScheduledInstanceStateRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        /// <summary>
        /// ids__ must keep this type's id at index 0.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Delegate for marshaled remote calls.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SetScheduledInstanceStateRequestDelM_();
        }

        /// <summary>
        /// Delegate for collocated calls dispatched without marshaling.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SetScheduledInstanceStateRequestDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, SetScheduledInstanceStateRequestPrx v__)
        {
            // A null v__ is written as a null proxy.
            os__.writeProxy(v__);
        }

        public static SetScheduledInstanceStateRequestPrx read__(IceInternal.BasicStream is__)
        {
            // Any non-null proxy read from the stream is wrapped as this type without a check.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                SetScheduledInstanceStateRequestPrxHelper result = new SetScheduledInstanceStateRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        /// <summary>
        /// Public stream API counterpart of write__, with the same encoding.
        /// </summary>
        public static void write(Ice.OutputStream outS__, SetScheduledInstanceStateRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static SetScheduledInstanceStateRequestPrx read(Ice.InputStream inS__)
        {
            // Mirrors read__: null stays null, and other proxies are wrapped unchecked.
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                SetScheduledInstanceStateRequestPrxHelper result = new SetScheduledInstanceStateRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Static initializers

        /// <summary>
        /// The string at index 0 is what checkedCast sends to the server. Keep it first and
        /// unchanged so that peers agree on the type.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetScheduledInstanceStateRequest",
            "::Ice::Object"
        };

        #endregion
    }

}
