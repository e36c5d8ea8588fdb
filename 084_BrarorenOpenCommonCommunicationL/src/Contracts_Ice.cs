/*
 * Defines calendar and time-program data classes that Ice can marshal, plus small helpers that
 * read or write one instance of a class through Ice streams. Each class keeps its Slice type ids
 * in a sorted static array, which answers both identity queries and the ice_isA type check.
 * Writing emits the class's own type id and one slice of its fields, then calls the base class's
 * write__ to append the inherited part. Reading consumes the same fields in the same order.
 * Object-valued fields and list elements are read through patchers, which fill the field or list
 * slot once the stream supplies the instance.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Adds a list of ProgramsByState objects to the Id and ProgramIdsByState held by the base. The
    /// list goes out as this class's own slice, ahead of the base's data.
    /// </summary>
    [ComVisible(false)]
    public class HouseStatusProgramsWithData : HouseStatusPrograms
    {
        /// <summary>
        /// Finds s by binary search over ids__ with ordinal comparison, so the answer is only right
        /// while ids__ stays in ordinal order.
        /// </summary>
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Same lookup as the overload above; the Ice.Current of the dispatch is not used.
        /// </summary>
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Returns the shared static array itself, so a caller that changes an element changes what
        /// every instance reports.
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
        /// Uses index 1 rather than 0. The HouseStatusPrograms id is a prefix of this class's id,
        /// so ordinal sorting puts it first.
        /// </summary>
        public override string ice_id()
        {
            return ids__[1];
        }

        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[1];
        }

        /// <summary>
        /// Static counterpart of ice_id, used by write__ to tag this class's slice; new hides the
        /// base class's static id.
        /// </summary>
        public static new string ice_staticId()
        {
            return ids__[1];
        }

        #pragma warning disable 109
        /// <summary>
        /// Kept in ordinal order for the binary search in ice_isA. The '::B…' ids sort before
        /// '::Ice::Object' because 'B' precedes 'I'. An id added out of order would make ice_isA
        /// miss entries and could shift the index that ice_id relies on.
        /// </summary>
        public readonly new static string[] ids__ = { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseStatusPrograms", "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseStatusProgramsWithData", "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem", "::Ice::Object" };

        #pragma warning restore 109

        /// <summary>
        /// Leaves ProgramsByState null, which write__ sends as an empty sequence.
        /// </summary>
        public HouseStatusProgramsWithData()
        {
        }

        /// <summary>
        /// Passes Id and ProgramIdsByState to the base and stores the given list reference as is,
        /// without copying it.
        /// </summary>
        public HouseStatusProgramsWithData(int Id, global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramIdsByState> ProgramIdsByState, global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramsByState> ProgramsByState)
        : base (Id, ProgramIdsByState)
        {
            this.ProgramsByState = ProgramsByState;
        }

        /// <summary>
        /// May be null. write__ treats null like an empty list and read__ always replaces it with a
        /// new list, so a round trip turns null into an empty list.
        /// </summary>
        public global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramsByState> ProgramsByState;

        /// <summary>
        /// Writes this class's slice, tagged with its type id, and then lets the base add its own
        /// part. read__ must consume the same fields in the same order.
        /// </summary>
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // A null list is written as size 0, so the reader cannot tell it apart from an empty
            // one.
            if(ProgramsByState == null)
            {
                os__.writeSize(0);
            }
            else
            {
                // The count comes first so the reader can size the list and know how many
                // references follow; each element is written as an object reference.
                os__.writeSize(ProgramsByState.Count);
                for(int ix__ = 0; ix__ < ProgramsByState.Count; ++ix__)
                {
                    os__.writeObject(ProgramsByState[ix__]);
                }
            }
            os__.endWriteSlice();
            // Base data follows this slice, matching read__, which calls the base only after
            // ending its own slice.
            base.write__(os__);
        }

        /// <summary>
        /// When rid__ is false the type id is taken as already consumed, and reading starts at the
        /// slice.
        /// </summary>
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // Reads the element count and checks it against the remaining data, allowing at least
            // 4 bytes per element, before the count is used as the list's capacity.
            int szProgramsByState = is__.readAndCheckSeqSize(4);
            ProgramsByState = new global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramsByState>(szProgramsByState);

            for(int ix__ = 0; ix__ < szProgramsByState; ++ix__)
            {
                // Elements arrive as object references that can be resolved later. A ListPatcher
                // bound to slot ix__ stores each instance there once the stream delivers it and
                // names ProgramsByState as the expected type.
                global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramsByState> iceP_ProgramsByState = new global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramsByState>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramsByState", ProgramsByState, ix__);
                is__.readObject(iceP_ProgramsByState);
            }
            is__.endReadSlice();
            // Passing true asks the base to consume a leading type id of its own before its
            // fields.
            base.read__(is__, true);
        }

        /// <summary>
        /// Same layout as the BasicStream overload, written through the public Ice.OutputStream
        /// API. Both pairs of overloads must change together so the two encodings agree.
        /// </summary>
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(ProgramsByState == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(ProgramsByState.Count);
                for(int ix__ = 0; ix__ < ProgramsByState.Count; ++ix__)
                {
                    outS__.writeObject(ProgramsByState[ix__]);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Mirror of write__(Ice.OutputStream); the field order here must match it exactly.
        /// </summary>
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            // Count is checked against the remaining data before it sizes the list.
            int szProgramsByState = inS__.readAndCheckSeqSize(4);
            ProgramsByState = new global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramsByState>(szProgramsByState);

            for(int ix__ = 0; ix__ < szProgramsByState; ++ix__)
            {
                // One patcher per slot, so instances can land in the list out of order.
                global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramsByState> iceP_ProgramsByState = new global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramsByState>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramsByState", ProgramsByState, ix__);
                inS__.readObject(iceP_ProgramsByState);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }
    /// <summary>
    /// Reads or writes one ProgramCalendar as a single value through the public Ice stream API. A
    /// reader builds the helper over an input stream, calls read(), and takes value once the
    /// instance has reached the patcher.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProgramCalendarHelper
    {
        public ProgramCalendarHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher holds the expected ProgramCalendar type id and receives the decoded
            // instance when the stream resolves the reference.
            _pp = new global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramCalendar>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramCalendar");
        }

        /// <summary>
        /// Static, so writing needs no helper instance; v__ is written as an object reference.
        /// </summary>
        public static void write(global::Ice.OutputStream outS__, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramCalendar v__)
        {
            outS__.writeObject(v__);
        }

        /// <summary>
        /// Only hands the patcher to the stream, so the object may still be outstanding when this
        /// returns.
        /// </summary>
        public void read()
        {
            _in.readObject(_pp);
        }

        /// <summary>
        /// Casts whatever the patcher holds, so before the instance arrives the result may be null.
        /// </summary>
        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramCalendar value
        {
            get
            {
                return (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramCalendar)_pp.value;
            }
        }

        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramCalendar> _pp;
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// TimeProgramItem subtype that adds three ints, CurrentWeek, DefaultWeek and State. They are
    /// marshaled as one fixed-size slice before the inherited part.
    /// </summary>
    [ComVisible(false)]
    public class ProgramCalendar : TimeProgramItem
    {
        /// <summary>
        /// Binary search over ids__, which must stay in ordinal order.
        /// </summary>
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Index 0 because 'ProgramCalendar' sorts ahead of 'TimeProgramItem' ('P' before 'T') and
        /// every Braroren id sorts ahead of '::Ice::Object'.
        /// </summary>
        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        #pragma warning disable 109
        /// <summary>
        /// Ordinally sorted, with this class's own id first, for ice_isA and ice_id.
        /// </summary>
        public readonly new static string[] ids__ = { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramCalendar", "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem", "::Ice::Object" };

        #pragma warning restore 109

        public ProgramCalendar()
        {
        }

        /// <summary>
        /// Id goes to the base; the three ints are stored as given, with no range check.
        /// </summary>
        public ProgramCalendar(int Id, int CurrentWeek, int DefaultWeek, int State)
        : base (Id)
        {
            this.CurrentWeek = CurrentWeek;
            this.DefaultWeek = DefaultWeek;
            this.State = State;
        }

        public int CurrentWeek;

        public int DefaultWeek;

        public int State;

        /// <summary>
        /// Writes the three ints in declaration order. Reordering them on one side only would shift
        /// every value the reader gets.
        /// </summary>
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(CurrentWeek);
            os__.writeInt(DefaultWeek);
            os__.writeInt(State);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Reads the ints back in the order write__ wrote them, then hands the rest of the stream
        /// to the base.
        /// </summary>
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            CurrentWeek = is__.readInt();
            DefaultWeek = is__.readInt();
            State = is__.readInt();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Same three ints in the same order as the BasicStream overload.
        /// </summary>
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(CurrentWeek);
            outS__.writeInt(DefaultWeek);
            outS__.writeInt(State);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Mirror of write__(Ice.OutputStream); keep the field order identical.
        /// </summary>
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            CurrentWeek = inS__.readInt();
            DefaultWeek = inS__.readInt();
            State = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }
    /// <summary>
    /// Same read/write helper pattern as ProgramCalendarHelper, applied to CalendarDefinition.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CalendarDefinitionHelper
    {
        public CalendarDefinitionHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // Expected type id is CalendarDefinition; value is only meaningful after the stream
            // has patched it.
            _pp = new global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.CalendarDefinition>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::CalendarDefinition");
        }

        public static void write(global::Ice.OutputStream outS__, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.CalendarDefinition v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.CalendarDefinition value
        {
            get
            {
                return (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.CalendarDefinition)_pp.value;
            }
        }

        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.CalendarDefinition> _pp;
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Derives directly from Ice.ObjectImpl and holds a calendar's week settings plus three lists
    /// of object references: programs, weeks and exceptions.
    /// </summary>
    [ComVisible(false)]
    public class CalendarDefinition : global::Ice.ObjectImpl
    {
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Index 0 because the Braroren id sorts before '::Ice::Object'.
        /// </summary>
        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        #pragma warning disable 109
        /// <summary>
        /// Two entries in ordinal order, with this class's own id first.
        /// </summary>
        public readonly new static string[] ids__ = { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CalendarDefinition", "::Ice::Object" };

        #pragma warning restore 109

        public CalendarDefinition()
        {
        }

        /// <summary>
        /// Stores the three list references without copying them; any of them may be null.
        /// </summary>
        public CalendarDefinition(int CurrentWeek, int DefaultWeek, int State, global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram> Programs, global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModel> Weeks, global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramException> Exceptions)
        {
            this.CurrentWeek = CurrentWeek;
            this.DefaultWeek = DefaultWeek;
            this.State = State;
            this.Programs = Programs;
            this.Weeks = Weeks;
            this.Exceptions = Exceptions;
        }

        public int CurrentWeek;

        public int DefaultWeek;

        public int State;

        /// <summary>
        /// Null and empty both go out as size 0 and come back as an empty list; the same holds for
        /// Weeks and Exceptions.
        /// </summary>
        public global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram> Programs;

        public global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModel> Weeks;

        public global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramException> Exceptions;

        /// <summary>
        /// Writes the three ints, then Programs, Weeks and Exceptions, each as a count followed by
        /// object references. For example, Programs of 2, Weeks null and Exceptions of 1 give sizes
        /// 2, 0 and 1 with three references in total.
        /// </summary>
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(CurrentWeek);
            os__.writeInt(DefaultWeek);
            os__.writeInt(State);
            if(Programs == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Programs.Count);
                for(int ix__ = 0; ix__ < Programs.Count; ++ix__)
                {
                    os__.writeObject(Programs[ix__]);
                }
            }
            if(Weeks == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Weeks.Count);
                for(int ix__ = 0; ix__ < Weeks.Count; ++ix__)
                {
                    os__.writeObject(Weeks[ix__]);
                }
            }
            if(Exceptions == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Exceptions.Count);
                for(int ix__ = 0; ix__ < Exceptions.Count; ++ix__)
                {
                    os__.writeObject(Exceptions[ix__]);
                }
            }
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Reads the fields back in write__'s order. Each list is created with its checked count as
        /// capacity and filled through per-slot patchers.
        /// </summary>
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            CurrentWeek = is__.readInt();
            DefaultWeek = is__.readInt();
            State = is__.readInt();
            // Count is checked against the remaining data before it becomes the list capacity.
            int szPrograms = is__.readAndCheckSeqSize(4);
            Programs = new global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram>(szPrograms);

            for(int ix__ = 0; ix__ < szPrograms; ++ix__)
            {
                // Patcher tied to slot ix__ of Programs places the TimeProgram instance once it is
                // available.
                global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram> iceP_Programs = new global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgram", Programs, ix__);
                is__.readObject(iceP_Programs);
            }
            // The Weeks count is read only after every Programs reference, matching the write
            // order.
            int szWeeks = is__.readAndCheckSeqSize(4);
            Weeks = new global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModel>(szWeeks);

            for(int ix__ = 0; ix__ < szWeeks; ++ix__)
            {
                global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModel> iceP_Weeks = new global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModel>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::WeekModel", Weeks, ix__);
                is__.readObject(iceP_Weeks);
            }
            // Exceptions come last, mirroring write__.
            int szExceptions = is__.readAndCheckSeqSize(4);
            Exceptions = new global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramException>(szExceptions);

            for(int ix__ = 0; ix__ < szExceptions; ++ix__)
            {
                global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramException> iceP_Exceptions = new global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramException>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramException", Exceptions, ix__);
                is__.readObject(iceP_Exceptions);
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Same layout as the BasicStream overload: ints first, then the three counted lists in the
        /// same order.
        /// </summary>
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(CurrentWeek);
            outS__.writeInt(DefaultWeek);
            outS__.writeInt(State);
            if(Programs == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Programs.Count);
                for(int ix__ = 0; ix__ < Programs.Count; ++ix__)
                {
                    outS__.writeObject(Programs[ix__]);
                }
            }
            if(Weeks == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Weeks.Count);
                for(int ix__ = 0; ix__ < Weeks.Count; ++ix__)
                {
                    outS__.writeObject(Weeks[ix__]);
                }
            }
            if(Exceptions == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Exceptions.Count);
                for(int ix__ = 0; ix__ < Exceptions.Count; ++ix__)
                {
                    outS__.writeObject(Exceptions[ix__]);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Mirror of write__(Ice.OutputStream); the order of ints and lists must stay identical to
        /// it.
        /// </summary>
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            CurrentWeek = inS__.readInt();
            DefaultWeek = inS__.readInt();
            State = inS__.readInt();
            int szPrograms = inS__.readAndCheckSeqSize(4);
            Programs = new global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram>(szPrograms);

            for(int ix__ = 0; ix__ < szPrograms; ++ix__)
            {
                global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram> iceP_Programs = new global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.TimeProgram>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgram", Programs, ix__);
                inS__.readObject(iceP_Programs);
            }
            int szWeeks = inS__.readAndCheckSeqSize(4);
            Weeks = new global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModel>(szWeeks);

            for(int ix__ = 0; ix__ < szWeeks; ++ix__)
            {
                global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModel> iceP_Weeks = new global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.WeekModel>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::WeekModel", Weeks, ix__);
                inS__.readObject(iceP_Weeks);
            }
            int szExceptions = inS__.readAndCheckSeqSize(4);
            Exceptions = new global::System.Collections.Generic.List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramException>(szExceptions);

            for(int ix__ = 0; ix__ < szExceptions; ++ix__)
            {
                global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramException> iceP_Exceptions = new global::IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProgramException>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramException", Exceptions, ix__);
                inS__.readObject(iceP_Exceptions);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }
    /// <summary>
    /// Same read/write helper pattern, applied to GetCalendarDefinitionResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetCalendarDefinitionResultHelper
    {
        public GetCalendarDefinitionResultHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher expects the GetCalendarDefinitionResult type id; value stays unusable
            // until the stream fills it.
            _pp = new global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetCalendarDefinitionResult");
        }

        public static void write(global::Ice.OutputStream outS__, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult value
        {
            get
            {
                return (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult)_pp.value;
            }
        }

        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult> _pp;
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Pairs a CalendarDefinition with a ResultContainer. Both are object references, so reading
    /// them goes through the nested Patcher__ rather than direct assignment.
    /// </summary>
    [ComVisible(false)]
    public class GetCalendarDefinitionResult : global::Ice.ObjectImpl
    {
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        #pragma warning disable 109
        public readonly new static string[] ids__ = { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetCalendarDefinitionResult", "::Ice::Object" };

        #pragma warning restore 109

        public GetCalendarDefinitionResult()
        {
        }

        /// <summary>
        /// Stores both references as given; either may be null.
        /// </summary>
        public GetCalendarDefinitionResult(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.CalendarDefinition Calendar, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer RequestResult)
        {
            this.Calendar = Calendar;
            this.RequestResult = RequestResult;
        }

        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.CalendarDefinition Calendar;

        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer RequestResult;

        /// <summary>
        /// Writes Calendar and then RequestResult; read__ gives patcher members 0 and 1 in that
        /// same order.
        /// </summary>
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(Calendar);
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Assigns a decoded object to Calendar or RequestResult of one instance, chosen by the
        /// member index given at construction.
        /// </summary>
        public sealed class Patcher__ : global::IceInternal.Patcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult>
        {
            /// <summary>
            /// Casts instance to GetCalendarDefinitionResult at once, so passing any other
            /// ObjectImpl fails here rather than in patch.
            /// </summary>
            internal Patcher__(string type, global::Ice.ObjectImpl instance, int member)
                : base(type)
            {
                _instance = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult)instance;
                _member = member;
            }

            /// <summary>
            /// Member 0 sets Calendar and 1 sets RequestResult; any other index changes nothing. A
            /// value of the wrong class fails the cast.
            /// </summary>
            public override void patch(global::Ice.Object v)
            {
                try
                {
                    switch(_member)
                    {
                    case 0:
                        _instance.Calendar = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.CalendarDefinition)v;
                        _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CalendarDefinition";
                        break;
                    case 1:
                        _instance.RequestResult = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer)v;
                        _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                        break;
                    }
                }
                catch(System.InvalidCastException)
                {
                    // Reports the failed cast as Ice's unexpected-object error, passing the
                    // received object's type id, instead of letting InvalidCastException escape.
                    global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult _instance;
            private int _member;
            private string _typeId;
        }
        /// <summary>
        /// Hands over one patcher per field. The fields are filled when the stream supplies the
        /// objects, so they may still be null right after this returns.
        /// </summary>
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // Member indexes 0 and 1 must match the switch in Patcher__.patch and the order used
            // by write__.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::CalendarDefinition", this, 0));
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Same order as the BasicStream overload: Calendar, then RequestResult.
        /// </summary>
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(Calendar);
            outS__.writeObject(RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Mirror of write__(Ice.OutputStream); the patcher indexes follow the same field order.
        /// </summary>
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::CalendarDefinition", this, 0));
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }
    /// <summary>
    /// Same read/write helper pattern, applied to GetTimeProgramItemsResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetTimeProgramItemsResultHelper
    {
        public GetTimeProgramItemsResultHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher expects the GetTimeProgramItemsResult type id.
            _pp = new global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItemsResult");
        }

        public static void write(global::Ice.OutputStream outS__, global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsResult v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            // Only hands the patcher to the stream; the instance may arrive later.
            _in.readObject(_pp);
        }

        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsResult value
        {
            get
            {
                // Casts the patched value, so it may be null before the instance has arrived.
                return (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsResult)_pp.value;
            }
        }

        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsResult> _pp;
    }
}
