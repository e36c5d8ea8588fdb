/*
 * Typed proxy helpers for four remote interfaces, plus a sequence helper for StepAction instances.
 * Each proxy helper turns a generic Ice proxy into its interface in one of two ways: checkedCast
 * asks the remote object about its type first, and uncheckedCast does not. Each helper also reads
 * and writes proxies of its interface on a stream by wrapping the untyped proxy in a new helper.
 * The helpers supply the delegates Ice uses to carry out calls, one for marshaled invocations and
 * one for collocated ones. Each ids__ table is sorted, and ice_staticId picks the entry that names
 * the helper's own interface.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Typed proxy for TimeProgramItem; its id also appears in the ids__ tables of
    /// WeekHistoryPrxHelper, StepActionPrxHelper and StepPrxHelper.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class TimeProgramItemPrxHelper : Ice.ObjectPrxHelperBase, TimeProgramItemPrx
    {
        /// <summary>
        /// Returns null for a null proxy or for one whose object does not confirm TimeProgramItem.
        /// A proxy already typed as TimeProgramItemPrx is returned as is, with no remote call.
        /// Otherwise ice_isA asks the remote object, and a yes wraps b's reference in a new helper.
        /// </summary>
        public static TimeProgramItemPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // The local cast comes first so the remote round trip is needed only for an untyped
            // proxy.
            TimeProgramItemPrx d = b as TimeProgramItemPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                TimeProgramItemPrxHelper h = new TimeProgramItemPrxHelper();
                // The new helper takes over b's target through copyFrom__, so calls through it
                // reach the same object as b.
                h.copyFrom__(b);
                d = h;
            }

            return d;
        }

        /// <summary>
        /// Same as the one-argument form, except that the ice_isA request carries ctx as its
        /// request context.
        /// </summary>
        public static TimeProgramItemPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            TimeProgramItemPrx d = b as TimeProgramItemPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                TimeProgramItemPrxHelper h = new TimeProgramItemPrxHelper();
                h.copyFrom__(b);
                d = h;
            }

            return d;
        }

        /// <summary>
        /// Targets facet f of b's object. No local shortcut is tried, because ice_facet yields a
        /// different proxy. The remote check always runs, and both a missing facet
        /// (FacetNotExistException) and a facet that does not implement the interface produce null.
        /// </summary>
        public static TimeProgramItemPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    TimeProgramItemPrxHelper h = new TimeProgramItemPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static TimeProgramItemPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    TimeProgramItemPrxHelper h = new TimeProgramItemPrxHelper();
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
        /// Makes no remote call: any non-null proxy becomes a TimeProgramItemPrx, so a wrong type
        /// only shows up when an operation is invoked.
        /// </summary>
        public static TimeProgramItemPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            TimeProgramItemPrx d = b as TimeProgramItemPrx;
            if(ReferenceEquals(d, null))
            {
                TimeProgramItemPrxHelper h = new TimeProgramItemPrxHelper();
                h.copyFrom__(b);
                d = h;
            }

            return d;
        }

        /// <summary>
        /// Unlike the one-argument form, this always builds a new helper around the facet proxy
        /// without checking whether it is already typed.
        /// </summary>
        public static TimeProgramItemPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            TimeProgramItemPrxHelper h = new TimeProgramItemPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static new string ice_staticId()
        {
            // Index 0, because "::...::TimeProgramItem" sorts before "::Ice::Object".
            return TimeProgramItemPrxHelper.ids__[0];
        }

        /// <summary>
        /// Delegate for invocations that are marshaled and sent to the target.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new TimeProgramItemDelM_();
        }

        /// <summary>
        /// Delegate for invocations dispatched directly to a collocated servant.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new TimeProgramItemDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, TimeProgramItemPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Wraps the proxy read from the stream without asking the remote object its type, as
        /// uncheckedCast does; a null proxy in the stream is returned as null.
        /// </summary>
        public static TimeProgramItemPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                TimeProgramItemPrxHelper result = new TimeProgramItemPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, TimeProgramItemPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Public-stream counterpart of read__, with the same wrapping and the same null handling.
        /// </summary>
        public static TimeProgramItemPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                TimeProgramItemPrxHelper result = new TimeProgramItemPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static readonly new string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Ice::Object"
        };
    }

    /// <summary>
    /// Typed proxy for WeekHistory, whose ids__ also lists TimeProgramItem.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class WeekHistoryPrxHelper : Ice.ObjectPrxHelperBase, WeekHistoryPrx
    {
        public static WeekHistoryPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            // The as cast avoids a round trip when b is already a WeekHistoryPrx; only a failed
            // cast leads to the remote ice_isA.
            WeekHistoryPrx d = b as WeekHistoryPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                WeekHistoryPrxHelper h = new WeekHistoryPrxHelper();
                h.copyFrom__(b);
                d = h;
            }

            return d;
        }

        /// <summary>
        /// The remote type check carries ctx; a null or non-matching proxy still yields null.
        /// </summary>
        public static WeekHistoryPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            WeekHistoryPrx d = b as WeekHistoryPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                WeekHistoryPrxHelper h = new WeekHistoryPrxHelper();
                h.copyFrom__(b);
                d = h;
            }

            return d;
        }

        /// <summary>
        /// Checks facet f remotely on every call; a FacetNotExistException is swallowed and
        /// reported as null, the same as a facet of another type.
        /// </summary>
        public static WeekHistoryPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    WeekHistoryPrxHelper h = new WeekHistoryPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static WeekHistoryPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    WeekHistoryPrxHelper h = new WeekHistoryPrxHelper();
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
        /// No remote check: the returned proxy is only as correct as the caller's claim about b's
        /// type.
        /// </summary>
        public static WeekHistoryPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            WeekHistoryPrx d = b as WeekHistoryPrx;
            if(ReferenceEquals(d, null))
            {
                WeekHistoryPrxHelper h = new WeekHistoryPrxHelper();
                h.copyFrom__(b);
                d = h;
            }

            return d;
        }

        /// <summary>
        /// Wraps facet f's proxy without checking either the facet's existence or its type.
        /// </summary>
        public static WeekHistoryPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            WeekHistoryPrxHelper h = new WeekHistoryPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static new string ice_staticId()
        {
            // Index 1, not 0: "::...::TimeProgramItem" sorts before "::...::WeekHistory", so this
            // helper's own id sits in the middle of the table. Reordering ids__ without updating
            // this index would make checkedCast ask about the wrong interface.
            return WeekHistoryPrxHelper.ids__[1];
        }

        /// <summary>
        /// Marshaling delegate used when the target is reached over a connection.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new WeekHistoryDelM_();
        }

        /// <summary>
        /// Direct delegate used when the target servant is collocated.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new WeekHistoryDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, WeekHistoryPrx v__)
        {
            // read__ and read turn a null proxy back into null on the receiving side.
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Any non-null proxy read here becomes a WeekHistoryPrx with no type check.
        /// </summary>
        public static WeekHistoryPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                WeekHistoryPrxHelper result = new WeekHistoryPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, WeekHistoryPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static WeekHistoryPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                WeekHistoryPrxHelper result = new WeekHistoryPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Sorted ordinally: TimeProgramItem, then WeekHistory, then "::Ice::Object"; ice_staticId
        /// depends on that order.
        /// </summary>
        public static readonly new string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::WeekHistory",
            "::Ice::Object"
        };
    }

    /// <summary>
    /// Typed proxy for StepAction. Like WeekHistory it lists TimeProgramItem among its ids, but
    /// "StepAction" sorts before "TimeProgramItem", so its own id is at index 0.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class StepActionPrxHelper : Ice.ObjectPrxHelperBase, StepActionPrx
    {
        /// <summary>
        /// Null in, null out. An already typed proxy passes without a network call, and any other
        /// proxy is wrapped only if its object confirms StepAction.
        /// </summary>
        public static StepActionPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            StepActionPrx d = b as StepActionPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                StepActionPrxHelper h = new StepActionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }

            return d;
        }

        /// <summary>
        /// Variant whose ice_isA request carries the ctx request context.
        /// </summary>
        public static StepActionPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            StepActionPrx d = b as StepActionPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                StepActionPrxHelper h = new StepActionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }

            return d;
        }

        /// <summary>
        /// Facet form: the remote check always runs on facet f, and a missing facet gives null
        /// rather than an exception.
        /// </summary>
        public static StepActionPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    StepActionPrxHelper h = new StepActionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static StepActionPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    StepActionPrxHelper h = new StepActionPrxHelper();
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
        /// Trusts the caller: a non-null proxy of any type becomes a StepActionPrx without a round
        /// trip.
        /// </summary>
        public static StepActionPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            StepActionPrx d = b as StepActionPrx;
            if(ReferenceEquals(d, null))
            {
                StepActionPrxHelper h = new StepActionPrxHelper();
                h.copyFrom__(b);
                d = h;
            }

            return d;
        }

        /// <summary>
        /// Facet form without a check; the facet is not contacted here.
        /// </summary>
        public static StepActionPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            StepActionPrxHelper h = new StepActionPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static new string ice_staticId()
        {
            // Index 0, because "StepAction" sorts ahead of both "TimeProgramItem" and
            // "::Ice::Object" in the ordinal order of ids__.
            return StepActionPrxHelper.ids__[0];
        }

        /// <summary>
        /// Delegate for invocations sent as marshaled requests.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new StepActionDelM_();
        }

        /// <summary>
        /// Delegate for direct, collocated invocations.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new StepActionDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, StepActionPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Reads a proxy and, if it is non-null, wraps it as a StepActionPrx with no remote type
        /// check.
        /// </summary>
        public static StepActionPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                StepActionPrxHelper result = new StepActionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, StepActionPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static StepActionPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                StepActionPrxHelper result = new StepActionPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static readonly new string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::StepAction",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Ice::Object"
        };
    }

    /// <summary>
    /// Marshals a List of StepAction as a count followed by one object reference per element. This
    /// is the same layout the value classes use for their list fields, but this helper writes no
    /// type id or slice markers of its own. The BasicStream and public-stream overload pairs
    /// produce the same layout.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class StepActionListHelper
    {
        public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<StepAction> v__)
        {
            // A null list is sent as size 0 and read back as an empty list, never null.
            if(v__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                for(int bj__ = 0; bj__ < v__.Count; ++bj__)
                {
                    StepAction ele__ = v__[bj__];
                    // Each element is written as an object reference, so read must go through
                    // patchers to get the instances back.
                    os__.writeObject(ele__);
                }
            }
        }

        public static System.Collections.Generic.List<StepAction> read(IceInternal.BasicStream is__)
        {
            System.Collections.Generic.List<StepAction> v__;
            // The count is checked against the remaining bytes at 4 bytes per element before the
            // list is allocated; for example 3 elements need at least 12 bytes left.
            int len__ = is__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<StepAction>(len__);
            for(int bj__ = 0; bj__ < len__; ++bj__)
            {
                // Each patcher captures v__ and its index bj__, so elements land in their written
                // order whenever the stream delivers each instance.
                global::IceInternal.ListPatcher<StepAction> pp__ = new global::IceInternal.ListPatcher<StepAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::StepAction", v__, bj__);
                is__.readObject(pp__);
            }
            // Slots are filled by the patchers, not by this loop, so the elements depend on the
            // stream having delivered the instances.
            return v__;
        }

        /// <summary>
        /// Same layout through the public Ice.OutputStream API; null still becomes size 0.
        /// </summary>
        public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<StepAction> v__)
        {
            if(v__ == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(v__.Count);
                for(int bj__ = 0; bj__ < v__.Count; ++bj__)
                {
                    StepAction ele__ = v__[bj__];
                    outS__.writeObject(ele__);
                }
            }
        }

        public static System.Collections.Generic.List<StepAction> read(Ice.InputStream inS__)
        {
            System.Collections.Generic.List<StepAction> v__;
            // Same 4-bytes-per-element size guard as the BasicStream overload.
            int len__ = inS__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<StepAction>(len__);
            for(int bj__ = 0; bj__ < len__; ++bj__)
            {
                global::IceInternal.ListPatcher<StepAction> pp__ = new global::IceInternal.ListPatcher<StepAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::StepAction", v__, bj__);
                inS__.readObject(pp__);
            }
            return v__;
        }
    }

    /// <summary>
    /// Typed proxy for Step. "Step" sorts before "TimeProgramItem" (comparing 'S' with 'T'), which
    /// gives it index 0 in ids__.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class StepPrxHelper : Ice.ObjectPrxHelperBase, StepPrx
    {
        /// <summary>
        /// Returns b itself when it is already a StepPrx. Otherwise it asks the remote object with
        /// ice_isA and wraps b only on a yes, leaving null on a no.
        /// </summary>
        public static StepPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            StepPrx d = b as StepPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
            {
                StepPrxHelper h = new StepPrxHelper();
                h.copyFrom__(b);
                d = h;
            }

            return d;
        }

        /// <summary>
        /// Same check, with ctx sent along as the request context of the ice_isA call.
        /// </summary>
        public static StepPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            StepPrx d = b as StepPrx;
            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
            {
                StepPrxHelper h = new StepPrxHelper();
                h.copyFrom__(b);
                d = h;
            }

            return d;
        }

        /// <summary>
        /// Checks facet f remotely; a missing facet and a facet of another type both end in null.
        /// </summary>
        public static StepPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    StepPrxHelper h = new StepPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static StepPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    StepPrxHelper h = new StepPrxHelper();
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
        /// No remote call: a non-null proxy is returned as is if it is already a StepPrx, and
        /// otherwise it is wrapped unchecked.
        /// </summary>
        public static StepPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            StepPrx d = b as StepPrx;
            if(ReferenceEquals(d, null))
            {
                StepPrxHelper h = new StepPrxHelper();
                h.copyFrom__(b);
                d = h;
            }

            return d;
        }

        /// <summary>
        /// Always returns a new helper on facet f's proxy, without checking that the facet exists.
        /// </summary>
        public static StepPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            StepPrxHelper h = new StepPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static new string ice_staticId()
        {
            // Index 0 holds the Step id; the table's sorted order must be kept for this index to
            // stay right.
            return StepPrxHelper.ids__[0];
        }

        /// <summary>
        /// Marshaling delegate for remote invocations.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new StepDelM_();
        }

        /// <summary>
        /// Direct delegate for collocated invocations.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new StepDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, StepPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Like uncheckedCast, this wraps a non-null proxy from the stream without asking its type
        /// and returns null for a null proxy.
        /// </summary>
        public static StepPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                StepPrxHelper result = new StepPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, StepPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static StepPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                StepPrxHelper result = new StepPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Sorted ordinally: Step, then TimeProgramItem, then "::Ice::Object".
        /// </summary>
        public static readonly new string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Step",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Ice::Object"
        };
    }
}
