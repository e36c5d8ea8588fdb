/*
 * Defines two classes that travel by value over Ice, plus two helpers that read and write class
 * instances in parameter position. Each class marshals itself as a chain of slices. write__ emits
 * its own type id and fields and then hands off to the base class. read__ consumes the same slices
 * in the same order, so the two methods must change together. A list field goes out as a count
 * followed by one object reference per element. It comes back through patchers that place each
 * instance in its list slot as the stream resolves it. Type checks answer from each class's sorted
 * ids__ table.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SendTimeProgramActions : Ice.ObjectImpl
    {
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<TimeProgramAction> Actions;

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public SendTimeProgramActions()
        {
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public SendTimeProgramActions(System.Collections.Generic.List<TimeProgramAction> Actions)
        {
            this.Actions = Actions;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            // BinarySearch is only correct because ids__ is kept in ordinal sort order; for
            // example ice_isA("::Ice::Object") finds index 1 and returns true, while an id absent
            // from the table gives a negative index and false.
            return global::System.Array.BinarySearch(SendTimeProgramActions.ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return global::System.Array.BinarySearch(SendTimeProgramActions.ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return SendTimeProgramActions.ids__;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return SendTimeProgramActions.ids__;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            // Index 0 is this class's own id because it sorts before "::Ice::Object"; inserting an
            // id that sorts earlier would move it and require changing every ice_id overload and
            // ice_staticId.
            return SendTimeProgramActions.ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return SendTimeProgramActions.ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return SendTimeProgramActions.ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            // The type id comes first so a reader can choose the class before any fields; read__
            // skips reading it only when rid__ is false.
            os__.writeTypeId(SendTimeProgramActions.ice_staticId());
            os__.startWriteSlice();
            // A null list is sent with size 0, so the receiver's loop runs zero times and it ends
            // up with an empty list.
            if(Actions == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Actions.Count);
                for(int i__ = 0; i__ < Actions.Count; ++i__)
                {
                    TimeProgramAction v__ = Actions[i__];
                    // Each element goes out as an object reference that the stream resolves to an
                    // instance, rather than as inline fields.
                    os__.writeObject(v__);
                }
            }
            os__.endWriteSlice();
            // The base slice follows this one, matching read__, which also reads its own fields
            // before calling base.read__.
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            // rid__ is false when the caller has already consumed this slice's type id; true makes
            // this method read it itself.
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // Reads the element count and rejects one that the remaining bytes cannot hold at 4
            // bytes per element; for example a count of 1,000,000 in a 100-byte message fails here
            // before any list is allocated.
            int szx__ = is__.readAndCheckSeqSize(4);
            // Always replaces the field, so a count of 0 yields an empty list rather than null or
            // the previous contents.
            Actions = new System.Collections.Generic.List<TimeProgramAction>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                // The patcher, not this loop, stores the element: it is given the expected
                // TimeProgramAction id, the target list and the slot ix__, and fills that slot
                // once the stream hands it the instance.
                global::IceInternal.ListPatcher<TimeProgramAction> iPatcher__ = new global::IceInternal.ListPatcher<TimeProgramAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramAction", Actions, ix__);
                is__.readObject(iPatcher__);
            }
            is__.endReadSlice();
            // Passes true because the base slice starts with its own type id, which the base reads
            // itself.
            base.read__(is__, true);
        }

        /// <summary>
        /// Produces the same slice layout through the public Ice.OutputStream API, so any change to
        /// the fields has to be made in both pairs of write and read methods.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(SendTimeProgramActions.ice_staticId());
            outS__.startSlice();
            if(Actions == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Actions.Count);
                for(int i__ = 0; i__ < Actions.Count; ++i__)
                {
                    TimeProgramAction v__ = Actions[i__];
                    outS__.writeObject(v__);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            // Same size guard as the BasicStream overload: a count must fit in the remaining bytes
            // at 4 bytes per element.
            int szx__ = inS__.readAndCheckSeqSize(4);
            Actions = new System.Collections.Generic.List<TimeProgramAction>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<TimeProgramAction> iPatcher__ = new IceInternal.ListPatcher<TimeProgramAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramAction", Actions, ix__);
                inS__.readObject(iPatcher__);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public new static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendTimeProgramActions",
            "::Ice::Object"
        };
    }

    /// <summary>
    /// Reads and writes a TimeProgramItemChangedServerEvent where it appears as a parameter. Create
    /// it on the input stream and call read. Take value only after the stream has delivered the
    /// instance to the patcher, which receives the event's static id as its expected type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class TimeProgramItemChangedServerEventHelper
    {
        public TimeProgramItemChangedServerEventHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new global::IceInternal.ParamPatcher<TimeProgramItemChangedServerEvent>(TimeProgramItemChangedServerEvent.ice_staticId());
        }

        public static void write(Ice.OutputStream outS__, TimeProgramItemChangedServerEvent v__)
        {
            // The event goes out as an object reference like the list elements above, not inline,
            // so the reading side must go through a patcher.
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public TimeProgramItemChangedServerEvent value
        {
            get
            {
                // Casts whatever the patcher holds, so the result is only the event once the
                // stream has patched it in.
                return (TimeProgramItemChangedServerEvent)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<TimeProgramItemChangedServerEvent> _pp;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class TimeProgramItemChangedServerEvent : ServerEvent
    {
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<TimeProgramOperation> TimeProgramOperations;

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public TimeProgramItemChangedServerEvent()
        {
        }

        /// <summary>
        /// EventKind and EventData go to the ServerEvent constructor; the list is stored by
        /// reference, so later changes the caller makes to it show up in what is sent.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public TimeProgramItemChangedServerEvent(string EventKind, System.Collections.Generic.Dictionary<string, string> EventData, System.Collections.Generic.List<TimeProgramOperation> TimeProgramOperations)
            : base(EventKind, EventData)
        {
            this.TimeProgramOperations = TimeProgramOperations;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(TimeProgramItemChangedServerEvent.ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return global::System.Array.BinarySearch(TimeProgramItemChangedServerEvent.ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return TimeProgramItemChangedServerEvent.ids__;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return TimeProgramItemChangedServerEvent.ids__;
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            // Index 1 because ids__ is sorted and the ServerEvent base id sorts ahead of this
            // class's id; ice_staticId and both ice_id overloads must agree on this index.
            return TimeProgramItemChangedServerEvent.ids__[1];
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return TimeProgramItemChangedServerEvent.ids__[1];
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return TimeProgramItemChangedServerEvent.ids__[1];
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(TimeProgramItemChangedServerEvent.ice_staticId());
            os__.startWriteSlice();
            // A null operations list is sent as size 0 and is read back as an empty list.
            if(TimeProgramOperations == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(TimeProgramOperations.Count);
                for(int i__ = 0; i__ < TimeProgramOperations.Count; ++i__)
                {
                    TimeProgramOperation v__ = TimeProgramOperations[i__];
                    os__.writeObject(v__);
                }
            }
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // Rejects a count that the remaining bytes cannot hold at 4 bytes per element before
            // allocating the list.
            int szx__ = is__.readAndCheckSeqSize(4);
            TimeProgramOperations = new System.Collections.Generic.List<TimeProgramOperation>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                // Each patcher fills slot ix__ of the new list with the TimeProgramOperation
                // instance the stream resolves for it.
                global::IceInternal.ListPatcher<TimeProgramOperation> iPatcher__ = new global::IceInternal.ListPatcher<TimeProgramOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation", TimeProgramOperations, ix__);
                is__.readObject(iPatcher__);
            }
            is__.endReadSlice();
            // Hands the rest of the stream to ServerEvent.read__, passing true so that it reads
            // its own type id.
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(TimeProgramItemChangedServerEvent.ice_staticId());
            outS__.startSlice();
            if(TimeProgramOperations == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(TimeProgramOperations.Count);
                for(int i__ = 0; i__ < TimeProgramOperations.Count; ++i__)
                {
                    TimeProgramOperation v__ = TimeProgramOperations[i__];
                    outS__.writeObject(v__);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }

        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            int szx__ = inS__.readAndCheckSeqSize(4);
            TimeProgramOperations = new System.Collections.Generic.List<TimeProgramOperation>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<TimeProgramOperation> iPatcher__ = new IceInternal.ListPatcher<TimeProgramOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation", TimeProgramOperations, ix__);
                inS__.readObject(iPatcher__);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Kept in ordinal order for BinarySearch: the base id, this class's id, then
        /// "::Ice::Object". A new entry must go in its sorted place, and the ice_id index must be
        /// updated to match.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
        public new static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItemChangedServerEvent",
            "::Ice::Object"
        };
    }

    [global::System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class TimeProgramServantHelper
    {
        public TimeProgramServantHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new global::IceInternal.ParamPatcher<TimeProgramServant>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramServant");
        }

        public static void write(Ice.OutputStream outS__, TimeProgramServant v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public TimeProgramServant value
        {
            get
            {
                return (TimeProgramServant)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<TimeProgramServant> _pp;
    }
}
