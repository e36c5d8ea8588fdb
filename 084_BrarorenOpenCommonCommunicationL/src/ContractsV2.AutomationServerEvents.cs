/*
 * Defines data classes for events sent by the server and for a request that carries a notification
 * response, each able to encode its fields to an Ice stream and decode them back. When writing,
 * every class writes its type id and a slice of its own fields, then hands the stream to its base
 * class. Reading consumes the same sequence, so slices nest from the most-derived class down to
 * Ice::Object. Class-valued members and list elements are not assigned directly; patcher objects
 * store each decoded instance once the stream resolves it. Each class keeps an ordinally sorted
 * type-id array that answers type queries by binary search, and the helper classes wrap reading
 * and writing one whole object.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Request payload holding one ExtendedNotificationResponse object; on the wire the response is an
/// object reference inside this class's slice, so reading sets it later through Patcher__ rather
/// than in read__ itself.
/// </summary>
[ComVisible(false)]
public class SendExtendedNotificationResponseRequest : Ice.ObjectImpl
{
    /// <summary>
    /// Set by the second constructor or by Patcher__.patch during a read; neither read__ overload
    /// assigns it directly.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ExtendedNotificationResponse NotificationResponse;

    /// <summary>
    /// Leaves NotificationResponse unset so that a later read__ can fill it in through the patcher.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public SendExtendedNotificationResponseRequest()
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public SendExtendedNotificationResponseRequest(ExtendedNotificationResponse NotificationResponse)
    {
        this.NotificationResponse = NotificationResponse;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool ice_isA(string s)
    {
        // BinarySearch only gives correct answers because ids__ is kept in ordinal order; a
        // missing id yields a negative index and false, while "::Ice::Object" is found at index 1
        // and yields true.
        return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool ice_isA(string s, Ice.Current current__)
    {
        // The Current argument is not used; the result matches the one-argument overload.
        return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string[] ice_ids()
    {
        // Returns the shared static array itself, not a copy, so changing an element would change
        // it for every instance and for ice_isA.
        return ids__;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string[] ice_ids(Ice.Current current__)
    {
        return ids__;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string ice_id()
    {
        // Index 0 holds this class's own id only because it sorts ordinally before
        // "::Ice::Object"; the index follows the sorted position, as the other classes below show.
        return ids__[0];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string ice_id(Ice.Current current__)
    {
        return ids__[0];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static new string ice_staticId()
    {
        return ids__[0];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void write__(IceInternal.BasicStream os__)
    {
        // The order is type id, this class's slice, then the base data through base.write__;
        // read__ consumes the stream in exactly this order, so reordering any step misaligns
        // decoding.
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        // The response goes in as an object reference, which is why the matching read needs a
        // patcher instead of a direct assignment.
        os__.writeObject(NotificationResponse);
        os__.endWriteSlice();
        base.write__(os__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        // The type id is read only when rid__ is true; a caller that has already taken it from the
        // stream passes false, because reading it again would shift every later field.
        if(rid__)
        {
            is__.readTypeId();
        }
        is__.startReadSlice();
        // Nothing is returned here; the Patcher__ gets the expected type id and this instance, and
        // assigns NotificationResponse when the stream resolves the reference.
        is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ExtendedNotificationResponse", this));
        is__.endReadSlice();
        // True is passed because the base class's slice starts with its own type id, which must be
        // consumed before its fields.
        base.read__(is__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void write__(Ice.OutputStream outS__)
    {
        // Same steps as the BasicStream overload, expressed through Ice.OutputStream's startSlice
        // and endSlice.
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        outS__.writeObject(NotificationResponse);
        outS__.endSlice();
        base.write__(outS__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void read__(Ice.InputStream inS__, bool rid__)
    {
        // Mirrors the BasicStream read: optional type id, this slice with the patched response,
        // then the base with true.
        if(rid__)
        {
            inS__.readTypeId();
        }
        inS__.startSlice();
        inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ExtendedNotificationResponse", this));
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Must stay in ordinal order for the BinarySearch in ice_isA; this class's id happens to sort
    /// first, which is why ice_id returns element 0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendExtendedNotificationResponseRequest",
        "::Ice::Object"
    };

    /// <summary>
    /// Receives the decoded object for NotificationResponse once the stream resolves it, and writes
    /// it into the instance given at construction.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class Patcher__ : IceInternal.Patcher<SendExtendedNotificationResponseRequest>
    {
        internal Patcher__(string type, Ice.ObjectImpl instance)
            : base(type)
        {
            // The cast throws InvalidCastException at construction if the instance is not a
            // SendExtendedNotificationResponseRequest.
            _instance = (SendExtendedNotificationResponseRequest)instance;
        }                

        public override void patch(Ice.Object v)
        {
            try
            {
                // An object of another type fails this cast, and the catch reports it through
                // throwUOE together with the received object's own id.
                _instance.NotificationResponse = (ExtendedNotificationResponse)v;
                _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ExtendedNotificationResponse";
            }
            catch(System.InvalidCastException)
            {
                IceInternal.Ex.throwUOE(_typeId, v.ice_id());
            }
        }

        private SendExtendedNotificationResponseRequest _instance;
        private string _typeId;
    }
}

/// <summary>
/// Wraps one AutomationPropertiesChangedServerEvent as a whole object: write passes it straight to
/// writeObject, while reading goes through a ParamPatcher because the stream resolves the object
/// rather than returning it.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class AutomationPropertiesChangedServerEventHelper
{
    public static void write(Ice.OutputStream outS__, AutomationPropertiesChangedServerEvent v__)
    {
        outS__.writeObject(v__);
    }

    /// <summary>
    /// Binds the helper to one input stream and one patcher; read() must run before value can
    /// return anything from this stream.
    /// </summary>
    public AutomationPropertiesChangedServerEventHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<AutomationPropertiesChangedServerEvent>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationPropertiesChangedServerEvent");
    }

    public void read()
    {
        _in.readObject(_pp);
    }

    public AutomationPropertiesChangedServerEvent value
    {
        get
        {
            // Casts whatever the patcher currently holds to the event type.
            return (AutomationPropertiesChangedServerEvent)_pp.value;
        }
    }

    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<AutomationPropertiesChangedServerEvent> _pp;
}

/// <summary>
/// A ServerEvent carrying a list of AutomationProperties objects, encoded as a count followed by
/// one object reference per element; EventKind and EventData are left to the ServerEvent slice.
/// </summary>
[ComVisible(false)]
public class AutomationPropertiesChangedServerEvent : ServerEvent
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public List<AutomationProperties> AutomationProperties;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public AutomationPropertiesChangedServerEvent()
    {
    }

    /// <summary>
    /// Passes EventKind and EventData to ServerEvent and stores the list reference as given,
    /// without copying it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public AutomationPropertiesChangedServerEvent(string EventKind, Dictionary<string, string> EventData, List<AutomationProperties> AutomationProperties) :
        base(EventKind, EventData)
    {
        this.AutomationProperties = AutomationProperties;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool ice_isA(string s)
    {
        // Three ids are searched, so asking for the ServerEvent id finds index 1 and returns true,
        // letting this object answer as its base type as well.
        return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool ice_isA(string s, Ice.Current current__)
    {
        return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string[] ice_ids()
    {
        return ids__;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string[] ice_ids(Ice.Current current__)
    {
        return ids__;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string ice_id()
    {
        return ids__[0];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string ice_id(Ice.Current current__)
    {
        return ids__[0];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public new static string ice_staticId()
    {
        return ids__[0];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void write__(IceInternal.BasicStream os__)
    {
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        // A null list is written as size 0, so after a round trip the reader gets an empty list,
        // not null: null in, a list with Count 0 out.
        if(AutomationProperties == null)
        {
            os__.writeSize(0);
        }
        else
        {
            os__.writeSize(AutomationProperties.Count);
            // Elements are written in list order as object references; the reader restores that
            // order because each ListPatcher carries its index.
            for(int ix__ = 0; ix__ < AutomationProperties.Count; ++ix__)
            {
                os__.writeObject(AutomationProperties[ix__]);
            }
        }
        os__.endWriteSlice();
        base.write__(os__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        if(rid__)
        {
            is__.readTypeId();
        }
        is__.startReadSlice();
        // The 4 is the smallest encoded size of one element, letting the stream check the count
        // against the bytes left: a count of 1000 needs at least 4000 more bytes, otherwise the
        // stream rejects it instead of allocating.
        int sz__ = is__.readAndCheckSeqSize(4);
        // Sets capacity only; the list starts empty, and each ListPatcher is given this list and
        // its index ix__ so the resolved object lands in that slot.
        AutomationProperties = new List<AutomationProperties>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            IceInternal.ListPatcher<AutomationProperties> _ip___1 = new IceInternal.ListPatcher<AutomationProperties>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationProperties", AutomationProperties, ix__);
            is__.readObject(_ip___1);
        }
        is__.endReadSlice();
        // Passes true because the ServerEvent slice that follows begins with its own type id.
        base.read__(is__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        // Same null handling as the BasicStream write, so both paths send size 0 for a missing
        // list.
        if(AutomationProperties == null)
        {
            outS__.writeSize(0);
        }
        else
        {
            outS__.writeSize(AutomationProperties.Count);
            for(int ix__ = 0; ix__ < AutomationProperties.Count; ++ix__)
            {
                outS__.writeObject(AutomationProperties[ix__]);
            }
        }
        outS__.endSlice();
        base.write__(outS__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void read__(Ice.InputStream inS__, bool rid__)
    {
        if(rid__)
        {
            inS__.readTypeId();
        }
        inS__.startSlice();
        // Same count check as the BasicStream read; a count of 0 leaves an empty, non-null list.
        int sz__ = inS__.readAndCheckSeqSize(4);
        AutomationProperties = new List<AutomationProperties>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            IceInternal.ListPatcher<AutomationProperties> _ip___1 = new IceInternal.ListPatcher<AutomationProperties>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationProperties", AutomationProperties, ix__);
            inS__.readObject(_ip___1);
        }
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Ordinal order: this class, then ServerEvent, then ::Ice::Object; ice_id takes element 0
    /// because "AutomationProperties..." sorts before "ServerEvent".
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationPropertiesChangedServerEvent",
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
        "::Ice::Object"
    };
}

/// <summary>
/// Same wrapper pattern as the helper above, for ServerNotificationRaisedServerEvent: writeObject
/// on write, ParamPatcher plus read() then value on read.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class ServerNotificationRaisedServerEventHelper
{
    public static void write(Ice.OutputStream outS__, ServerNotificationRaisedServerEvent v__)
    {
        outS__.writeObject(v__);
    }

    public ServerNotificationRaisedServerEventHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<ServerNotificationRaisedServerEvent>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerNotificationRaisedServerEvent");
    }

    public void read()
    {
        _in.readObject(_pp);
    }

    public ServerNotificationRaisedServerEvent value
    {
        get
        {
            return (ServerNotificationRaisedServerEvent)_pp.value;
        }
    }

    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<ServerNotificationRaisedServerEvent> _pp;
}

/// <summary>
/// A ServerEvent carrying a list of ExtendedNotificationData objects, using the same
/// count-then-references encoding as the other list events.
/// </summary>
[ComVisible(false)]
public class ServerNotificationRaisedServerEvent : ServerEvent
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public List<ExtendedNotificationData> NotificationsData;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ServerNotificationRaisedServerEvent()
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ServerNotificationRaisedServerEvent(string EventKind, Dictionary<string, string> EventData, List<ExtendedNotificationData> NotificationsData) :
        base(EventKind, EventData)
    {
        this.NotificationsData = NotificationsData;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool ice_isA(string s)
    {
        return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool ice_isA(string s, Ice.Current current__)
    {
        return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string[] ice_ids()
    {
        return ids__;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string[] ice_ids(Ice.Current current__)
    {
        return ids__;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string ice_id()
    {
        // Index 1, not 0: in the sorted ids__ the ServerEvent id comes first because "ServerEvent"
        // sorts before "ServerNotificationRaisedServerEvent" ('E' before 'N'), so this class's own
        // id is the second entry.
        return ids__[1];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string ice_id(Ice.Current current__)
    {
        return ids__[1];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static new string ice_staticId()
    {
        // Both write__ overloads write this value as the type id, so they depend on the same index
        // 1.
        return ids__[1];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void write__(IceInternal.BasicStream os__)
    {
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        // A null list is sent as size 0 and comes back as an empty list.
        if(NotificationsData == null)
        {
            os__.writeSize(0);
        }
        else
        {
            os__.writeSize(NotificationsData.Count);
            for(int ix__ = 0; ix__ < NotificationsData.Count; ++ix__)
            {
                os__.writeObject(NotificationsData[ix__]);
            }
        }
        os__.endWriteSlice();
        base.write__(os__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        if(rid__)
        {
            is__.readTypeId();
        }
        is__.startReadSlice();
        // A count of 2 needs at least 8 bytes remaining at the 4-byte minimum per element, or the
        // stream rejects it.
        int sz__ = is__.readAndCheckSeqSize(4);
        NotificationsData = new List<ExtendedNotificationData>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            // Each element gets its own ListPatcher bound to index ix__, so references resolved
            // later still fill the right position.
            IceInternal.ListPatcher<ExtendedNotificationData> _ip___1 = new IceInternal.ListPatcher<ExtendedNotificationData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ExtendedNotificationData", NotificationsData, ix__);
            is__.readObject(_ip___1);
        }
        is__.endReadSlice();
        base.read__(is__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        if(NotificationsData == null)
        {
            outS__.writeSize(0);
        }
        else
        {
            outS__.writeSize(NotificationsData.Count);
            for(int ix__ = 0; ix__ < NotificationsData.Count; ++ix__)
            {
                outS__.writeObject(NotificationsData[ix__]);
            }
        }
        outS__.endSlice();
        base.write__(outS__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void read__(Ice.InputStream inS__, bool rid__)
    {
        if(rid__)
        {
            inS__.readTypeId();
        }
        inS__.startSlice();
        // Same check and patcher-per-index scheme as the BasicStream read above.
        int sz__ = inS__.readAndCheckSeqSize(4);
        NotificationsData = new List<ExtendedNotificationData>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            IceInternal.ListPatcher<ExtendedNotificationData> _ip___1 = new IceInternal.ListPatcher<ExtendedNotificationData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ExtendedNotificationData", NotificationsData, ix__);
            inS__.readObject(_ip___1);
        }
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Keep this ordinal order; moving this class's id to the front would break both BinarySearch
    /// and the index 1 that ice_id relies on.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerNotificationRaisedServerEvent",
        "::Ice::Object"
    };
}

/// <summary>
/// Wraps one ExtendedNotificationDoneServerEvent: writeObject on write, and on read a ParamPatcher
/// registered by read() whose result value casts.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class ExtendedNotificationDoneServerEventHelper
{
    public static void write(Ice.OutputStream outS__, ExtendedNotificationDoneServerEvent v__)
    {
        outS__.writeObject(v__);
    }

    public ExtendedNotificationDoneServerEventHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<ExtendedNotificationDoneServerEvent>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ExtendedNotificationDoneServerEvent");
    }

    public void read()
    {
        _in.readObject(_pp);
    }

    public ExtendedNotificationDoneServerEvent value
    {
        get
        {
            return (ExtendedNotificationDoneServerEvent)_pp.value;
        }
    }

    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<ExtendedNotificationDoneServerEvent> _pp;
}

/// <summary>
/// A ServerEvent carrying plain notification id strings, so unlike the other events its list is
/// encoded as a string sequence and needs no patchers.
/// </summary>
[ComVisible(false)]
public class ExtendedNotificationDoneServerEvent : ServerEvent
{
    /// <summary>
    /// List of ids; null is allowed when writing and is encoded as an empty sequence.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public List<string> NotificationIds;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ExtendedNotificationDoneServerEvent()
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ExtendedNotificationDoneServerEvent(string EventKind, Dictionary<string, string> EventData, List<string> NotificationIds) :
        base(EventKind, EventData)
    {
        this.NotificationIds = NotificationIds;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool ice_isA(string s)
    {
        return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool ice_isA(string s, Ice.Current current__)
    {
        return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string[] ice_ids()
    {
        return ids__;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string[] ice_ids(Ice.Current current__)
    {
        return ids__;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string ice_id()
    {
        return ids__[0];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string ice_id(Ice.Current current__)
    {
        return ids__[0];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static new string ice_staticId()
    {
        return ids__[0];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void write__(IceInternal.BasicStream os__)
    {
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        // BasicStream takes the count separately; a null list is passed with count 0, so it is
        // written as an empty sequence.
        os__.writeStringSeq(NotificationIds == null ? 0 : NotificationIds.Count, NotificationIds);
        os__.endWriteSlice();
        base.write__(os__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        if(rid__)
        {
            is__.readTypeId();
        }
        is__.startReadSlice();
        // readStringSeq assigns the field through its out parameter, replacing any list it held
        // before.
        is__.readStringSeq(out NotificationIds);
        is__.endReadSlice();
        base.read__(is__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        // Ice.OutputStream takes an array, so the list is copied with ToArray, and a null list is
        // passed on as null.
        outS__.writeStringSeq(NotificationIds == null ? null : NotificationIds.ToArray());
        outS__.endSlice();
        base.write__(outS__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void read__(Ice.InputStream inS__, bool rid__)
    {
        if(rid__)
        {
            inS__.readTypeId();
        }
        inS__.startSlice();
        // NotificationIds becomes a new List copied from the array the stream returns, separate
        // from any list held before.
        NotificationIds = new List<string>(inS__.readStringSeq());
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Ordinal order puts this class's id first, ahead of ServerEvent, so ice_id uses element 0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ExtendedNotificationDoneServerEvent",
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
        "::Ice::Object"
    };
}

/// <summary>
/// Same helper pattern for ScheduledInstanceChangedServerEvent: write sends the object, read()
/// registers the patcher, value casts its result.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class ScheduledInstanceChangedServerEventHelper
{
    public static void write(Ice.OutputStream outS__, ScheduledInstanceChangedServerEvent v__)
    {
        outS__.writeObject(v__);
    }

    public ScheduledInstanceChangedServerEventHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<ScheduledInstanceChangedServerEvent>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ScheduledInstanceChangedServerEvent");
    }

    public void read()
    {
        _in.readObject(_pp);
    }

    public ScheduledInstanceChangedServerEvent value
    {
        get
        {
            return (ScheduledInstanceChangedServerEvent)_pp.value;
        }
    }

    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<ScheduledInstanceChangedServerEvent> _pp;
}

/// <summary>
/// A ServerEvent carrying a list of Instance objects; both writes send the count and then each
/// element as a reference, and both reads rebuild the list with one ListPatcher per index.
/// </summary>
[ComVisible(false)]
public class ScheduledInstanceChangedServerEvent : ServerEvent
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public List<Instance> Instances;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ScheduledInstanceChangedServerEvent()
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public ScheduledInstanceChangedServerEvent(string EventKind, Dictionary<string, string> EventData, List<Instance> Instances) :
        base(EventKind, EventData)
    {
        this.Instances = Instances;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool ice_isA(string s)
    {
        return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override bool ice_isA(string s, Ice.Current current__)
    {
        return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string[] ice_ids()
    {
        return ids__;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string[] ice_ids(Ice.Current current__)
    {
        return ids__;
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string ice_id()
    {
        return ids__[0];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override string ice_id(Ice.Current current__)
    {
        return ids__[0];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static new string ice_staticId()
    {
        return ids__[0];
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void write__(IceInternal.BasicStream os__)
    {
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        // Null becomes size 0, so a reader never sees a null Instances after decoding.
        if(Instances == null)
        {
            os__.writeSize(0);
        }
        else
        {
            os__.writeSize(Instances.Count);
            for(int ix__ = 0; ix__ < Instances.Count; ++ix__)
            {
                os__.writeObject(Instances[ix__]);
            }
        }
        os__.endWriteSlice();
        base.write__(os__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        if(rid__)
        {
            is__.readTypeId();
        }
        is__.startReadSlice();
        // At 4 bytes minimum per element, a count of 3 needs at least 12 bytes left in the stream.
        int sz__ = is__.readAndCheckSeqSize(4);
        Instances = new List<Instance>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            // The patcher holds the list and index ix__, so the Instance resolved later is placed
            // at that position.
            IceInternal.ListPatcher<Instance> _ip___1 = new IceInternal.ListPatcher<Instance>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Instance", Instances, ix__);
            is__.readObject(_ip___1);
        }
        is__.endReadSlice();
        base.read__(is__, true);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        if(Instances == null)
        {
            outS__.writeSize(0);
        }
        else
        {
            outS__.writeSize(Instances.Count);
            for(int ix__ = 0; ix__ < Instances.Count; ++ix__)
            {
                outS__.writeObject(Instances[ix__]);
            }
        }
        outS__.endSlice();
        base.write__(outS__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public override void read__(Ice.InputStream inS__, bool rid__)
    {
        if(rid__)
        {
            inS__.readTypeId();
        }
        inS__.startSlice();
        // Same count check and per-index patching as the BasicStream overload.
        int sz__ = inS__.readAndCheckSeqSize(4);
        Instances = new List<Instance>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            IceInternal.ListPatcher<Instance> _ip___1 = new IceInternal.ListPatcher<Instance>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Instance", Instances, ix__);
            inS__.readObject(_ip___1);
        }
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Ordinal order: "ScheduledInstance..." sorts before "ServerEvent" ('c' before 'e'), so this
    /// class's id is element 0.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ScheduledInstanceChangedServerEvent",
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
        "::Ice::Object"
    };
}

/// <summary>
/// Reads and writes a TriggerException value as a class object: write passes it to writeObject,
/// read() hands a ParamPatcher to readObject, and value casts the patched result.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class TriggerExceptionHelper
{
    public static void write(Ice.OutputStream outS__, TriggerException v__)
    {
        outS__.writeObject(v__);
    }

    public TriggerExceptionHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<TriggerException>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TriggerException");
    }

    public void read()
    {
        // Only registers the patcher with the stream; value reads from _pp afterwards, so callers
        // need read() first.
        _in.readObject(_pp);
    }

    public TriggerException value
    {
        get
        {
            return (TriggerException)_pp.value;
        }
    }

    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<TriggerException> _pp;
}

}
