/*
 * Suppresses the missing-XML-documentation warning, then defines Ice class types for the
 * ContractsV2 contract: a result that carries a list of ephemeride entries plus a result
 * container, three events derived from ServerEvent, stream helpers for them, and a typed proxy
 * helper for ControllerStatusData. Each class answers type queries from its static ids__ array. It
 * marshals itself one slice at a time: write__ emits its own type id and fields and then calls the
 * base, and read__ consumes them in the same order. Class-typed fields are not assigned directly
 * while reading; the stream receives a patcher that later stores the decoded instance into the
 * field or list slot.
 */
#pragma warning disable 1591

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System.Collections;

    /// <summary>
    /// The container object for the communication with the server application
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class GetEphemeridesResult : global::Ice.ObjectImpl
    {
        /// <summary>
        /// Sequence of class references. A null list is sent as size 0, so the receiver always gets
        /// an empty list, never null.
        /// </summary>
        public System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.EphemerideInfoData> EphemerideInfos;

        /// <summary>
        /// Filled during reading through Patcher__ rather than by direct assignment, because it is
        /// a class reference resolved by the stream.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer RequestResult;

        /// <summary>
        /// Initializes a new instance of the <see cref="GetEphemeridesResult" /> class.
        /// </summary>
        public GetEphemeridesResult()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GetEphemeridesResult" /> class using all field values as constructor parameters.
        /// </summary>
        /// <param name="EphemerideInfos">Contains the ephemeride information data.</param>
        /// <param name="RequestResult">Contains the request statuses of the request method. So, the client knows how the call was processed
        ///     by the server.</param>
        public GetEphemeridesResult(System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.EphemerideInfoData> EphemerideInfos, Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer RequestResult)
        {
            // Both references are stored as given, with no copy and no null check; the list is
            // shared with the caller.
            this.EphemerideInfos = EphemerideInfos;
            this.RequestResult = RequestResult;
        }

        /// <summary>
        /// Ice type check: true when s is this type's id or any inherited id. Array.BinarySearch
        /// only works because ids__ is kept in ordinal sorted order.
        /// </summary>
        public override bool ice_isA(string s)
        {
            // With the ordinal comparer, "::Braroren::…" sorts before "::Ice::Object" ('B' < 'I'),
            // so both entries are found; an unsorted array could make a valid id return false.
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Returns the shared static array itself, so a caller that modifies it would change every
        /// later ice_isA and ice_id answer.
        /// </summary>
        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Index 0 holds this class's own id here; in each class of this file the index must point
        /// at that class's entry inside the sorted array.
        /// </summary>
        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        /// <summary>
        /// Static version used while marshalling, so the written type id does not depend on a
        /// virtual call.
        /// </summary>
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Marshals through the internal BasicStream. The order is type id, start of slice, this
        /// class's fields, end of slice, then the base slice; read__ must consume them in exactly
        /// this order.
        /// </summary>
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // A null list and an empty list both produce size 0 on the wire.
            if(EphemerideInfos == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(EphemerideInfos.Count);
                foreach(Braroren.Open.Common.CommunicationLayer.ContractsV2.EphemerideInfoData elem in EphemerideInfos)
                {
                    // Each element is written as an object reference, so shared or null elements
                    // are encoded by reference, not inlined.
                    os__.writeObject(elem);
                }
            }
            // Written after the sequence. Swapping these two writes without also changing read__
            // would misalign every following field.
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            // The base slice follows, which gives the derived-to-base order Ice uses to slice
            // unknown derived types.
            base.write__(os__);
        }

        /// <summary>
        /// rid__ says whether the type id still needs to be consumed. The stream may already have
        /// read it to choose the class, and then it passes false.
        /// </summary>
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // The value 4 is the minimum encoded size of one element, so a declared count that the
            // remaining bytes cannot hold is rejected before the list is allocated. For example,
            // 1000 elements need at least 4000 bytes.
            int sz__ = is__.readAndCheckSeqSize(4);
            // A new list replaces any existing one. The capacity is preallocated and the elements
            // arrive through the patchers below.
            EphemerideInfos = new System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.EphemerideInfoData>(sz__);
            for(int i__ = 0; i__ < sz__; ++i__)
            {
                // One ListPatcher per index. The stream stores the decoded EphemerideInfoData into
                // slot i__ when it resolves the reference, rather than here.
                global::IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.EphemerideInfoData> spxEphemerideInfos = new global::IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.EphemerideInfoData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideInfoData", EphemerideInfos, i__);
                is__.readObject(spxEphemerideInfos);
            }
            // RequestResult is set indirectly. Patcher__ receives the decoded object and assigns
            // it to this instance.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            is__.endReadSlice();
            // true is passed because the base slice was written with its own type id by
            // base.write__, and it must be consumed.
            base.read__(is__, true);
        }

        /// <summary>
        /// Same layout as the BasicStream overload, but for the public OutputStream API. Both
        /// write__ overloads and both read__ overloads must stay in step.
        /// </summary>
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(EphemerideInfos == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(EphemerideInfos.Count);
                foreach(Braroren.Open.Common.CommunicationLayer.ContractsV2.EphemerideInfoData elem in EphemerideInfos)
                {
                    outS__.writeObject(elem);
                }
            }
            outS__.writeObject(RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Mirror of the BasicStream read__ for the public InputStream API, with the same slice and
        /// field order.
        /// </summary>
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            int sz__ = inS__.readAndCheckSeqSize(4);
            EphemerideInfos = new System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.EphemerideInfoData>(sz__);
            for(int i__ = 0; i__ < sz__; ++i__)
            {
                global::IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.EphemerideInfoData> spxEphemerideInfos = new global::IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.EphemerideInfoData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideInfoData", EphemerideInfos, i__);
                inS__.readObject(spxEphemerideInfos);
            }
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Must stay sorted ordinally for ice_isA's binary search, and index 0 must remain this
        /// type's own id for ice_id and ice_staticId.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetEphemeridesResult",
            "::Ice::Object"
        };

        /// <summary>
        /// Receives the decoded ResultContainer from the stream and stores it into the owning
        /// GetEphemeridesResult.
        /// </summary>
        public sealed class Patcher__ : IceInternal.Patcher<GetEphemeridesResult>
        {
            /// <summary>
            /// The cast throws InvalidCastException if the instance is not a GetEphemeridesResult.
            /// </summary>
            internal Patcher__(string type, global::Ice.ObjectImpl instance) : base(type)
            {
                _instance = (GetEphemeridesResult)instance;
            }

            /// <summary>
            /// Called by the stream once the referenced object is decoded; v is the instance to
            /// store.
            /// </summary>
            public override void patch(Ice.Object v)
            {
                try
                {
                    // A null v casts successfully and leaves RequestResult null.
                    _instance.RequestResult = (Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                }
                catch(System.InvalidCastException)
                {
                    // A decoded object of an incompatible class is reported through throwUOE,
                    // using the received object's own ice_id.
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private GetEphemeridesResult _instance;
            private string _typeId;
        }
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Helper class for reading a MediaCouplerStateChangedServerEvent instance
    /// from an input stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class MediaCouplerStateChangedServerEventHelper
    {
        /// <summary>
        /// Constructs a new helper using the specified stream from which to unmarshal the instance.
        /// </summary> 
        /// <param name="inS__">The stream from which to unmarshal the instance.</param>
        public
        MediaCouplerStateChangedServerEventHelper(Ice.InputStream inS__)
        {
            // Keeps the stream for the later read() call; construction reads nothing.
            _in = inS__;
            // The patcher is created with the expected type id, and it holds the decoded instance
            // once the stream resolves it.
            _pp = new IceInternal.ParamPatcher<MediaCouplerStateChangedServerEvent>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MediaCouplerStateChangedServerEvent");
        }

        /// <summary>
        /// Writes a MediaCouplerStateChangedServerEvent instance to the stream.
        /// </summary>
        /// <param name="outS__">The stream to write into.</param>
        public static void
        write(Ice.OutputStream outS__, MediaCouplerStateChangedServerEvent v__)
        {
            // Writes only an object reference; the instance itself is marshalled by the stream
            // through its write__.
            outS__.writeObject(v__);
        }

        /// <summary>
        /// Extracts the instance from the stream.
        /// </summary>
        public void read()
        {
            // Registers the patcher with the stream. The instance may be assigned later, when the
            // stream resolves references, not necessarily before this call returns.
            _in.readObject(_pp);
        }

        /// <summary>
        /// The instance read from the input stream.
        /// </summary>
        /// <returns>The MediaCouplerStateChangedServerEvent instance.</returns>
        public MediaCouplerStateChangedServerEvent value
        {
            get
            {
                // Casts whatever the patcher currently holds, so it should be read only after the
                // stream has resolved the instance.
                return (MediaCouplerStateChangedServerEvent)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<MediaCouplerStateChangedServerEvent> _pp;
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class MediaCouplerStateChangedServerEvent : Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerEvent
    {
        /// <summary>
        /// Sent as a 32-bit integer in this class's own slice, ahead of the ServerEvent slice.
        /// </summary>
        public int State;

        public MediaCouplerStateChangedServerEvent()
        {
        }

        public MediaCouplerStateChangedServerEvent(string EventKind, System.Collections.Generic.Dictionary<string, string> EventData, int State)
            : base(EventKind, EventData)
        {
            this.State = State;
        }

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

        /// <summary>
        /// Writes this class's slice holding only State, then calls ServerEvent's write__ for
        /// EventKind and EventData.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // A primitive is written directly, so no patcher is needed on the read side.
            os__.writeInt(State);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Reads State inside its slice, then lets ServerEvent read its slice.
        /// </summary>
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            State = is__.readInt();
            is__.endReadSlice();
            // true because the ServerEvent slice carries its own type id.
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(State);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            State = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Three ids in ordinal order: "…::MediaCoupler…" sorts before "…::ServerEvent", and both
        /// sort before "::Ice::Object". Index 0 is this type's own id.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MediaCouplerStateChangedServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Helper class for reading a ServerInfoDataChangedServerEvent instance
    /// from an input stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerInfoDataChangedServerEventHelper
    {
        /// <summary>
        /// Constructs a new helper using the specified stream from which to unmarshal the instance.
        /// </summary> 
        /// <param name="inS__">The stream from which to unmarshal the instance.</param>
        public
        ServerInfoDataChangedServerEventHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ServerInfoDataChangedServerEvent>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataChangedServerEvent");
        }

        /// <summary>
        /// Writes a ServerInfoDataChangedServerEvent instance to the stream.
        /// </summary>
        /// <param name="outS__">The stream to write into.</param>
        public static void
        write(Ice.OutputStream outS__, ServerInfoDataChangedServerEvent v__)
        {
            outS__.writeObject(v__);
        }

        /// <summary>
        /// Extracts the instance from the stream.
        /// </summary>
        public void read()
        {
            _in.readObject(_pp);
        }

        /// <summary>
        /// The instance read from the input stream.
        /// </summary>
        /// <returns>The ServerInfoDataChangedServerEvent instance.</returns>
        public ServerInfoDataChangedServerEvent value
        {
            get
            {
                return (ServerInfoDataChangedServerEvent)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ServerInfoDataChangedServerEvent> _pp;
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class ServerInfoDataChangedServerEvent : Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerEvent
    {
        /// <summary>
        /// Class reference, so it is filled through Patcher__ while reading.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerInfoData ServerInfo;

        public ServerInfoDataChangedServerEvent()
        {
        }

        public ServerInfoDataChangedServerEvent(string EventKind, System.Collections.Generic.Dictionary<string, string> EventData, Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerInfoData ServerInfo)
            : base(EventKind, EventData)
        {
            this.ServerInfo = ServerInfo;
        }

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
        /// Index 1, not 0, because in ordinal order "…::ServerEvent" ('E') sorts before
        /// "…::ServerInfoDataChangedServerEvent" ('I'). This class's own id lands in the second
        /// position of the sorted array.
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
        /// Also returns ids__[1], so the type id written on the wire matches ice_id.
        /// </summary>
        public static new string ice_staticId()
        {
            return ids__[1];
        }

        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // A reference write; a null ServerInfo is encoded as a null reference.
            os__.writeObject(ServerInfo);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // The patcher stores the decoded ServerInfoData into this event when the stream
            // resolves it.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoData", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(ServerInfo);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoData", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Sorted order decides the indexes used above. Inserting or renaming an entry means
        /// rechecking which index holds this type's id.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataChangedServerEvent",
            "::Ice::Object"
        };

        /// <summary>
        /// Receives the decoded ServerInfoData and assigns it to the owning event.
        /// </summary>
        public sealed class Patcher__ : IceInternal.Patcher<ServerInfoDataChangedServerEvent>
        {
            internal Patcher__(string type, global::Ice.ObjectImpl instance) : base(type)
            {
                _instance = (ServerInfoDataChangedServerEvent)instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    // An incompatible decoded class raises InvalidCastException, which is handled
                    // below.
                    _instance.ServerInfo = (Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerInfoData)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoData";
                }
                catch(System.InvalidCastException)
                {
                    // Reports the type mismatch through throwUOE with the received object's id.
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private ServerInfoDataChangedServerEvent _instance;
            private string _typeId;
        }
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Helper class for reading an EphemerideChangedServerEvent instance
    /// from an input stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class EphemerideChangedServerEventHelper
    {
        /// <summary>
        /// Constructs a new helper using the specified stream from which to unmarshal the instance.
        /// </summary> 
        /// <param name="inS__">The stream from which to unmarshal the instance.</param>
        public
        EphemerideChangedServerEventHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<EphemerideChangedServerEvent>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideChangedServerEvent");
        }

        /// <summary>
        /// Writes a EphemerideChangedServerEvent instance to the stream.
        /// </summary>
        /// <param name="outS__">The stream to write into.</param>
        public static void
        write(Ice.OutputStream outS__, EphemerideChangedServerEvent v__)
        {
            outS__.writeObject(v__);
        }

        /// <summary>
        /// Extracts the instance from the stream.
        /// </summary>
        public void read()
        {
            _in.readObject(_pp);
        }

        /// <summary>
        /// The instance read from the input stream.
        /// </summary>
        /// <returns>The EphemerideChangedServerEvent instance.</returns>
        public EphemerideChangedServerEvent value
        {
            get
            {
                return (EphemerideChangedServerEvent)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<EphemerideChangedServerEvent> _pp;
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class EphemerideChangedServerEvent : Braroren.Open.Common.CommunicationLayer.ContractsV2.ServerEvent
    {
        /// <summary>
        /// Filled through Patcher__ while reading, like the other class references in this file.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.EphemerideInfoData EphemerideInfo;

        public EphemerideChangedServerEvent()
        {
        }

        public EphemerideChangedServerEvent(string EventKind, System.Collections.Generic.Dictionary<string, string> EventData, Braroren.Open.Common.CommunicationLayer.ContractsV2.EphemerideInfoData EphemerideInfo)
            : base(EventKind, EventData)
        {
            this.EphemerideInfo = EphemerideInfo;
        }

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

        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // Written as a reference inside this class's slice, before the ServerEvent slice.
            os__.writeObject(EphemerideInfo);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // The stream later calls Patcher__.patch with the decoded EphemerideInfoData.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideInfoData", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(EphemerideInfo);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideInfoData", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// "…::EphemerideChanged…" sorts before "…::ServerEvent", so this type's id is at index 0,
        /// where ice_id expects it.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideChangedServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };

        /// <summary>
        /// Receives the decoded EphemerideInfoData for the owning event.
        /// </summary>
        public sealed class Patcher__ : IceInternal.Patcher<EphemerideChangedServerEvent>
        {
            internal Patcher__(string type, global::Ice.ObjectImpl instance) : base(type)
            {
                _instance = (EphemerideChangedServerEvent)instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    // A null reference casts successfully and leaves EphemerideInfo null.
                    _instance.EphemerideInfo = (Braroren.Open.Common.CommunicationLayer.ContractsV2.EphemerideInfoData)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideInfoData";
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private EphemerideChangedServerEvent _instance;
            private string _typeId;
        }
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Helper class for reading a ServerServant instance
    /// from an input stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ServerServantHelper
    {
        /// <summary>
        /// Constructs a new helper using the specified stream from which to unmarshal the instance.
        /// </summary> 
        /// <param name="inS__">The stream from which to unmarshal the instance.</param>
        public
        ServerServantHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ServerServant>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerServant");
        }

        /// <summary>
        /// Writes a ServerServant instance to the stream.
        /// </summary>
        /// <param name="outS__">The stream to write into.</param>
        public static void
        write(Ice.OutputStream outS__, ServerServant v__)
        {
            outS__.writeObject(v__);
        }

        /// <summary>
        /// Extracts the instance from the stream.
        /// </summary>
        public void read()
        {
            // Same deferred-patcher pattern as the other helpers. value is meaningful once the
            // stream has resolved the ServerServant.
            _in.readObject(_pp);
        }

        /// <summary>
        /// The instance read from the input stream.
        /// </summary>
        /// <returns>The ServerServant instance.</returns>
        public ServerServant value
        {
            get
            {
                // Casts the patcher's stored object to ServerServant.
                return (ServerServant)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ServerServant> _pp;
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System.Collections;

    /// <summary>
    /// Controller specific status. 
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ControllerStatusDataPrxHelper : Ice.ObjectPrxHelperBase, ControllerStatusDataPrx
    {
        /// <summary>
        /// Null in, null out. An already-typed proxy is returned as is. Otherwise a remote ice_isA
        /// call decides whether to wrap the proxy; a false answer returns null.
        /// </summary>
        public static new ControllerStatusDataPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ControllerStatusDataPrx d = b as ControllerStatusDataPrx;
            // The ice_isA call goes to the server only when the local type test fails.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                ControllerStatusDataPrxHelper h = new ControllerStatusDataPrxHelper();
                // Copies the target and settings of b into a fresh typed proxy; b itself is not
                // changed.
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Same as the overload above, but the request context ctx is sent with the remote ice_isA
        /// call.
        /// </summary>
        public static new ControllerStatusDataPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ControllerStatusDataPrx d = b as ControllerStatusDataPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                ControllerStatusDataPrxHelper h = new ControllerStatusDataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Checks a facet of the target. It always builds a facet proxy and asks the server, even
        /// when b is already typed.
        /// </summary>
        public static new ControllerStatusDataPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                // A missing facet raises FacetNotExistException. That is caught, and the method
                // then falls through to return null.
                if(bb.ice_isA(ice_staticId()))
                {
                    ControllerStatusDataPrxHelper h = new ControllerStatusDataPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // Reached when the facet does not support this type or does not exist.
            return null;
        }

        /// <summary>
        /// Facet check that also sends the context ctx.
        /// </summary>
        public static new ControllerStatusDataPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    ControllerStatusDataPrxHelper h = new ControllerStatusDataPrxHelper();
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
        /// No server call: the proxy is wrapped without verifying its type, so a wrong type shows
        /// up only on later invocations.
        /// </summary>
        public static new ControllerStatusDataPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ControllerStatusDataPrx d = b as ControllerStatusDataPrx;
            if(d == null)
            {
                ControllerStatusDataPrxHelper h = new ControllerStatusDataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Always returns a new typed proxy for facet f, with no remote check and no reuse of an
        /// existing typed proxy.
        /// </summary>
        public static new ControllerStatusDataPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            ControllerStatusDataPrxHelper h = new ControllerStatusDataPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Used by checkedCast as the type id sent in ice_isA.
        /// </summary>
        public new static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Delegate for marshalled remote invocations.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ControllerStatusDataDelM_();
        }

        /// <summary>
        /// Delegate for direct collocated dispatch.
        /// </summary>
        protected override global::Ice.ObjectDelD_ createDelegateD__()
        {
            return new ControllerStatusDataDelD_();
        }

        /// <summary>
        /// Writes the proxy as a reference; the remote object is not sent.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, ControllerStatusDataPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// A null proxy on the wire yields null. Otherwise the proxy is wrapped without a type
        /// check.
        /// </summary>
        public static ControllerStatusDataPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ControllerStatusDataPrxHelper result = new ControllerStatusDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Public OutputStream counterpart of write__.
        /// </summary>
        public static void write(Ice.OutputStream outS__, ControllerStatusDataPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Public InputStream counterpart of read__; it also returns null for a null proxy.
        /// </summary>
        public static ControllerStatusDataPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ControllerStatusDataPrxHelper result = new ControllerStatusDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        /// <summary>
        /// Index 0 is the ControllerStatusData type id used by ice_staticId.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ControllerStatusData",
            "::Ice::Object"
        };
    }
}
