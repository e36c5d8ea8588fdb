#pragma warning disable 1591

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;
    using Ice;

    /// <summary>
    /// Represents an exception to a single occurrence of a trigger.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class TriggerException : global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Instance
    {
        /// <summary>
        /// Marshaled in this class's own slice, which comes before the Instance base slice on the
        /// wire, so this integer precedes the base fields.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public int Id;

        /// <summary>
        /// Leaves Id at 0 and the base fields at their defaults; read__ fills them when an instance
        /// is decoded from a stream.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public TriggerException()
        {
        }

        /// <summary>
        /// The first four arguments go to the Instance base constructor, so one call sets both this
        /// slice and the base slice.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public TriggerException(string PatternId, string OriginalDate, string ScheduledDate, int State, int Id) : base(PatternId, OriginalDate, ScheduledDate, State)
        {
            this.Id = Id;
        }

        /// <summary>
        /// Binary search over ids__ works only because that array is kept in ordinal sorted order;
        /// the query is true for this id, the Instance base id and Ice::Object, and false for any
        /// other string.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Same lookup as the overload above; the dispatch context in current__ is not used.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Returns the shared static array itself rather than a copy.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        /// <summary>
        /// Context-taking twin of ice_ids; current__ is ignored.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Index 1 holds this class's own id because, in ordinal order, the id ending in Instance
        /// sorts before the one ending in TriggerException, and both start with "::Braroren", which
        /// sorts before "::Ice".
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[1];
        }

        /// <summary>
        /// Same result as ice_id(); the context argument is not consulted.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[1];
        }

        /// <summary>
        /// Hides the base class's static id so that writing code in this class tags its slice with
        /// this id and not the base's.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[1];
        }

        /// <summary>
        /// Layout is type id, then a slice holding only Id, then whatever base.write__ appends for
        /// Instance; any reader must consume items in this order.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // Written as a 4-byte integer, read back by readInt at the same position.
            os__.writeInt(Id);
            os__.endWriteSlice();
            // Called last so that the base slice follows this one, matching the base.read__ call
            // at the end of read__.
            base.write__(os__);
        }

        /// <summary>
        /// Mirrors write__. rid__ says whether this class's type id is still unread in the stream;
        /// when the caller has already consumed it to pick the class, it passes false and the id is
        /// skipped here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            // Slice boundaries must match the startWriteSlice/endWriteSlice pair used when
            // writing, or the stream position drifts.
            is__.startReadSlice();
            Id = is__.readInt();
            is__.endReadSlice();
            // Passes true because base.write__ put its own type id in front of the base slice, so
            // that id is still in the stream.
            base.read__(is__, true);
        }

        /// <summary>
        /// Public-stream form of the write above with the same sequence of items; a field added to
        /// one overload must be added to the other.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            // Same 4-byte integer as in the BasicStream overload.
            outS__.writeInt(Id);
            outS__.endSlice();
            // Appends the Instance slices after this one, in the same order as the other overload.
            base.write__(outS__);
        }

        /// <summary>
        /// Public-stream form of read__; rid__ has the same meaning as in the BasicStream overload.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            Id = inS__.readInt();
            inS__.endSlice();
            // True for the same reason as in the other read__: the base slice starts with its own
            // type id.
            base.read__(inS__, true);
        }

        /// <summary>
        /// Must stay in ordinal sorted order for the BinarySearch in ice_isA, and the index used by
        /// ice_id and ice_staticId depends on where this class's id falls; adding an id means
        /// re-checking that index.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Instance",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TriggerException",
            "::Ice::Object"
        };
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Reads or writes a single TriggerDefinition through the public stream API, holding one input
    /// stream and one patcher that receives the decoded instance.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class TriggerDefinitionHelper
    {
        /// <summary>
        /// Only binds the stream and prepares the patcher; nothing is read until read() is called.
        /// </summary>
        public TriggerDefinitionHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher records the type id it expects for the instance it will receive.
            _pp = new global::IceInternal.ParamPatcher<TriggerDefinition>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TriggerDefinition");
        }

        /// <summary>
        /// Static because writing needs no helper state; writeObject puts a reference into the
        /// stream, and a null argument is sent as a null reference.
        /// </summary>
        public static void write(global::Ice.OutputStream outS__, TriggerDefinition v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            // Reads only the reference; the instance itself arrives when the stream decodes its
            // pending objects, which is when the patcher is filled.
            _in.readObject(_pp);
        }

        /// <summary>
        /// Null until the patcher has been given an instance, and also null when a null reference
        /// was sent.
        /// </summary>
        public TriggerDefinition value { get { return (TriggerDefinition)_pp.value; } }

        /// <summary>
        /// The stream passed to the constructor, used by read().
        /// </summary>
        private global::Ice.InputStream _in;
        /// <summary>
        /// Receives the decoded instance; value reads from it.
        /// </summary>
        private global::IceInternal.ParamPatcher<TriggerDefinition> _pp;
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;
    using Ice;

    /// <summary>
    /// Represents the structure of a basic trigger.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class TriggerDefinition : global::Ice.ObjectImpl
    {
        /// <summary>
        /// The trigger id
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public string Id;

        /// <summary>
        /// The trigger properties
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.Dictionary<string, string> Properties;

        /// <summary>
        /// The exceptions to single occurrences of the trigger.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<TriggerException> TriggerExceptions;

        /// <summary>
        /// Leaves Id, Properties and TriggerExceptions null until they are set or read__ fills
        /// them.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public TriggerDefinition()
        {
        }

        /// <summary>
        /// Stores the given dictionary and list references as they are, so later changes the caller
        /// makes to them show up in what is marshaled.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public TriggerDefinition(string Id, System.Collections.Generic.Dictionary<string, string> Properties, System.Collections.Generic.List<TriggerException> TriggerExceptions)
        {
            this.Id = Id;
            this.Properties = Properties;
            this.TriggerExceptions = TriggerExceptions;
        }

        /// <summary>
        /// Binary search over the sorted ids__; true for this class's id and for Ice::Object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Context-taking twin of ice_isA; current__ is not used.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Returns the shared static array, not a copy.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Index 0 is this class's id because "::Braroren" sorts before "::Ice".
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        /// <summary>
        /// Hides the base static id so write__ tags this slice with the TriggerDefinition id.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Slice layout is the Id string, the Properties map written by StringDictionaryHelper,
        /// then a count followed by one object reference per trigger exception; read__ consumes the
        /// same items in the same order.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(Id);
            StringDictionaryHelper.write(os__, Properties);
            // A null list is sent as count 0, so the receiver gets an empty list, not null.
            if(TriggerExceptions == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(TriggerExceptions.Count);
                // With three entries the stream gets the size 3 and then three references in list
                // order; the instances follow later as pending objects.
                for(int ix__ = 0; ix__ < TriggerExceptions.Count; ++ix__)
                {
                    os__.writeObject(TriggerExceptions[ix__]);
                }
            }
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Mirrors write__. The list is created with room for the announced count, and each
        /// position is filled by its own patcher, so entries can still be unset when this method
        /// returns.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            Id = is__.readString();
            Properties = StringDictionaryHelper.read(is__);
            // 4 is the minimum bytes per element, since each entry is at least a reference index;
            // a count that cannot fit in the remaining data, say 1000 entries (4000 bytes) with
            // only 100 bytes left, is rejected before the list is allocated.
            int sz__ = is__.readAndCheckSeqSize(4);
            TriggerExceptions = new global::System.Collections.Generic.List<TriggerException>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // The patcher is bound to the list and to index ix__, so each decoded instance is
                // stored at the position its reference had when written.
                global::IceInternal.ListPatcher<TriggerException> spx__ = new global::IceInternal.ListPatcher<TriggerException>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TriggerException", TriggerExceptions, ix__);
                is__.readObject(spx__);
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Public-stream form of write__ with the identical sequence: Id, Properties, count,
        /// references.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(Id);
            StringDictionaryHelper.write(outS__, Properties);
            // Same null-to-count-0 rule as the BasicStream overload.
            if(TriggerExceptions == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(TriggerExceptions.Count);
                for(int ix__ = 0; ix__ < TriggerExceptions.Count; ++ix__)
                {
                    outS__.writeObject(TriggerExceptions[ix__]);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Public-stream form of read__; entries are filled by patchers as in the other overload.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            Id = inS__.readString();
            Properties = StringDictionaryHelper.read(inS__);
            // Same size check with a 4-byte minimum per element as above.
            int sz__ = inS__.readAndCheckSeqSize(4);
            TriggerExceptions = new global::System.Collections.Generic.List<TriggerException>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                global::IceInternal.ListPatcher<TriggerException> spx__ = new global::IceInternal.ListPatcher<TriggerException>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TriggerException", TriggerExceptions, ix__);
                inS__.readObject(spx__);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Kept in ordinal order for the BinarySearch in ice_isA; index 0 is this class's own id.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TriggerDefinition",
            "::Ice::Object"
        };
    }

    /// <summary>
    /// Moves a single SchedulationDefinition through the public stream API, with the same
    /// read-then-patch flow as the other helpers.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class SchedulationDefinitionHelper
    {
        public SchedulationDefinitionHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher records the expected SchedulationDefinition type id.
            _pp = new global::IceInternal.ParamPatcher<SchedulationDefinition>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinition");
        }

        public static void write(global::Ice.OutputStream outS__, SchedulationDefinition v__)
        {
            // Writes only a reference; a null argument becomes a null reference.
            outS__.writeObject(v__);
        }

        public void read()
        {
            // After this call value is still null until the stream decodes pending objects and
            // fills the patcher.
            _in.readObject(_pp);
        }

        /// <summary>
        /// Null before patching or when a null reference was sent.
        /// </summary>
        public SchedulationDefinition value { get { return (SchedulationDefinition)_pp.value; } }

        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<SchedulationDefinition> _pp;
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;
    using Ice;

    /// <summary>
    /// Represents a schedulation that links an action and a type to a trigger.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class SchedulationDefinition : global::Ice.ObjectImpl
    {
        /// <summary>
        /// The schedulation identifier
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public int Id;

        /// <summary>
        /// The action of the schedulation
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public int Action;

        /// <summary>
        /// Plain integer written after Action and before the Trigger reference.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public int Type;

        /// <summary>
        /// Sent by reference and may be null; on reading it is assigned by Patcher__, not directly
        /// by read__.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public TriggerDefinition Trigger;

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public SchedulationDefinition()
        {
        }

        /// <summary>
        /// Stores the Trigger reference as given; it is not copied.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public SchedulationDefinition(int Id, int Action, int Type, TriggerDefinition Trigger)
        {
            this.Id = Id;
            this.Action = Action;
            this.Type = Type;
            this.Trigger = Trigger;
        }

        /// <summary>
        /// Binary search over the sorted ids__, true for this class's id and Ice::Object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Index 0 is this class's id since "::Braroren" sorts before "::Ice".
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Slice holds Id, Action and Type as three 4-byte integers, then the Trigger reference;
        /// read__ depends on this order.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(Id);
            os__.writeInt(Action);
            os__.writeInt(Type);
            os__.writeObject(Trigger);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// The three integers are set immediately, while Trigger is set later by the patcher
        /// created here, so it may still be null when read__ returns.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            Id = is__.readInt();
            Action = is__.readInt();
            Type = is__.readInt();
            // A new patcher per read, bound to this object, so the decoded trigger lands in this
            // instance's Trigger field.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TriggerDefinition", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Stores a decoded TriggerDefinition into the owning object's Trigger field when the
        /// runtime hands the instance over.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public sealed class Patcher__ : global::IceInternal.Patcher<SchedulationDefinition>
        {
            internal Patcher__(string type, global::Ice.ObjectImpl instance) : base(type)
            {
                // The cast assumes the owner is a SchedulationDefinition; read__ only ever passes
                // this.
                _instance = (SchedulationDefinition)instance;
            }

            /// <summary>
            /// A null value casts fine and leaves Trigger null; an instance of another class makes
            /// the cast fail, and the catch turns that into an Ice unexpected-object error carrying
            /// the received type id.
            /// </summary>
            public override void patch(global::Ice.Object v)
            {
                try
                {
                    _instance.Trigger = (TriggerDefinition)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TriggerDefinition";
                }
                catch(System.InvalidCastException)
                {
                    global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            /// <summary>
            /// The object whose Trigger field this patcher fills.
            /// </summary>
            private SchedulationDefinition _instance;
            private string _typeId;
        }

        /// <summary>
        /// Public-stream form of write__ with the same order: three integers, then the Trigger
        /// reference.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(Id);
            outS__.writeInt(Action);
            outS__.writeInt(Type);
            outS__.writeObject(Trigger);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Public-stream form of read__; Trigger is again assigned later through Patcher__.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            Id = inS__.readInt();
            Action = inS__.readInt();
            Type = inS__.readInt();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TriggerDefinition", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Kept in ordinal order for the BinarySearch in ice_isA; index 0 is this class's own id.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinition",
            "::Ice::Object"
        };
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Moves a single SchedulationDefinitionOperation through the public stream API in the same
    /// read-then-patch way.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class SchedulationDefinitionOperationHelper
    {
        public SchedulationDefinitionOperationHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher records the expected SchedulationDefinitionOperation type id.
            _pp = new global::IceInternal.ParamPatcher<SchedulationDefinitionOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinitionOperation");
        }

        public static void write(global::Ice.OutputStream outS__, SchedulationDefinitionOperation v__)
        {
            // Writes a reference only; the instance follows among the stream's pending objects.
            outS__.writeObject(v__);
        }

        public void read()
        {
            // Leaves value null until the referenced instance has been decoded and patched in.
            _in.readObject(_pp);
        }

        /// <summary>
        /// Null before patching or for a null reference.
        /// </summary>
        public SchedulationDefinitionOperation value { get { return (SchedulationDefinitionOperation)_pp.value; } }

        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<SchedulationDefinitionOperation> _pp;
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;
    using Ice;

    /// <summary>
    /// Represents an operation to be applied to a schedulation.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class SchedulationDefinitionOperation : global::Ice.ObjectImpl
    {
        /// <summary>
        /// The schedulation
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public SchedulationDefinition Definition;

        /// <summary>
        /// The operation 
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public int Operation;

        /// <summary>
        /// Definition stays null and Operation 0 until set or read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public SchedulationDefinitionOperation()
        {
        }

        /// <summary>
        /// Keeps the given Definition reference without copying it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public SchedulationDefinitionOperation(SchedulationDefinition Definition, int Operation)
        {
            this.Definition = Definition;
            this.Operation = Operation;
        }

        /// <summary>
        /// Binary search over the sorted ids__; true for this id and Ice::Object only.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Index 0 is this class's id because "::Braroren" sorts before "::Ice".
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// The Definition reference is written before the Operation integer; read__ must take them
        /// in that order.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(Definition);
            os__.writeInt(Operation);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Operation is set as soon as its integer is read, even though it follows the reference on
        /// the wire, while Definition waits for the patcher.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // Queues the patcher for the Definition reference; the integer after it can be read
            // right away because only the reference index sits in this slice.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinition", this));
            Operation = is__.readInt();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Stores a decoded SchedulationDefinition into the owning operation's Definition field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public sealed class Patcher__ : global::IceInternal.Patcher<SchedulationDefinitionOperation>
        {
            internal Patcher__(string type, global::Ice.ObjectImpl instance) : base(type)
            {
                _instance = (SchedulationDefinitionOperation)instance;
            }

            /// <summary>
            /// A null value leaves Definition null; an instance of another class fails the cast and
            /// is reported as an Ice unexpected-object error with the received type id.
            /// </summary>
            public override void patch(global::Ice.Object v)
            {
                try
                {
                    _instance.Definition = (SchedulationDefinition)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinition";
                }
                catch(System.InvalidCastException)
                {
                    global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private SchedulationDefinitionOperation _instance;
            private string _typeId;
        }

        /// <summary>
        /// Public-stream form of write__: Definition reference, then the Operation integer.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(Definition);
            outS__.writeInt(Operation);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Public-stream form of read__ with the same deferred assignment of Definition.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinition", this));
            Operation = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Kept in ordinal order for the BinarySearch in ice_isA; index 0 is this class's own id.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinitionOperation",
            "::Ice::Object"
        };
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Moves a single UpdateSchedulationDefinitionRequest through the public stream API.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class UpdateSchedulationDefinitionRequestHelper
    {
        public UpdateSchedulationDefinitionRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher records the expected UpdateSchedulationDefinitionRequest type id.
            _pp = new global::IceInternal.ParamPatcher<UpdateSchedulationDefinitionRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateSchedulationDefinitionRequest");
        }

        public static void write(global::Ice.OutputStream outS__, UpdateSchedulationDefinitionRequest v__)
        {
            // Writes a reference only; a null request is sent as a null reference.
            outS__.writeObject(v__);
        }

        public void read()
        {
            // Value becomes available only once the stream has decoded the referenced instance.
            _in.readObject(_pp);
        }

        /// <summary>
        /// Null before patching or for a null reference.
        /// </summary>
        public UpdateSchedulationDefinitionRequest value { get { return (UpdateSchedulationDefinitionRequest)_pp.value; } }

        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<UpdateSchedulationDefinitionRequest> _pp;
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;
    using Ice;

    /// <summary>
    /// A request that carries an operation to be applied to a schedulation.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class UpdateSchedulationDefinitionRequest : global::Ice.ObjectImpl
    {
        /// <summary>
        /// The single payload of the request, sent by reference and filled through Patcher__ on
        /// reading.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public SchedulationDefinitionOperation Operation;

        /// <summary>
        /// Operation stays null until set or read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public UpdateSchedulationDefinitionRequest()
        {
        }

        /// <summary>
        /// Stores the given operation reference without copying it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public UpdateSchedulationDefinitionRequest(SchedulationDefinitionOperation Operation)
        {
            this.Operation = Operation;
        }

        /// <summary>
        /// Binary search over the sorted ids__; true for this id and Ice::Object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Index 0 is this class's id since "::Braroren" sorts before "::Ice".
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// This slice carries nothing but the Operation reference; the operation's own data, and
        /// the schedulation and trigger behind it, follow as separate objects.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(Operation);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Returns with Operation possibly still null, since it is assigned only when its instance
        /// is decoded and patched in.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinitionOperation", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Stores a decoded SchedulationDefinitionOperation into the owning request's Operation
        /// field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public sealed class Patcher__ : global::IceInternal.Patcher<UpdateSchedulationDefinitionRequest>
        {
            internal Patcher__(string type, global::Ice.ObjectImpl instance) : base(type)
            {
                _instance = (UpdateSchedulationDefinitionRequest)instance;
            }

            /// <summary>
            /// A null value leaves Operation null; an instance of any other class fails the cast
            /// and becomes an Ice unexpected-object error carrying the received type id.
            /// </summary>
            public override void patch(global::Ice.Object v)
            {
                try
                {
                    _instance.Operation = (SchedulationDefinitionOperation)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinitionOperation";
                }
                catch(System.InvalidCastException)
                {
                    global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private UpdateSchedulationDefinitionRequest _instance;
            private string _typeId;
        }

        /// <summary>
        /// Public-stream form of write__, again holding only the Operation reference.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(Operation);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Public-stream form of read__; Operation is assigned later through Patcher__.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinitionOperation", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Kept in ordinal order for the BinarySearch in ice_isA; index 0 is this class's own id.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateSchedulationDefinitionRequest",
            "::Ice::Object"
        };
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Moves a single UpdateSchedulationDefinitionsRequest through the public stream API with the
    /// same read-then-patch flow as the helpers above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class UpdateSchedulationDefinitionsRequestHelper
    {
        public UpdateSchedulationDefinitionsRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher records the expected UpdateSchedulationDefinitionsRequest type id.
            _pp = new global::IceInternal.ParamPatcher<UpdateSchedulationDefinitionsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateSchedulationDefinitionsRequest");
        }

        public static void write(global::Ice.OutputStream outS__, UpdateSchedulationDefinitionsRequest v__)
        {
            // Writes a reference only; the instance follows among the stream's pending objects.
            outS__.writeObject(v__);
        }

        public void read()
        {
            // Reads the reference; value stays null until the referenced instance is decoded and
            // handed to the patcher.
            _in.readObject(_pp);
        }

        /// <summary>
        /// Null before patching or when a null reference was sent.
        /// </summary>
        public UpdateSchedulationDefinitionsRequest value { get { return (UpdateSchedulationDefinitionsRequest)_pp.value; } }

        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<UpdateSchedulationDefinitionsRequest> _pp;
    }
}
