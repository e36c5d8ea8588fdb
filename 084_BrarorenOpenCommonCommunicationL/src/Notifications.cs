namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Typed proxy helper for ExtendedNotificationData. Every cast and stream method is static and
    /// leaves the input proxy unchanged.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ExtendedNotificationDataPrxHelper : Ice.ObjectPrxHelperBase, ExtendedNotificationDataPrx
    {
        #region Checked and unchecked cast operations

        ///
        /// Contacts the remote server to verify that the object implements this type.
        /// Raises a local exception if a communication error occurs.
        /// @param b The untyped proxy.
        /// @return A proxy for this type, or null if the object does not support this type.
        ///

        public static ExtendedNotificationDataPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // An already typed proxy is returned unchanged, without a remote call.
            ExtendedNotificationDataPrx d = b as ExtendedNotificationDataPrx;
            // ice_isA runs only when the local cast fails. If it returns false, the result is
            // null. Communication failures are thrown.
            if((d == null) && b.ice_isA(ice_staticId()))
            {
                ExtendedNotificationDataPrxHelper h = new ExtendedNotificationDataPrxHelper();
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

        public static ExtendedNotificationDataPrx checkedCast(Ice.ObjectPrx b, global::System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ExtendedNotificationDataPrx d = b as ExtendedNotificationDataPrx;
            if((d == null) && b.ice_isA(ice_staticId(), ctx))
            {
                ExtendedNotificationDataPrxHelper h = new ExtendedNotificationDataPrxHelper();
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

        public static ExtendedNotificationDataPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // The facet proxy is a different target, so the remote check always runs.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ExtendedNotificationDataPrxHelper h = new ExtendedNotificationDataPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // A missing facet gives null, the same as a type mismatch.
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

        public static ExtendedNotificationDataPrx checkedCast(Ice.ObjectPrx b, string f, global::System.Collections.Generic.Dictionary<string, string> ctx)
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
                    ExtendedNotificationDataPrxHelper h = new ExtendedNotificationDataPrxHelper();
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

        public static ExtendedNotificationDataPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // No remote contact. A non-null b always gives a non-null proxy, even if the object
            // has another type.
            ExtendedNotificationDataPrx d = b as ExtendedNotificationDataPrx;
            if(d == null)
            {
                ExtendedNotificationDataPrxHelper h = new ExtendedNotificationDataPrxHelper();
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

        public static ExtendedNotificationDataPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // A new helper is always built, because the facet proxy differs from b.
            Ice.ObjectPrx bb = b.ice_facet(f);
            ExtendedNotificationDataPrxHelper h = new ExtendedNotificationDataPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion
        #region Marshaling support

        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Delegate for marshaled calls over the wire.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ExtendedNotificationDataDelM_();
        }

        /// <summary>
        /// Delegate for collocated calls without marshaling.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ExtendedNotificationDataDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, ExtendedNotificationDataPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static ExtendedNotificationDataPrx read__(IceInternal.BasicStream is__)
        {
            // The proxy read is not type-checked. Any non-null value is wrapped as this type.
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ExtendedNotificationDataPrxHelper result = new ExtendedNotificationDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        public static void write(Ice.OutputStream outS__, ExtendedNotificationDataPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static ExtendedNotificationDataPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ExtendedNotificationDataPrxHelper result = new ExtendedNotificationDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        #endregion

        #region Static initializers

        /// <summary>
        /// ice_staticId returns index 0, so this type's id must stay first.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ExtendedNotificationData",
            "::Ice::Object"
        };

        #endregion
    }

    /// <summary>
    /// Reads and writes a sequence of ExtendedNotificationData class instances. Both stream APIs
    /// have the same behavior.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ExtendedNotificationDataListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<ExtendedNotificationData> v__)
        {
            // A null list is written as size 0. The reader then gets an empty list, so null and
            // empty cannot be told apart after a round trip.
            if(v__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                for(int ix1__ = 0; ix1__ < v__.Count; ++ix1__)
                {
                    // Elements are class instances and are written by reference, not inline. A
                    // null element is allowed.
                    os__.writeObject(v__[ix1__]);
                }
            }
        }

        public static List<ExtendedNotificationData> read(IceInternal.BasicStream is__)
        {
            List<ExtendedNotificationData> result;

            // The 4 is the minimum encoded bytes per element. The size is rejected if the
            // remaining stream cannot hold it. For example, a size of 1000 needs at least 4000
            // bytes left, which stops a corrupt count before any allocation.
            int sz5__ = is__.readAndCheckSeqSize(4);
            // Only the capacity is set here. Elements are stored by the patchers as the instances
            // are unmarshaled.
            result = new List<ExtendedNotificationData>(sz5__);
            for(int ix2__ = 0; ix2__ < sz5__; ++ix2__)
            {
                // The patcher puts the decoded instance at index ix2__. That can happen after this
                // method returns, so the list may not be filled until pending objects are read.
                // The type id lets the patcher reject an instance of another type.
                IceInternal.ListPatcher<ExtendedNotificationData> del3__ = new IceInternal.ListPatcher<ExtendedNotificationData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ExtendedNotificationData", result, ix2__);
                is__.readObject(del3__);
            }
            return result;
        }
        public static void write(Ice.OutputStream outS__, List<ExtendedNotificationData> v__)
        {
            if(v__ == null)
            {
                // Same rule as the other write: null goes out as an empty sequence.
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(v__.Count);
                for(int ix4__ = 0; ix4__ < v__.Count; ++ix4__)
                {
                    outS__.writeObject(v__[ix4__]);
                }
            }
        }

        public static List<ExtendedNotificationData> read(Ice.InputStream inS__)
        {
            List<ExtendedNotificationData> result;

            // Same check as above: at least 4 bytes per announced element must remain in the
            // stream.
            int sz7__ = inS__.readAndCheckSeqSize(4);
            result = new List<ExtendedNotificationData>(sz7__);
            for(int ix5__ = 0; ix5__ < sz7__; ++ix5__)
            {
                // As above, each slot is filled by its patcher when its instance is unmarshaled,
                // not when readObject returns.
                IceInternal.ListPatcher<ExtendedNotificationData> del6__ = new IceInternal.ListPatcher<ExtendedNotificationData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ExtendedNotificationData", result, ix5__);
                inS__.readObject(del6__);
            }
            return result;
        }

    }
}
