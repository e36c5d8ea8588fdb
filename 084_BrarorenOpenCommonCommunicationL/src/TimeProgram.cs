/*
 * Defines the time-program data classes exchanged over Ice, each paired with a helper for passing
 * it as a parameter. TimeProgramItem holds the shared Id, and WeekHistory, StepAction, Step and
 * TimeProgram derive from it with their own fields. Each class marshals itself as a chain of
 * slices: write__ emits its type id and its own fields, then calls the base. The stream therefore
 * holds the most-derived slice first and TimeProgramItem's Id last, and read__ consumes the slices
 * in that same order. Each ids__ lists the class's id and its ancestors' ids in ordinal order for
 * the identity queries.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;

    #pragma warning disable 1591

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TimeProgramItemHelper
    {
        /// <summary>
        /// Binds the helper to one input stream and creates a patcher that expects an object of the
        /// TimeProgramItem type id.
        /// </summary>
        public TimeProgramItemHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<TimeProgramItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem");
        }
        
        /// <summary>
        /// Writes the value as an object reference, so the instance data may be placed later in the
        /// stream rather than inline.
        /// </summary>
        public static void write(Ice.OutputStream outS__, TimeProgramItem v__)
        {
            outS__.writeObject(v__);
        }
        
        /// <summary>
        /// Only registers the patcher with the stream; the object may be delivered after this
        /// returns.
        /// </summary>
        public void read()
        {
            _in.readObject(_pp);
        }
        
        /// <summary>
        /// Casts whatever the patcher currently holds, so read it only once the stream has
        /// delivered the instance.
        /// </summary>
        public TimeProgramItem value
        {
            get
            {
                return (TimeProgramItem)_pp.value;
            }
        }
        
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<TimeProgramItem> _pp;
    }

    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class TimeProgramItem : Ice.ObjectImpl
    {
        /// <summary>
        /// Shared key carried by every derived class; on the wire it sits in the last slice, after
        /// every derived slice.
        /// </summary>
        public int Id;

        public TimeProgramItem()
        {
        }
        
        public TimeProgramItem(int Id)
        {
            this.Id = Id;
        }
        
        public override bool ice_isA(string s)
        {
            // Valid only while ids__ stays in ordinal order; a derived class's own table answers
            // for instances of that class.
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
            // Index 0 because the TimeProgramItem id sorts before "::Ice::Object" ('B' < 'I').
            return ids__[0];
        }
    
        public override void write__(IceInternal.BasicStream os__)
        {
            // This class writes its own type id and the Id slice, then hands off to
            // Ice.ObjectImpl; the order matches read__ exactly.
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(Id);
            os__.endWriteSlice();
            base.write__(os__);
        }
    
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            // rid__ is false when a caller has already consumed the type id; the base is always
            // called with true so it reads its own.
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            Id = is__.readInt();
            is__.endReadSlice();
            base.read__(is__, true);
        }
        
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            // The OutputStream path writes the same layout as the BasicStream path above, so
            // either side can decode the other.
            outS__.writeInt(Id);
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
            Id = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Ice::Object"
        };
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class WeekHistoryHelper
    {
        /// <summary>
        /// Same pattern as the other helpers, but the patcher expects the WeekHistory type id.
        /// </summary>
        public WeekHistoryHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<WeekHistory>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::WeekHistory");
        }
        
        public static void write(Ice.OutputStream outS__, WeekHistory v__)
        {
            outS__.writeObject(v__);
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        public WeekHistory value
        {
            get
            {
                return (WeekHistory)_pp.value;
            }
        }
        
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<WeekHistory> _pp;
    }

    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class WeekHistory : TimeProgramItem
    {
        /// <summary>
        /// Marshaled before HistoryDate in this class's slice.
        /// </summary>
        public int WeekId;

        /// <summary>
        /// Sent as a plain string; no date format is checked in this code.
        /// </summary>
        public string HistoryDate;

        public WeekHistory()
        {
        }
        
        public WeekHistory(int Id, int WeekId, string HistoryDate)
            : base(Id)
        {
            this.WeekId = WeekId;
            this.HistoryDate = HistoryDate;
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
            // Index 1 rather than 0: in ordinal order the TimeProgramItem id precedes WeekHistory
            // ('T' < 'W'), so this class's own id sits in the middle of ids__.
            return ids__[1];
        }
    
        public override string ice_id(Ice.Current current__)
        {
            return ids__[1];
        }
    
        public static new string ice_staticId()
        {
            // The static id has to match the instance id above, so both use index 1.
            return ids__[1];
        }
    
        public override void write__(IceInternal.BasicStream os__)
        {
            // WeekHistory's slice holds WeekId then HistoryDate; the base call then appends the Id
            // slice.
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(WeekId);
            os__.writeString(HistoryDate);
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
            // Fields are read in the same order they were written; swapping them would
            // desynchronise the stream.
            WeekId = is__.readInt();
            HistoryDate = is__.readString();
            is__.endReadSlice();
            base.read__(is__, true);
        }
        
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(WeekId);
            outS__.writeString(HistoryDate);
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
            WeekId = inS__.readInt();
            HistoryDate = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Ordinal order is required for BinarySearch; adding an id means inserting it at its
        /// sorted position and updating the ice_id indexes.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::WeekHistory",
            "::Ice::Object"
        };
    }
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class StepActionHelper
    {
        /// <summary>
        /// Binds the helper to the stream with a patcher that expects the StepAction type id.
        /// </summary>
        public StepActionHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<StepAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::StepAction");
        }
        
        public static void write(Ice.OutputStream outS__, StepAction v__)
        {
            outS__.writeObject(v__);
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        public StepAction value
        {
            get
            {
                return (StepAction)_pp.value;
            }
        }
        
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<StepAction> _pp;
    }

    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class StepAction : TimeProgramItem
    {
        /// <summary>
        /// Target, Method and Param are opaque strings to this class and are marshaled in
        /// declaration order.
        /// </summary>
        public string Target;

        public string Method;

        public string Param;

        /// <summary>
        /// Type and State are marshaled as plain ints after the three strings; no range is checked
        /// here.
        /// </summary>
        public int Type;

        public int State;

        public StepAction()
        {
        }
        
        public StepAction(int Id, string Target, string Method, string Param, int Type, int State)
            : base(Id)
        {
            this.Target = Target;
            this.Method = Method;
            this.Param = Param;
            this.Type = Type;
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
            // Index 0 because "StepAction" sorts before "TimeProgramItem" ('S' < 'T').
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
            // This slice holds three strings followed by two ints; read__ must consume them in the
            // same sequence.
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(Target);
            os__.writeString(Method);
            os__.writeString(Param);
            os__.writeInt(Type);
            os__.writeInt(State);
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
            // Must mirror the write order field for field, or later fields decode from the wrong
            // bytes.
            Target = is__.readString();
            Method = is__.readString();
            Param = is__.readString();
            Type = is__.readInt();
            State = is__.readInt();
            is__.endReadSlice();
            base.read__(is__, true);
        }
        
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(Target);
            outS__.writeString(Method);
            outS__.writeString(Param);
            outS__.writeInt(Type);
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
            Target = inS__.readString();
            Method = inS__.readString();
            Param = inS__.readString();
            Type = inS__.readInt();
            State = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Sorted ordinally: StepAction, then TimeProgramItem, then "::Ice::Object".
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::StepAction",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Ice::Object"
        };
    }
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class StepHelper
    {
        /// <summary>
        /// Binds the helper to the stream with a patcher that expects the Step type id.
        /// </summary>
        public StepHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<Step>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Step");
        }
        
        public static void write(Ice.OutputStream outS__, Step v__)
        {
            outS__.writeObject(v__);
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        public Step value
        {
            get
            {
                return (Step)_pp.value;
            }
        }
        
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<Step> _pp;
    }

    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class Step : TimeProgramItem
    {
        public int Mode;

        public string Hour;

        public int State;

        /// <summary>
        /// Holds the step's actions as object references, marshaled as a counted sequence inside
        /// this class's slice.
        /// </summary>
        public System.Collections.Generic.List<StepAction> StepActions;

        public Step()
        {
        }
        
        public Step(int Id, int Mode, string Hour, int State, System.Collections.Generic.List<StepAction> StepActions)
            : base(Id)
        {
            this.Mode = Mode;
            this.Hour = Hour;
            this.State = State;
            this.StepActions = StepActions;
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
            // Index 0 because "Step" sorts before "TimeProgramItem".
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
            os__.writeInt(Mode);
            os__.writeString(Hour);
            os__.writeInt(State);
            // A null list is written as an empty sequence, so after a round trip StepActions comes
            // back as an empty list, never null.
            if(StepActions == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(StepActions.Count);
                foreach(StepAction elem in StepActions)
                {
                    // Each action goes out as an object reference; the referenced instance's data
                    // may follow later in the stream.
                    os__.writeObject(elem);
                }
            }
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
            Mode = is__.readInt();
            Hour = is__.readString();
            State = is__.readInt();
            {
                // The count is validated against the remaining stream data with 4 as the minimum
                // element size before the list is allocated with it as capacity.
                int size = is__.readAndCheckSeqSize(4);
                StepActions = new System.Collections.Generic.List<StepAction>(size);
                for(int i = 0; i < size; i++)
                {
                    // Each patcher is bound to index i so that the instance, once decoded, lands
                    // in its original position in StepActions.
                    IceInternal.ListPatcher<StepAction> patcher = new IceInternal.ListPatcher<StepAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::StepAction", StepActions, i);
                    is__.readObject(patcher);
                }
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }
        
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(Mode);
            outS__.writeString(Hour);
            outS__.writeInt(State);
            // Same null-as-empty rule as the BasicStream path above.
            if(StepActions == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(StepActions.Count);
                foreach(StepAction elem in StepActions)
                {
                    outS__.writeObject(elem);
                }
            }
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
            Mode = inS__.readInt();
            Hour = inS__.readString();
            State = inS__.readInt();
            {
                // Mirrors the BasicStream read: count, then one patcher per slot of the new list.
                int size = inS__.readAndCheckSeqSize(4);
                StepActions = new System.Collections.Generic.List<StepAction>(size);
                for(int i = 0; i < size; i++)
                {
                    IceInternal.ListPatcher<StepAction> patcher = new IceInternal.ListPatcher<StepAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::StepAction", StepActions, i);
                    inS__.readObject(patcher);
                }
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Step",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Ice::Object"
        };
    }
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TimeProgramHelper
    {
        /// <summary>
        /// Binds the helper to the stream with a patcher that expects the TimeProgram type id.
        /// </summary>
        public TimeProgramHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<TimeProgram>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgram");
        }
        
        public static void write(Ice.OutputStream outS__, TimeProgram v__)
        {
            outS__.writeObject(v__);
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        public TimeProgram value
        {
            get
            {
                return (TimeProgram)_pp.value;
            }
        }
        
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<TimeProgram> _pp;
    }

    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public class TimeProgram : TimeProgramItem
    {
        public string Name;

        public string Description;

        public string Icon;

        public int State;

        /// <summary>
        /// Steps are referenced here by integer id, not embedded as objects as Step embeds its
        /// StepActions.
        /// </summary>
        public System.Collections.Generic.List<int> StepIds;

        public TimeProgram()
        {
        }
        
        public TimeProgram(int Id, string Name, string Description, string Icon, int State, System.Collections.Generic.List<int> StepIds)
            : base(Id)
        {
            this.Name = Name;
            this.Description = Description;
            this.Icon = Icon;
            this.State = State;
            this.StepIds = StepIds;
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
            // Index 0 because "TimeProgram" is a prefix of "TimeProgramItem" and so sorts before
            // it.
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
            os__.writeString(Name);
            os__.writeString(Description);
            os__.writeString(Icon);
            os__.writeInt(State);
            // Passes count 0 when StepIds is null, so a null list is written as an empty sequence.
            os__.writeIntSeq(StepIds == null ? 0 : StepIds.Count, StepIds);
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
            Name = is__.readString();
            Description = is__.readString();
            Icon = is__.readString();
            State = is__.readInt();
            // Fills StepIds directly through the out parameter.
            is__.readIntSeq(out StepIds);
            is__.endReadSlice();
            base.read__(is__, true);
        }
        
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(Name);
            outS__.writeString(Description);
            outS__.writeString(Icon);
            outS__.writeInt(State);
            // On this stream variant null is passed through as a null array instead of a count,
            // and a list is converted to an array first.
            outS__.writeIntSeq(StepIds == null ? null : StepIds.ToArray());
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
            Name = inS__.readString();
            Description = inS__.readString();
            Icon = inS__.readString();
            State = inS__.readInt();
            // The array from the stream is copied into a new List, so StepIds is a fresh list
            // after every read on this path.
            StepIds = new System.Collections.Generic.List<int>(inS__.readIntSeq());
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Sorted ordinally: TimeProgram, then TimeProgramItem, then "::Ice::Object".
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgram",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Ice::Object"
        };
    }
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TimeProgramWithDataHelper
    {
        /// <summary>
        /// Binds the helper to the stream with a patcher that expects the TimeProgramWithData type
        /// id.
        /// </summary>
        public TimeProgramWithDataHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<TimeProgramWithData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramWithData");
        }
        
        /// <summary>
        /// Writes the value as an object reference, like the other helpers.
        /// </summary>
        public static void write(Ice.OutputStream outS__, TimeProgramWithData v__)
        {
            outS__.writeObject(v__);
        }
        
        /// <summary>
        /// Registers the patcher; the value is set when the stream delivers the instance.
        /// </summary>
        public void read()
        {
            _in.readObject(_pp);
        }
        
        /// <summary>
        /// Casts the patched object, so read it only after the stream has resolved the instance.
        /// </summary>
        public TimeProgramWithData value
        {
            get
            {
                return (TimeProgramWithData)_pp.value;
            }
        }
        
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<TimeProgramWithData> _pp;
    }

    #pragma warning restore 1591
}
