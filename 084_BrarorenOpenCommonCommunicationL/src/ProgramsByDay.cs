/*
 * Holds a day number and the TimeProgram objects for that day, and marshals them as one slice
 * followed by the ObjectImpl base part. The slice is the type id, Day as an int, then a count and
 * one object reference per program. Reading creates the list and fills it through patchers,
 * because each program is resolved as a separate object. No helper class is defined for this type;
 * in this document it is sent as an element of WeekModelWithData's ProgramsByDay list.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Threading;
    
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class ProgramsByDay : global::Ice.ObjectImpl
    {
        
        #region Slice data members
        
        /// <summary>
        /// A plain int with no range check in this class; any value round-trips unchanged.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int Day;
        
        /// <summary>
        /// Null is sent as count 0 and arrives as an empty list, so a receiver does not see null
        /// here after decoding.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<TimeProgram> Programs;
        
        #endregion
        
        #region Constructors
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ProgramsByDay()
        {
        }
        
        /// <summary>
        /// Both values are stored as given; the list is not copied.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ProgramsByDay(int Day, global::System.Collections.Generic.List<TimeProgram> Programs)
        {
            this.Day = Day;
            this.Programs = Programs;
        }
        
        #endregion
        
        #region Slice type-related members
        
        /// <summary>
        /// Sorted ordinally for ice_isA's binary search; this type's own id sorts first, so ice_id
        /// and ice_staticId use index 0.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramsByDay",
            "::Ice::Object"
        };
        
        /// <summary>
        /// For example, "::Ice::Object" sits at index 1 and gives true; any id missing from the
        /// array gives false.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(global::Ice.Current current__)
        {
            return ids__;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }
        
        #endregion
        
        #region Marshaling support
        
        /// <summary>
        /// For example, Day 1 with two programs writes the type id, 1, size 2 and two references,
        /// then the base part via base.write__.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(Day);
            // A null list writes the same size 0 as an empty one, so null cannot be told apart
            // from empty on the receiving side.
            if(this.Programs == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(this.Programs.Count);
                for(int ix__1 = 0; ix__1 < this.Programs.Count; ++ix__1)
                {
                    os__.writeObject(this.Programs[ix__1]);
                }
            }
            os__.endWriteSlice();
            base.write__(os__);
        }
        
        /// <summary>
        /// Reads Day before the program count, matching the order write__ used; rid__ controls only
        /// whether this slice's type id is read here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            Day = is__.readInt();
            {
                // The count is checked against the remaining stream with 4 as the minimum bytes
                // per element before any allocation.
                int szx__1 = is__.readAndCheckSeqSize(4);
                // Capacity only; Count is 0 until the patchers below deliver the TimeProgram
                // objects.
                Programs = new global::System.Collections.Generic.List<TimeProgram>(szx__1);
                for(int ix__1 = 0; ix__1 < szx__1; ++ix__1)
                {
                    // Each patcher holds the list and its index, so every program is placed at its
                    // own position once the stream resolves that reference.
                    global::IceInternal.ListPatcher<TimeProgram> pix__1 = new global::IceInternal.ListPatcher<TimeProgram>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgram", Programs, ix__1);
                    is__.readObject(pix__1);
                }
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }
        
        /// <summary>
        /// Mirror of the BasicStream overload through the public stream API; the order Day, then
        /// Programs, must match read__ below.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(Day);
            if(this.Programs == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(this.Programs.Count);
                for(int ix__1 = 0; ix__1 < this.Programs.Count; ++ix__1)
                {
                    outS__.writeObject(this.Programs[ix__1]);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }
        
        /// <summary>
        /// Same steps as the BasicStream reader; the base slice is read with rid__ true after this
        /// slice ends.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            Day = inS__.readInt();
            {
                int szx__1 = inS__.readAndCheckSeqSize(4);
                Programs = new global::System.Collections.Generic.List<TimeProgram>(szx__1);
                for(int ix__1 = 0; ix__1 < szx__1; ++ix__1)
                {
                    global::IceInternal.ListPatcher<TimeProgram> pix__1 = new global::IceInternal.ListPatcher<TimeProgram>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgram", Programs, ix__1);
                    inS__.readObject(pix__1);
                }
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }
        
        #endregion
    }
}
