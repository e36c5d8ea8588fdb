/*
 * Defines Ice class types for device actions, device-action requests and security-status events,
 * each able to report its Slice type ids and to marshal itself onto an Ice stream. Every class
 * writes its own type id, then its own fields inside one slice, then calls its base class, so the
 * most-derived slice comes first and reading must consume slices in that same order. Each
 * marshaling method exists twice, once for the internal BasicStream and once for the public
 * OutputStream/InputStream API, with identical layouts. The sealed Helper classes wrap a
 * ParamPatcher so an instance can be read from a stream and fetched afterward through value, and
 * the nested Patcher__ classes fill class-typed fields once the stream resolves the reference.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    /// <summary>
    /// Device action that set a group of alarm target device.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SetAlarmGroupTargetDeviceAction : DeviceAction
    {
        /// <summary>
        /// Written as a string ahead of GroupStates inside this class's own slice, so readers must
        /// take it first.
        /// </summary>
        public string Code;

        /// <summary>
        /// Int keys mapped to bool states, marshaled through IntBoolDictionaryHelper directly after
        /// Code.
        /// </summary>
        public Dictionary<int, bool> GroupStates;

        /// <summary>
        /// Leaves Code, GroupStates and the inherited fields unset until read__ or the caller fills
        /// them.
        /// </summary>
        public SetAlarmGroupTargetDeviceAction()
        {
        }

        /// <summary>
        /// Passes the device id, method name and parameters to DeviceAction and stores Code and
        /// GroupStates by reference as given, with no validation.
        /// </summary>
        public SetAlarmGroupTargetDeviceAction(string DeviceId, string MethodName, Dictionary<int, string> Parameters, string Code, Dictionary<int, bool> GroupStates) : base(DeviceId, MethodName, Parameters)
        {
            this.Code = Code;
            this.GroupStates = GroupStates;
        }

        #region Slice type-related members
        /// <summary>
        /// The binary search only works because ids__ is kept in ordinal order; an id inserted out
        /// of order would make this return false for a type the object does implement.
        /// </summary>
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Same test used on the dispatch path; the Current argument plays no part in the result.
        /// </summary>
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Returns the shared static array itself, so callers must not modify it or every
        /// instance's ids change.
        /// </summary>
        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Index 1 is this class's own id: in ordinal order "...::DeviceAction" precedes
        /// "...::SetAlarmGroupTargetDeviceAction" because 'D' comes before 'S', and "::Ice::Object"
        /// sorts last because 'B' comes before 'I'.
        /// </summary>
        public override string ice_id()
        {
            return ids__[1];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[1];
        }

        /// <summary>
        /// Static form of the id, written as the slice marker in write__; new hides the id that
        /// DeviceAction exposes.
        /// </summary>
        public static new string ice_staticId()
        {
            return ids__[1];
        }
        #endregion

        #region Marshaling support

        /// <summary>
        /// Order on the wire: this type id, Code, GroupStates, end of slice, then DeviceAction's
        /// slice written by base.write__; read__ must follow exactly this order.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(Code);
            IntBoolDictionaryHelper.write(os__, GroupStates);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// rid__ tells whether the type id is still on the stream; when the caller has already
        /// consumed it to choose the class, it is false and nothing is read here.
        /// </summary>
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                // Read only to move past the id; the value is not compared with this class's id.
                string myId__ = is__.readTypeId();
            }
            is__.startReadSlice();
            Code = is__.readString();
            GroupStates = IntBoolDictionaryHelper.read(is__);
            is__.endReadSlice();
            // Passing true makes DeviceAction consume its own type id, which write__ placed in
            // front of the base slice.
            base.read__(is__, true);
        }

        /// <summary>
        /// Same layout as the BasicStream overload, for the public stream API; any change to one
        /// overload has to be repeated in the other or the two paths stop agreeing.
        /// </summary>
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(Code);
            IntBoolDictionaryHelper.write(outS__, GroupStates);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Mirrors the BasicStream read__, including skipping the type id only when rid__ is true.
        /// </summary>
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                string myId__ = inS__.readTypeId();
            }
            inS__.startSlice();
            Code = inS__.readString();
            GroupStates = IntBoolDictionaryHelper.read(inS__);
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Sorted ordinally for the binary search in ice_isA; these positions also fix the index
        /// that ice_id returns.
        /// </summary>
        public new static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceAction",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetAlarmGroupTargetDeviceAction",
            "::Ice::Object"
        };
        #endregion
    }

    /// <summary>
    /// Reads and writes a SetMetadatasDeviceAction as an Ice class instance through the public
    /// stream API.
    /// </summary>
    public sealed class SetMetadatasDeviceActionHelper
    {
        private Ice.InputStream _in;
        /// <summary>
        /// Receives the decoded instance; its type id limits what it accepts to
        /// SetMetadatasDeviceAction.
        /// </summary>
        private IceInternal.ParamPatcher<SetMetadatasDeviceAction> _pp;

        public SetMetadatasDeviceActionHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<SetMetadatasDeviceAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetMetadatasDeviceAction");
        }

        /// <summary>
        /// Writes by reference with writeObject, so the stream, not this method, later calls the
        /// instance's write__.
        /// </summary>
        public static void write(Ice.OutputStream outS__, SetMetadatasDeviceAction v__)
        {
            outS__.writeObject(v__);
        }

        /// <summary>
        /// Only registers the patcher; class references can be resolved later by the stream, so
        /// value may still be null right after this returns.
        /// </summary>
        public void read()
        {
            _in.readObject(_pp);
        }
        /// <summary>
        /// Returns whatever the patcher has received so far, which is null before patching or for a
        /// null reference.
        /// </summary>
        public SetMetadatasDeviceAction value
        {
            get
            {
                return _pp.value;
            }
        }
    }

    /// <summary>
    /// Device action that set multiple meta data.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SetMetadatasDeviceAction : DeviceAction
    {
        /// <summary>
        /// String key/value pairs; the only field in this class's slice, marshaled through
        /// StringDictionaryHelper.
        /// </summary>
        public Dictionary<string, string> Metadata;

        public SetMetadatasDeviceAction()
        {
        }

        /// <summary>
        /// Stores Metadata by reference after the base constructor has set the DeviceAction fields.
        /// </summary>
        public SetMetadatasDeviceAction(string DeviceId, string MethodName, Dictionary<int, string> Parameters, Dictionary<string, string> Metadata) : base(DeviceId, MethodName, Parameters)
        {
            this.Metadata = Metadata;
        }

        #region Slice type-related members
        /// <summary>
        /// Binary search over the ordinally sorted ids__, as in SetAlarmGroupTargetDeviceAction.
        /// </summary>
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Index 1 because "...::DeviceAction" sorts before "...::SetMetadatasDeviceAction" and
        /// "::Ice::Object" sorts last.
        /// </summary>
        public override string ice_id()
        {
            return ids__[1];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[1];
        }

        public static new string ice_staticId()
        {
            return ids__[1];
        }
        #endregion

        #region Marshaling support

        /// <summary>
        /// Writes this type id and a slice holding only Metadata, then DeviceAction's slice.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            StringDictionaryHelper.write(os__, Metadata);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Skips the type id only when rid__ is true, then reads Metadata before handing the base
        /// slice to DeviceAction.
        /// </summary>
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                string myId__ = is__.readTypeId();
            }
            is__.startReadSlice();
            // Replaces any existing Metadata with the newly read dictionary rather than merging
            // into it.
            Metadata = StringDictionaryHelper.read(is__);
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            // Same layout as the BasicStream write__ above.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            StringDictionaryHelper.write(outS__, Metadata);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                string myId__ = inS__.readTypeId();
            }
            inS__.startSlice();
            // Must stay the only read inside this slice, matching write__.
            Metadata = StringDictionaryHelper.read(inS__);
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Sorted ordinally; position 1 is this class's id.
        /// </summary>
        public new static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceAction",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetMetadatasDeviceAction",
            "::Ice::Object"
        };
        #endregion
    }

    /// <summary>
    /// Reads and writes a SendDeviceActionsRequest as a class instance; value is filled only after
    /// the stream patches the reference.
    /// </summary>
    public sealed class SendDeviceActionsRequestHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<SendDeviceActionsRequest> _pp;

        public SendDeviceActionsRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<SendDeviceActionsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendDeviceActionsRequest");
        }

        public static void write(Ice.OutputStream outS__, SendDeviceActionsRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }
        public SendDeviceActionsRequest value
        {
            get
            {
                return _pp.value;
            }
        }
    }

    /// <summary>
    /// Request carrying a list of device actions; derives directly from Ice.ObjectImpl, so it has
    /// no base slice of its own beyond the Ice object.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SendDeviceActionsRequest : Ice.ObjectImpl
    {
        /// <summary>
        /// Elements are class references, so subclasses such as SetMetadatasDeviceAction keep their
        /// concrete type on the wire.
        /// </summary>
        public List<DeviceAction> DeviceActions;

        public SendDeviceActionsRequest()
        {
        }

        /// <summary>
        /// Stores the caller's list by reference; later changes to that list show up in the next
        /// write.
        /// </summary>
        public SendDeviceActionsRequest(List<DeviceAction> DeviceActions)
        {
            this.DeviceActions = DeviceActions;
        }

        #region Slice type-related members
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Index 0 here because "::Braroren..." sorts before "::Ice::Object" ('B' precedes 'I').
        /// </summary>
        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }
        #endregion

        #region Marshaling support

        /// <summary>
        /// Encodes the list as a size followed by one object reference per element, inside this
        /// class's slice.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // A null list is written as size 0, so the receiver gets an empty list, never null.
            if (DeviceActions == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(DeviceActions.Count);
                
                for(int ix__ = 0; ix__ < DeviceActions.Count; ++ix__)
                {
                    // Each element goes out through writeObject, so it is encoded as an object
                    // reference and its own write__ runs later from the stream.
                    os__.writeObject(DeviceActions[ix__]);
                }
            }
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                string myId__ = is__.readTypeId();
            }
            is__.startReadSlice();
            // Checks the announced count against the bytes left, assuming at least 4 bytes per
            // element, so a corrupt count fails here instead of allocating a huge list.
            int szx__ = is__.readAndCheckSeqSize(4);
            // The count only sets capacity; the list itself starts empty and is filled by the
            // patchers.
            DeviceActions = new List<DeviceAction>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                // Each element gets its own ListPatcher bound to index ix__, because the
                // referenced object may be resolved after this loop ends; the type id limits
                // elements to DeviceAction or its subclasses.
                IceInternal.ListPatcher<DeviceAction> setter__ = new IceInternal.ListPatcher<DeviceAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceAction", DeviceActions, ix__);
                is__.readObject(setter__);
            }
            is__.endReadSlice();
            // true makes the Ice object base consume its own type id.
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            // Null again becomes an empty sequence, matching the BasicStream overload.
            if (DeviceActions == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(DeviceActions.Count);
                
                for(int ix__ = 0; ix__ < DeviceActions.Count; ++ix__)
                {
                    outS__.writeObject(DeviceActions[ix__]);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                string myId__ = inS__.readTypeId();
            }
            inS__.startSlice();
            // Same 4-bytes-per-element check as the BasicStream read__ above.
            int szx__ = inS__.readAndCheckSeqSize(4);
            DeviceActions = new List<DeviceAction>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                // Index-bound patcher as in the BasicStream overload, so late resolution still
                // lands each element in its own slot.
                IceInternal.ListPatcher<DeviceAction> setter__ = new IceInternal.ListPatcher<DeviceAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceAction", DeviceActions, ix__);
                inS__.readObject(setter__);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Two ids in ordinal order; position 0 is this class's id.
        /// </summary>
        public new static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendDeviceActionsRequest",
            "::Ice::Object"
        };
        #endregion
    }

    /// <summary>
    /// Reads and writes a SendDeviceActionRequest as a class instance through the public stream
    /// API.
    /// </summary>
    public sealed class SendDeviceActionRequestHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<SendDeviceActionRequest> _pp;

        public SendDeviceActionRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<SendDeviceActionRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendDeviceActionRequest");
        }

        public static void write(Ice.OutputStream outS__, SendDeviceActionRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }
        public SendDeviceActionRequest value
        {
            get
            {
                return _pp.value;
            }
        }
    }

    /// <summary>
    /// Request carrying a single device action as a class reference.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SendDeviceActionRequest : Ice.ObjectImpl
    {
        /// <summary>
        /// Sent as an object reference, so a subclass keeps its concrete type and null is encoded
        /// as a null reference.
        /// </summary>
        public DeviceAction Action;

        public SendDeviceActionRequest()
        {
        }

        public SendDeviceActionRequest(DeviceAction Action)
        {
            this.Action = Action;
        }

        #region Slice type-related members
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            // Index 0: "::Braroren..." sorts before "::Ice::Object".
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }
        #endregion

        #region Marshaling support

        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // Writes only the reference here; the referenced DeviceAction's data is marshaled by
            // the stream.
            os__.writeObject(Action);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                string myId__ = is__.readTypeId();
            }
            is__.startReadSlice();
            // Action is not assigned here; Patcher__ sets it when the stream resolves the
            // reference, which may be after this method returns.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceAction", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(Action);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                string myId__ = inS__.readTypeId();
            }
            inS__.startSlice();
            // Same deferred assignment through Patcher__ for the public stream API.
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceAction", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Assigns the decoded object to the owning request's Action field once the stream resolves
        /// it.
        /// </summary>
        public sealed class Patcher__ : IceInternal.Patcher<SendDeviceActionRequest>
        {
            private SendDeviceActionRequest _instance;
            private string _typeId;

            /// <summary>
            /// Casts the owner to SendDeviceActionRequest; passing any other ObjectImpl throws
            /// InvalidCastException here.
            /// </summary>
            internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
            {
                _instance = (SendDeviceActionRequest)instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    // The cast fails when the decoded object is not a DeviceAction.
                    _instance.Action = (DeviceAction)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceAction";
                }
                catch(System.InvalidCastException)
                {
                    // Turns the failed cast into Ice's unexpected-object error, passing the
                    // received object's id.
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }
        }

        /// <summary>
        /// Sorted ordinally; position 0 is this class's id.
        /// </summary>
        public new static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendDeviceActionRequest",
            "::Ice::Object"
        };
        #endregion
    }

    /// <summary>
    /// Reads and writes a SecurityStatusData as a class instance; value is filled once the stream
    /// patches it.
    /// </summary>
    public sealed class SecurityStatusDataHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<SecurityStatusData> _pp;

        public SecurityStatusDataHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<SecurityStatusData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusData");
        }

        public static void write(Ice.OutputStream outS__, SecurityStatusData v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }
        public SecurityStatusData value
        {
            get
            {
                return _pp.value;
            }
        }
    }

    /// <summary>
    /// Security status holding a blocked flag and an attempt count.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SecurityStatusData : Ice.ObjectImpl
    {
        public bool IsBlocked;

        /// <summary>
        /// Sent as a signed 32-bit int; nothing here limits its range or ties it to IsBlocked.
        /// </summary>
        public int NumberOfAttempts;

        public SecurityStatusData()
        {
        }

        public SecurityStatusData(bool IsBlocked, int NumberOfAttempts)
        {
            this.IsBlocked = IsBlocked;
            this.NumberOfAttempts = NumberOfAttempts;
        }

        #region Slice type-related members
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            // Index 0: "::Braroren..." sorts before "::Ice::Object".
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }
        #endregion

        #region Marshaling support

        /// <summary>
        /// Writes IsBlocked then NumberOfAttempts inside a single slice.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeBool(IsBlocked);
            os__.writeInt(NumberOfAttempts);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                string myId__ = is__.readTypeId();
            }
            is__.startReadSlice();
            // Must read bool then int in the same order write__ used, or both values are garbled.
            IsBlocked = is__.readBool();
            NumberOfAttempts = is__.readInt();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeBool(IsBlocked);
            outS__.writeInt(NumberOfAttempts);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                string myId__ = inS__.readTypeId();
            }
            inS__.startSlice();
            // Same bool-then-int order as the BasicStream read__.
            IsBlocked = inS__.readBool();
            NumberOfAttempts = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public new static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusData",
            "::Ice::Object"
        };
        #endregion
    }

    /// <summary>
    /// Reads and writes a SecurityStatusChangedServerEvent as a class instance through the public
    /// stream API.
    /// </summary>
    public sealed class SecurityStatusChangedServerEventHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<SecurityStatusChangedServerEvent> _pp;

        public SecurityStatusChangedServerEventHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<SecurityStatusChangedServerEvent>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusChangedServerEvent");
        }

        public static void write(Ice.OutputStream outS__, SecurityStatusChangedServerEvent v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }
        public SecurityStatusChangedServerEvent value
        {
            get
            {
                return _pp.value;
            }
        }
    }

    /// <summary>
    /// Server event that adds a SecurityStatusData to ServerEvent's EventKind and EventData.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SecurityStatusChangedServerEvent : ServerEvent
    {
        /// <summary>
        /// Marshaled as a class reference and filled by Patcher__ when read.
        /// </summary>
        public SecurityStatusData SecurityStatusInfo;

        public SecurityStatusChangedServerEvent()
        {
        }

        /// <summary>
        /// Hands EventKind and EventData to ServerEvent and stores SecurityStatusInfo by reference.
        /// </summary>
        public SecurityStatusChangedServerEvent(string EventKind, Dictionary<string, string> EventData, SecurityStatusData SecurityStatusInfo) : base(EventKind, EventData)
        {
            this.SecurityStatusInfo = SecurityStatusInfo;
        }

        #region Slice type-related members
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            // Index 0, unlike the DeviceAction subclasses: "...SecurityStatusChangedServerEvent"
            // sorts before "...ServerEvent" because "Sec" precedes "Ser".
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }
        #endregion

        #region Marshaling support

        /// <summary>
        /// Writes this type id and the SecurityStatusInfo reference, then ServerEvent's slice
        /// through base.write__.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(SecurityStatusInfo);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                string myId__ = is__.readTypeId();
            }
            is__.startReadSlice();
            // SecurityStatusInfo is set later by Patcher__, not by this call.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusData", this));
            is__.endReadSlice();
            // true makes ServerEvent consume its own type id before reading its slice.
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(SecurityStatusInfo);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                string myId__ = inS__.readTypeId();
            }
            inS__.startSlice();
            // Same deferred assignment for the public stream API.
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusData", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Assigns the decoded SecurityStatusData to the owning event once the stream resolves the
        /// reference.
        /// </summary>
        public sealed class Patcher__ : IceInternal.Patcher<SecurityStatusChangedServerEvent>
        {
            private SecurityStatusChangedServerEvent _instance;
            private string _typeId;

            internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
            {
                // Casts the owner to SecurityStatusChangedServerEvent; any other ObjectImpl throws
                // InvalidCastException here.
                _instance = (SecurityStatusChangedServerEvent)instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    // The cast fails when the decoded object is not a SecurityStatusData.
                    _instance.SecurityStatusInfo = (SecurityStatusData)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusData";
                }
                catch(System.InvalidCastException)
                {
                    // Turns the failed cast into Ice's unexpected-object error, passing the
                    // received object's id.
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }
        }

        /// <summary>
        /// Three ids in ordinal order; this class is first, ServerEvent second, "::Ice::Object"
        /// last.
        /// </summary>
        public new static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusChangedServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };
        #endregion
    }
}
