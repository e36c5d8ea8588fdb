/*
 * Gives client code typed proxies and stream helpers for the DeviceAction,
 * SetAlarmGroupTargetDeviceAction, SetMetadatasDeviceAction, SendDeviceActionsRequest,
 * SendDeviceActionRequest and SecurityStatusData Ice types, and marshals lists of DeviceAction
 * objects. Each proxy helper turns an untyped Ice.ObjectPrx into its typed interface, either by
 * asking the target object through ice_isA (checkedCast) or by taking the caller's word for it
 * (uncheckedCast); when a new helper is needed, it takes over the source proxy's reference through
 * copyFrom__. The read and write methods move proxies and lists through the runtime's internal
 * BasicStream or through the public Ice stream API, and a proxy read back is wrapped in a fresh
 * helper the same way. Each helper's ice_staticId picks its type id from its own ids__ array by
 * position, so the arrays and those indexes must stay in step.
 */
namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {
                    using System;
                    using System.Collections.Generic;
                    using System.Runtime.InteropServices;
                    using Ice;

                    /// <summary>
                    /// Typed proxy helper for DeviceAction. It is the only class here that
                    /// implements DeviceActionPrx, so the static cast methods below are how callers
                    /// get that interface from a plain Ice.ObjectPrx. The class is sealed and
                    /// hidden from COM. Every helper is built with the empty constructor and then
                    /// filled by copyFrom__, never used unfilled.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [global::System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class DeviceActionPrxHelper : Ice.ObjectPrxHelperBase, DeviceActionPrx
                    {
                        #region Checked and unchecked cast operations

                        /// <summary>
                        /// Cast that checks the type on the target. The `new` modifier hides the
                        /// static checkedCast inherited from ObjectPrxHelperBase, so the call
                        /// resolves to this typed version. A null input gives null without any
                        /// remote call.
                        /// </summary>
                        public static new DeviceActionPrx checkedCast(Ice.ObjectPrx b)
                        {
                            // Null in, null out; nothing else below may touch b before this test,
                            // since b.ice_isA would throw on a null reference.
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            // Shortcut: if b already implements DeviceActionPrx, for example a
                            // proxy that came out of an earlier cast, it is returned as it is and
                            // ice_isA is never sent.
                            DeviceActionPrx d = b as DeviceActionPrx;
                            // Only when the shortcut fails does this ask the target whether it is
                            // a DeviceAction, which is a remote invocation and can throw on
                            // communication failure. A negative answer leaves d null, and null is
                            // the result.
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
                            {
                                DeviceActionPrxHelper h = new DeviceActionPrxHelper();
                                // The new helper takes over b's reference, so it addresses the
                                // same object, facet and settings as b.
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// Same as the one-argument checkedCast, but ctx is sent as the request
                        /// context of the ice_isA call; the shortcut path never sends a request, so
                        /// ctx is then unused.
                        /// </summary>
                        public static new DeviceActionPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            DeviceActionPrx d = b as DeviceActionPrx;
                            // The context travels only with this type-check request; it is not
                            // stored on the returned proxy.
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
                            {
                                DeviceActionPrxHelper h = new DeviceActionPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// Checks a named facet of the object rather than the object itself. The
                        /// `as` shortcut is skipped here because b may point at another facet, so a
                        /// new helper is built whenever the check succeeds, even if b is already
                        /// typed.
                        /// </summary>
                        public static new DeviceActionPrx checkedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            // ice_facet gives a proxy for facet f on the same object; that proxy,
                            // not b, is what gets checked and copied.
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            try
                            {
                                // If the object exists but has no facet f, the server answers with
                                // FacetNotExistException, which is caught below and turned into a
                                // null result. Other exceptions from ice_isA pass through to the
                                // caller.
                                if(bb.ice_isA(ice_staticId()))
                                {
                                    DeviceActionPrxHelper h = new DeviceActionPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            // Reached when the facet exists but is not a DeviceAction, or when the
                            // facet is missing.
                            return null;
                        }

                        /// <summary>
                        /// Facet check as above with ctx sent as the request context of the ice_isA
                        /// call.
                        /// </summary>
                        public static new DeviceActionPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                                    DeviceActionPrxHelper h = new DeviceActionPrxHelper();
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
                        /// Cast without any remote call: the caller promises the type. A wrong
                        /// promise is not detected here; it only shows up later when an operation
                        /// is invoked on the returned proxy.
                        /// </summary>
                        public static new DeviceActionPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            DeviceActionPrx d = b as DeviceActionPrx;
                            // The `as` shortcut returns b itself when it already implements
                            // DeviceActionPrx; otherwise a helper is always made, whatever the
                            // real type of the target.
                            if(ReferenceEquals(d, null))
                            {
                                DeviceActionPrxHelper h = new DeviceActionPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// Facet version of the unchecked cast. It never contacts the server, so it
                        /// succeeds even if facet f does not exist, and it always returns a new
                        /// helper rather than reusing b.
                        /// </summary>
                        public static new DeviceActionPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            // The returned proxy addresses facet f, not b's own facet.
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            DeviceActionPrxHelper h = new DeviceActionPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }
                        
                        #endregion

                        #region Static type-specific methods

                        /// <summary>
                        /// DeviceAction sorts first in ids__, so index 0 is this type's id.
                        /// checkedCast, the facet casts and the list reader all rely on this value
                        /// being the DeviceAction id.
                        /// </summary>
                        public static string ice_staticId()
                        {
                            return ids__[0];
                        }
                        
                        #endregion

                        #region Marshaling support

                        /// <summary>
                        /// Supplies the delegate used when calls go over the wire; the base class
                        /// asks for it when an invocation needs one.
                        /// </summary>
                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new DeviceActionDelM_();
                        }

                        /// <summary>
                        /// Supplies the delegate used for collocated calls, where the servant is
                        /// dispatched directly in the same communicator instead of through
                        /// marshaling.
                        /// </summary>
                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new DeviceActionDelD_();
                        }

                        /// <summary>
                        /// Writes the proxy into the runtime's stream. A null proxy is written as a
                        /// null proxy, which read__ turns back into null.
                        /// </summary>
                        public static void write__(IceInternal.BasicStream os__, DeviceActionPrx v__)
                        {
                            os__.writeProxy(v__);
                        }

                        /// <summary>
                        /// Reads a proxy written by write__ or any other Ice peer and wraps it as a
                        /// DeviceActionPrx without checking its type, like uncheckedCast.
                        /// </summary>
                        public static DeviceActionPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            // A null proxy on the wire stays null instead of becoming a helper
                            // with no reference.
                            if(proxy != null)
                            {
                                DeviceActionPrxHelper result = new DeviceActionPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        /// <summary>
                        /// Same as write__ but for the public Ice.OutputStream API, so values
                        /// written here can be read back with read.
                        /// </summary>
                        public static void write(Ice.OutputStream outS__, DeviceActionPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }

                        /// <summary>
                        /// Public-stream counterpart of read__: null stays null, anything else
                        /// becomes a new unchecked DeviceActionPrxHelper.
                        /// </summary>
                        public static DeviceActionPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                DeviceActionPrxHelper result = new DeviceActionPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                        
                        #endregion

                        /// <summary>
                        /// Left empty on purpose: a helper made here has no reference until
                        /// copyFrom__ gives it one, as every method above does right after
                        /// construction.
                        /// </summary>
                        public DeviceActionPrxHelper()
                        {
                        }

                        /// <summary>
                        /// Type ids this proxy type answers to, kept in sorted order; ice_staticId
                        /// takes its value from this array by position, so adding or reordering
                        /// entries changes what it returns.
                        /// </summary>
                        public static readonly string[] ids__ = {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceAction",
                            "::Ice::Object"};
                    }

                    /// <summary>
                    /// Typed proxy helper for SetAlarmGroupTargetDeviceAction. Its cast, stream and
                    /// delegate methods follow the DeviceAction helper line for line, differing
                    /// only in the interface type, the delegates created and the index used in
                    /// ice_staticId.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [global::System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SetAlarmGroupTargetDeviceActionPrxHelper : Ice.ObjectPrxHelperBase, SetAlarmGroupTargetDeviceActionPrx
                    {
                        #region Checked and unchecked cast operations

                        /// <summary>
                        /// Because this interface also lists DeviceAction in its ids, a
                        /// SetAlarmGroupTargetDeviceAction target passes checks for both types, but
                        /// a plain DeviceAction target fails this one and yields null.
                        /// </summary>
                        public static new SetAlarmGroupTargetDeviceActionPrx checkedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SetAlarmGroupTargetDeviceActionPrx d = b as SetAlarmGroupTargetDeviceActionPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
                            {
                                SetAlarmGroupTargetDeviceActionPrxHelper h = new SetAlarmGroupTargetDeviceActionPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// The ctx map is sent with the remote ice_isA request only; if b is
                        /// already typed, no request is made and ctx is ignored.
                        /// </summary>
                        public static new SetAlarmGroupTargetDeviceActionPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SetAlarmGroupTargetDeviceActionPrx d = b as SetAlarmGroupTargetDeviceActionPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
                            {
                                SetAlarmGroupTargetDeviceActionPrxHelper h = new SetAlarmGroupTargetDeviceActionPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// Facet-based check: a missing facet or a facet of another type both give
                        /// null rather than an exception.
                        /// </summary>
                        public static new SetAlarmGroupTargetDeviceActionPrx checkedCast(Ice.ObjectPrx b, string f)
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
                                    SetAlarmGroupTargetDeviceActionPrxHelper h = new SetAlarmGroupTargetDeviceActionPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static new SetAlarmGroupTargetDeviceActionPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                                    SetAlarmGroupTargetDeviceActionPrxHelper h = new SetAlarmGroupTargetDeviceActionPrxHelper();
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
                        /// No remote check; a proxy to some other type is wrapped all the same and
                        /// only fails on first use.
                        /// </summary>
                        public static new SetAlarmGroupTargetDeviceActionPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SetAlarmGroupTargetDeviceActionPrx d = b as SetAlarmGroupTargetDeviceActionPrx;
                            if(ReferenceEquals(d, null))
                            {
                                SetAlarmGroupTargetDeviceActionPrxHelper h = new SetAlarmGroupTargetDeviceActionPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// Always builds a new helper for facet f, with no server contact, so a
                        /// nonexistent facet is not noticed here.
                        /// </summary>
                        public static new SetAlarmGroupTargetDeviceActionPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            SetAlarmGroupTargetDeviceActionPrxHelper h = new SetAlarmGroupTargetDeviceActionPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }
                        
                        #endregion

                        #region Static type-specific methods

                        /// <summary>
                        /// Index 1, not 0, because DeviceAction sorts ahead of
                        /// SetAlarmGroupTargetDeviceAction in ids__; using 0 would make the casts
                        /// test for DeviceAction instead.
                        /// </summary>
                        public static string ice_staticId()
                        {
                            return ids__[1];
                        }
                        
                        #endregion

                        #region Marshaling support

                        /// <summary>
                        /// Over-the-wire delegate for this type, requested by the base class when
                        /// an invocation needs it.
                        /// </summary>
                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new SetAlarmGroupTargetDeviceActionDelM_();
                        }

                        /// <summary>
                        /// Collocated delegate for this type, for calls dispatched directly to a
                        /// local servant.
                        /// </summary>
                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new SetAlarmGroupTargetDeviceActionDelD_();
                        }

                        public static void write__(IceInternal.BasicStream os__, SetAlarmGroupTargetDeviceActionPrx v__)
                        {
                            os__.writeProxy(v__);
                        }

                        /// <summary>
                        /// Null on the wire stays null; any other proxy is wrapped without a type
                        /// check.
                        /// </summary>
                        public static SetAlarmGroupTargetDeviceActionPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                SetAlarmGroupTargetDeviceActionPrxHelper result = new SetAlarmGroupTargetDeviceActionPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        public static void write(Ice.OutputStream outS__, SetAlarmGroupTargetDeviceActionPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }

                        /// <summary>
                        /// Public-stream reader mirroring read__, so both stream kinds give the
                        /// same result for the same data.
                        /// </summary>
                        public static SetAlarmGroupTargetDeviceActionPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                SetAlarmGroupTargetDeviceActionPrxHelper result = new SetAlarmGroupTargetDeviceActionPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                        
                        #endregion

                        public SetAlarmGroupTargetDeviceActionPrxHelper()
                        {
                        }

                        /// <summary>
                        /// Three sorted ids: the base DeviceAction id, this type's own id at index
                        /// 1, and ::Ice::Object.
                        /// </summary>
                        public static readonly string[] ids__ = {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceAction",
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetAlarmGroupTargetDeviceAction",
                            "::Ice::Object"};
                    }

                    /// <summary>
                    /// Typed proxy helper for SetMetadatasDeviceAction, following the same pattern
                    /// as the other helpers; its ids__ also places the DeviceAction id first, so
                    /// its own id sits at index 1.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [global::System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SetMetadatasDeviceActionPrxHelper : Ice.ObjectPrxHelperBase, SetMetadatasDeviceActionPrx
                    {
                        #region Checked and unchecked cast operations

                        /// <summary>
                        /// Returns b unchanged when it already implements
                        /// SetMetadatasDeviceActionPrx; otherwise asks the target and returns null
                        /// when the answer is no.
                        /// </summary>
                        public static new SetMetadatasDeviceActionPrx checkedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SetMetadatasDeviceActionPrx d = b as SetMetadatasDeviceActionPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
                            {
                                SetMetadatasDeviceActionPrxHelper h = new SetMetadatasDeviceActionPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static new SetMetadatasDeviceActionPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SetMetadatasDeviceActionPrx d = b as SetMetadatasDeviceActionPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
                            {
                                SetMetadatasDeviceActionPrxHelper h = new SetMetadatasDeviceActionPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// Checks facet f of the object; FacetNotExistException is absorbed into a
                        /// null result, while other failures still reach the caller.
                        /// </summary>
                        public static new SetMetadatasDeviceActionPrx checkedCast(Ice.ObjectPrx b, string f)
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
                                    SetMetadatasDeviceActionPrxHelper h = new SetMetadatasDeviceActionPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static new SetMetadatasDeviceActionPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                                    SetMetadatasDeviceActionPrxHelper h = new SetMetadatasDeviceActionPrxHelper();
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
                        /// Wraps b with no remote check; the caller must be sure the target really
                        /// is a SetMetadatasDeviceAction.
                        /// </summary>
                        public static new SetMetadatasDeviceActionPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SetMetadatasDeviceActionPrx d = b as SetMetadatasDeviceActionPrx;
                            if(ReferenceEquals(d, null))
                            {
                                SetMetadatasDeviceActionPrxHelper h = new SetMetadatasDeviceActionPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// Builds a proxy for facet f without contacting the server, so this always
                        /// returns a non-null helper for a non-null b.
                        /// </summary>
                        public static new SetMetadatasDeviceActionPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            SetMetadatasDeviceActionPrxHelper h = new SetMetadatasDeviceActionPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }
                        
                        #endregion

                        #region Static type-specific methods

                        /// <summary>
                        /// Index 1 holds this type's id because the DeviceAction id sorts first;
                        /// keep this in line with ids__ below.
                        /// </summary>
                        public static string ice_staticId()
                        {
                            return ids__[1];
                        }
                        
                        #endregion

                        #region Marshaling support

                        /// <summary>
                        /// Delegate for marshaled, over-the-wire invocations of this type.
                        /// </summary>
                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new SetMetadatasDeviceActionDelM_();
                        }

                        /// <summary>
                        /// Delegate for direct, collocated invocations of this type.
                        /// </summary>
                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new SetMetadatasDeviceActionDelD_();
                        }

                        /// <summary>
                        /// Writes the proxy as is; null is written as a null proxy.
                        /// </summary>
                        public static void write__(IceInternal.BasicStream os__, SetMetadatasDeviceActionPrx v__)
                        {
                            os__.writeProxy(v__);
                        }

                        public static SetMetadatasDeviceActionPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                SetMetadatasDeviceActionPrxHelper result = new SetMetadatasDeviceActionPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        public static void write(Ice.OutputStream outS__, SetMetadatasDeviceActionPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }

                        /// <summary>
                        /// Reads from the public stream API; null stays null, any other proxy
                        /// becomes a new unchecked helper.
                        /// </summary>
                        public static SetMetadatasDeviceActionPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                SetMetadatasDeviceActionPrxHelper result = new SetMetadatasDeviceActionPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                        
                        #endregion

                        public SetMetadatasDeviceActionPrxHelper()
                        {
                        }

                        /// <summary>
                        /// Sorted ids, with the base DeviceAction id first and this type's own id
                        /// second.
                        /// </summary>
                        public static readonly string[] ids__ = {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceAction",
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetMetadatasDeviceAction",
                            "::Ice::Object"};
                    }

                    /// <summary>
                    /// Marshals a list of DeviceAction class instances, and so instances of any
                    /// type derived from DeviceAction as well. It is a static-only utility with no
                    /// state; the BasicStream and public-stream versions write and read the same
                    /// layout: a size followed by one object reference per element.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class DeviceActionListHelper
                    {
                        /// <summary>
                        /// Writes the element count, then each element as an object; a null element
                        /// is written as a null object reference.
                        /// </summary>
                        public static void write(IceInternal.BasicStream os__, List<Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceAction> v__)
                        {
                            // A null list is written as size 0, so on the reading side it comes
                            // back as an empty list, not null; callers cannot tell null from empty
                            // after a round trip.
                            if(v__ == null)
                            {
                                os__.writeSize(0);
                            }
                            else
                            {
                                // The count is written before any element so the reader knows how
                                // many object slots to expect.
                                os__.writeSize(v__.Count);
                                for(int ix__ = 0; ix__ < v__.Count; ++ix__)
                                {
                                    // writeObject writes each instance by reference, so the same
                                    // DeviceAction placed twice in the list reads back as one
                                    // shared object in two slots.
                                    os__.writeObject(v__[ix__]);
                                }
                            }
                        }

                        /// <summary>
                        /// Rebuilds the list from a size and that many object references. Elements
                        /// are not necessarily present when this returns: each slot is filled when
                        /// its instance is unmarshaled, which may happen after this method is done.
                        /// </summary>
                        public static List<Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceAction> read(IceInternal.BasicStream is__)
                        {
                            List<Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceAction> v__;
                            // The size is checked against the bytes left in the stream, taking at
                            // least 4 bytes per element, before anything is allocated, so a
                            // corrupt or hostile size fails early instead of creating a huge list.
                            int szx__ = is__.readAndCheckSeqSize(4);
                            // The capacity is set from the checked size; the list starts with no
                            // elements, and the patchers put each instance at its own index.
                            v__ = new List<Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceAction>(szx__);
                            for(int ix__ = 0; ix__ < szx__; ++ix__)
                            {
                                // Each patcher remembers the list, the slot index ix__ and the
                                // DeviceAction type id, so the instance read later lands in slot
                                // ix__ and is checked to be a DeviceAction or a derived type.
                                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceAction> pv__ = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceAction>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceAction.ice_staticId(), v__, ix__);
                                // readObject may defer the actual instance; the patcher is called
                                // once it is available, which keeps the original element order
                                // even when instances arrive out of order.
                                is__.readObject(pv__);
                            }
                            // The list returned here can still have slots waiting to be patched
                            // until the stream's pending objects are read.
                            return v__;
                        }

                        /// <summary>
                        /// Same layout as the BasicStream writer, through the public OutputStream
                        /// API; a null list is again written as size 0.
                        /// </summary>
                        public static void write(Ice.OutputStream outS__, List<Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceAction> v__)
                        {
                            if(v__ == null)
                            {
                                outS__.writeSize(0);
                            }
                            else
                            {
                                outS__.writeSize(v__.Count);
                                for(int ix__ = 0; ix__ < v__.Count; ++ix__)
                                {
                                    outS__.writeObject(v__[ix__]);
                                }
                            }
                        }

                        /// <summary>
                        /// Public-stream reader with the same size check and per-slot patching as
                        /// the BasicStream reader.
                        /// </summary>
                        public static List<Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceAction> read(Ice.InputStream inS__)
                        {
                            List<Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceAction> v__;
                            // At least 4 bytes per element are required to remain in the stream,
                            // otherwise reading stops here with an error.
                            int szx__ = inS__.readAndCheckSeqSize(4);
                            v__ = new List<Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceAction>(szx__);
                            for(int ix__ = 0; ix__ < szx__; ++ix__)
                            {
                                // Slot ix__ is filled by the patcher once the DeviceAction
                                // instance has been read from the stream.
                                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceAction> pv__ = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceAction>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceAction.ice_staticId(), v__, ix__);
                                inS__.readObject(pv__);
                            }
                            return v__;
                        }
                    }

                    /// <summary>
                    /// Typed proxy helper for SendDeviceActionsRequest. Unlike the device action
                    /// helpers, its ids__ holds only its own id and ::Ice::Object, so the own id is
                    /// at index 0.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [global::System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SendDeviceActionsRequestPrxHelper : Ice.ObjectPrxHelperBase, SendDeviceActionsRequestPrx
                    {
                        #region Checked and unchecked cast operations

                        /// <summary>
                        /// Gives b back directly if it already implements
                        /// SendDeviceActionsRequestPrx; otherwise asks the target through ice_isA,
                        /// a remote call, and returns null when the target is of another type.
                        /// </summary>
                        public static new SendDeviceActionsRequestPrx checkedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SendDeviceActionsRequestPrx d = b as SendDeviceActionsRequestPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
                            {
                                SendDeviceActionsRequestPrxHelper h = new SendDeviceActionsRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        public static new SendDeviceActionsRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SendDeviceActionsRequestPrx d = b as SendDeviceActionsRequestPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
                            {
                                SendDeviceActionsRequestPrxHelper h = new SendDeviceActionsRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// Facet form: checks facet f and returns null if the facet is missing or
                        /// is not a SendDeviceActionsRequest.
                        /// </summary>
                        public static new SendDeviceActionsRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                                    SendDeviceActionsRequestPrxHelper h = new SendDeviceActionsRequestPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static new SendDeviceActionsRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                                    SendDeviceActionsRequestPrxHelper h = new SendDeviceActionsRequestPrxHelper();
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
                        /// Unchecked cast: no network traffic, and no protection against wrapping a
                        /// proxy of the wrong type.
                        /// </summary>
                        public static new SendDeviceActionsRequestPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SendDeviceActionsRequestPrx d = b as SendDeviceActionsRequestPrx;
                            if(ReferenceEquals(d, null))
                            {
                                SendDeviceActionsRequestPrxHelper h = new SendDeviceActionsRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// Unchecked facet cast: always yields a helper bound to facet f, whether
                        /// or not that facet exists.
                        /// </summary>
                        public static new SendDeviceActionsRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            SendDeviceActionsRequestPrxHelper h = new SendDeviceActionsRequestPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }
                        
                        #endregion

                        #region Static type-specific methods

                        /// <summary>
                        /// Index 0 is this type's id because nothing sorts ahead of it in ids__.
                        /// </summary>
                        public static string ice_staticId()
                        {
                            return ids__[0];
                        }
                        
                        #endregion

                        #region Marshaling support

                        /// <summary>
                        /// Over-the-wire delegate for SendDeviceActionsRequest invocations.
                        /// </summary>
                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new SendDeviceActionsRequestDelM_();
                        }

                        /// <summary>
                        /// Collocated delegate for SendDeviceActionsRequest invocations.
                        /// </summary>
                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new SendDeviceActionsRequestDelD_();
                        }

                        public static void write__(IceInternal.BasicStream os__, SendDeviceActionsRequestPrx v__)
                        {
                            os__.writeProxy(v__);
                        }

                        /// <summary>
                        /// Null proxy on the wire comes back as null; otherwise a new unchecked
                        /// helper wraps the proxy read.
                        /// </summary>
                        public static SendDeviceActionsRequestPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                SendDeviceActionsRequestPrxHelper result = new SendDeviceActionsRequestPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        public static void write(Ice.OutputStream outS__, SendDeviceActionsRequestPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }

                        /// <summary>
                        /// Public-stream reader with the same null handling as read__.
                        /// </summary>
                        public static SendDeviceActionsRequestPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                SendDeviceActionsRequestPrxHelper result = new SendDeviceActionsRequestPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                        
                        #endregion

                        public SendDeviceActionsRequestPrxHelper()
                        {
                        }

                        /// <summary>
                        /// Two sorted ids; this type's own id comes first, which ice_staticId
                        /// depends on.
                        /// </summary>
                        public static readonly string[] ids__ = {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendDeviceActionsRequest",
                            "::Ice::Object"};
                    }

                    /// <summary>
                    /// Typed proxy helper for SendDeviceActionRequest, with the same two-entry
                    /// ids__ layout as the SendDeviceActionsRequest helper, so its own id is also
                    /// at index 0.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [global::System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SendDeviceActionRequestPrxHelper : Ice.ObjectPrxHelperBase, SendDeviceActionRequestPrx
                    {
                        #region Checked and unchecked cast operations

                        /// <summary>
                        /// The `as` shortcut skips the remote ice_isA when b is already typed;
                        /// otherwise the target decides, and a no answer gives null.
                        /// </summary>
                        public static new SendDeviceActionRequestPrx checkedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SendDeviceActionRequestPrx d = b as SendDeviceActionRequestPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
                            {
                                SendDeviceActionRequestPrxHelper h = new SendDeviceActionRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// Context-carrying checked cast; ctx goes only into the ice_isA request.
                        /// </summary>
                        public static new SendDeviceActionRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SendDeviceActionRequestPrx d = b as SendDeviceActionRequestPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
                            {
                                SendDeviceActionRequestPrxHelper h = new SendDeviceActionRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// Checks facet f; a missing facet is reported as null rather than as
                        /// FacetNotExistException.
                        /// </summary>
                        public static new SendDeviceActionRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                                    SendDeviceActionRequestPrxHelper h = new SendDeviceActionRequestPrxHelper();
                                    h.copyFrom__(bb);
                                    return h;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        public static new SendDeviceActionRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                                    SendDeviceActionRequestPrxHelper h = new SendDeviceActionRequestPrxHelper();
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
                        /// Wraps b without asking the server; type errors show up only when the
                        /// proxy is used.
                        /// </summary>
                        public static new SendDeviceActionRequestPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SendDeviceActionRequestPrx d = b as SendDeviceActionRequestPrx;
                            if(ReferenceEquals(d, null))
                            {
                                SendDeviceActionRequestPrxHelper h = new SendDeviceActionRequestPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// Always returns a new helper for facet f, with no check that the facet
                        /// exists.
                        /// </summary>
                        public static new SendDeviceActionRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            SendDeviceActionRequestPrxHelper h = new SendDeviceActionRequestPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }
                        
                        #endregion

                        #region Static type-specific methods

                        /// <summary>
                        /// Own id at index 0, matching the order in ids__ below.
                        /// </summary>
                        public static string ice_staticId()
                        {
                            return ids__[0];
                        }
                        
                        #endregion

                        #region Marshaling support

                        /// <summary>
                        /// Over-the-wire delegate for SendDeviceActionRequest.
                        /// </summary>
                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new SendDeviceActionRequestDelM_();
                        }

                        /// <summary>
                        /// Collocated delegate for SendDeviceActionRequest.
                        /// </summary>
                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new SendDeviceActionRequestDelD_();
                        }

                        public static void write__(IceInternal.BasicStream os__, SendDeviceActionRequestPrx v__)
                        {
                            os__.writeProxy(v__);
                        }

                        /// <summary>
                        /// Reads a proxy and wraps it unchecked; a null proxy stays null.
                        /// </summary>
                        public static SendDeviceActionRequestPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                SendDeviceActionRequestPrxHelper result = new SendDeviceActionRequestPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        public static void write(Ice.OutputStream outS__, SendDeviceActionRequestPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }

                        /// <summary>
                        /// Public-stream reader giving the same results as read__ for the same
                        /// data.
                        /// </summary>
                        public static SendDeviceActionRequestPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                SendDeviceActionRequestPrxHelper result = new SendDeviceActionRequestPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                        
                        #endregion

                        public SendDeviceActionRequestPrxHelper()
                        {
                        }

                        /// <summary>
                        /// Sorted ids with this type first and ::Ice::Object second.
                        /// </summary>
                        public static readonly string[] ids__ = {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendDeviceActionRequest",
                            "::Ice::Object"};
                    }

                    /// <summary>
                    /// Typed proxy helper for SecurityStatusData, laid out like the other helpers;
                    /// its ids__ holds only its own id and ::Ice::Object, so ice_staticId reads
                    /// index 0.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [global::System.Runtime.InteropServices.ComVisible(false)]
                    public sealed class SecurityStatusDataPrxHelper : Ice.ObjectPrxHelperBase, SecurityStatusDataPrx
                    {
                        #region Checked and unchecked cast operations

                        /// <summary>
                        /// Returns b itself when already typed, null when the target answers no to
                        /// ice_isA, and a new helper otherwise.
                        /// </summary>
                        public static new SecurityStatusDataPrx checkedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SecurityStatusDataPrx d = b as SecurityStatusDataPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
                            {
                                SecurityStatusDataPrxHelper h = new SecurityStatusDataPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// Variant that sends ctx with the remote type check; ctx is not used when
                        /// the shortcut applies.
                        /// </summary>
                        public static new SecurityStatusDataPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SecurityStatusDataPrx d = b as SecurityStatusDataPrx;
                            if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
                            {
                                SecurityStatusDataPrxHelper h = new SecurityStatusDataPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// Facet check: a missing facet or a facet of another type leads to null;
                        /// other remote errors still propagate.
                        /// </summary>
                        public static new SecurityStatusDataPrx checkedCast(Ice.ObjectPrx b, string f)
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
                                    SecurityStatusDataPrxHelper h = new SecurityStatusDataPrxHelper();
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
                        /// Facet check with ctx attached to the ice_isA request.
                        /// </summary>
                        public static new SecurityStatusDataPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                                    SecurityStatusDataPrxHelper h = new SecurityStatusDataPrxHelper();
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
                        /// No remote check; the result is b itself or a new helper sharing b's
                        /// reference.
                        /// </summary>
                        public static new SecurityStatusDataPrx uncheckedCast(Ice.ObjectPrx b)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            SecurityStatusDataPrx d = b as SecurityStatusDataPrx;
                            if(ReferenceEquals(d, null))
                            {
                                SecurityStatusDataPrxHelper h = new SecurityStatusDataPrxHelper();
                                h.copyFrom__(b);
                                d = h;
                            }
                            return d;
                        }

                        /// <summary>
                        /// Builds a helper for facet f without contacting the server, so it never
                        /// returns null for a non-null b.
                        /// </summary>
                        public static new SecurityStatusDataPrx uncheckedCast(Ice.ObjectPrx b, string f)
                        {
                            if(ReferenceEquals(b, null))
                            {
                                return null;
                            }
                            Ice.ObjectPrx bb = b.ice_facet(f);
                            SecurityStatusDataPrxHelper h = new SecurityStatusDataPrxHelper();
                            h.copyFrom__(bb);
                            return h;
                        }
                        
                        #endregion

                        #region Static type-specific methods

                        /// <summary>
                        /// Own id at index 0, since it sorts ahead of ::Ice::Object in ids__.
                        /// </summary>
                        public static string ice_staticId()
                        {
                            return ids__[0];
                        }
                        
                        #endregion

                        #region Marshaling support

                        /// <summary>
                        /// Over-the-wire delegate for SecurityStatusData.
                        /// </summary>
                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new SecurityStatusDataDelM_();
                        }

                        /// <summary>
                        /// Collocated delegate for SecurityStatusData.
                        /// </summary>
                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new SecurityStatusDataDelD_();
                        }

                        /// <summary>
                        /// Writes the proxy as is; null becomes a null proxy on the wire.
                        /// </summary>
                        public static void write__(IceInternal.BasicStream os__, SecurityStatusDataPrx v__)
                        {
                            os__.writeProxy(v__);
                        }

                        /// <summary>
                        /// A null proxy read back gives null; anything else is wrapped without a
                        /// type check.
                        /// </summary>
                        public static SecurityStatusDataPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                SecurityStatusDataPrxHelper result = new SecurityStatusDataPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        public static void write(Ice.OutputStream outS__, SecurityStatusDataPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }

                        /// <summary>
                        /// Public-stream reader with the same rules as read__.
                        /// </summary>
                        public static SecurityStatusDataPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                SecurityStatusDataPrxHelper result = new SecurityStatusDataPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }
                        
                        #endregion

                        public SecurityStatusDataPrxHelper()
                        {
                        }

                        /// <summary>
                        /// Sorted ids; keep this type's own id at index 0 or ice_staticId and the
                        /// checked casts will test for the wrong type.
                        /// </summary>
                        public static readonly string[] ids__ = {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusData",
                            "::Ice::Object"};
                    }
                }
            }
        }
    }
}
