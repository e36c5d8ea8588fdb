/*
 * Extends WeekModel with a list of ProgramsByDay objects and provides a helper for reading or
 * writing a whole instance. Marshaling puts this class's slice ahead of the WeekModel slice
 * written by base.write__, and reading takes them in the same order. That slice holds the type id,
 * then a count and one reference per ProgramsByDay. A nested patcher can store a decoded Color
 * object into the inherited WeekColor field once the stream resolves that reference.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Threading;
    
    /// <summary>
    /// Build it over an input stream, call read(), and then take value once the stream has supplied
    /// the instance to the patcher.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class WeekModelWithDataHelper
    {
        public WeekModelWithDataHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new global::IceInternal.ParamPatcher<WeekModelWithData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::WeekModelWithData");
        }
        
        public static void write(global::Ice.OutputStream outS__, WeekModelWithData v__)
        {
            outS__.writeObject(v__);
        }
        
        /// <summary>
        /// Casts the patcher's current value; it is null or unset until the instance has been
        /// delivered.
        /// </summary>
        public WeekModelWithData value
        {
            get
            {
                return (WeekModelWithData)_pp.value;
            }
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<WeekModelWithData> _pp;
    }
    
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class WeekModelWithData : WeekModel
    {
        
        #region Slice data members
        
        /// <summary>
        /// Null is sent as count 0 and arrives as an empty list.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<ProgramsByDay> ProgramsByDay;
        
        #endregion
        
        #region Constructors
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public WeekModelWithData()
        {
        }
        
        /// <summary>
        /// The first five arguments go to WeekModel; only ProgramsByDay is stored here, by
        /// reference.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public WeekModelWithData(int Id, string Name, string Description, Color WeekColor, global::System.Collections.Generic.List<ProgramIdsByDay> ProgramIdsByDay, global::System.Collections.Generic.List<ProgramsByDay> ProgramsByDay) : 
                base(Id, Name, Description, WeekColor, ProgramIdsByDay)
        {
            this.ProgramsByDay = ProgramsByDay;
        }
        
        #endregion
        
        #region Slice type-related members
        
        /// <summary>
        /// Sorted ordinally for BinarySearch. This type's own id sorts third, after TimeProgramItem
        /// and WeekModel, which is why ice_id and ice_staticId use index 2 rather than 0; inserting
        /// or renaming an id shifts that index.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::WeekModel",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::WeekModelWithData",
            "::Ice::Object"
        };
        
        /// <summary>
        /// For example, the WeekModel id is found at index 1 and gives true, so an instance also
        /// answers as each of its base types.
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
            return ids__[2];
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[2];
        }
        
        /// <summary>
        /// Returns index 2, this type's own id, and hides the WeekModel version; write__ uses it to
        /// tag this slice.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[2];
        }
        
        #endregion
        
        #region Marshaling support
        
        /// <summary>
        /// Bound to one WeekModelWithData; the constructor casts the given instance, so passing an
        /// object of another class throws InvalidCastException there.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : global::IceInternal.Patcher<WeekModelWithData>
        {
            internal Patcher__(string type, global::Ice.ObjectImpl instance) : 
                    base(type)
            {
                _instance = (WeekModelWithData)instance;
            }
            
            /// <summary>
            /// Called with the decoded object. A Color is stored in WeekColor; any other class
            /// makes the cast fail, and the failure is turned into the exception raised by
            /// throwUOE, with the received object's id.
            /// </summary>
            public override void patch(global::Ice.Object v)
            {
                try
                {
                    _instance.WeekColor = (Color)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Color";
                }
                catch(global::System.InvalidCastException)
                {
                    global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }
            
            private WeekModelWithData _instance;
            private string _typeId;
        }
        
        /// <summary>
        /// Writes this class's slice, then base.write__ adds the WeekModel slice; read__ relies on
        /// that order.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // Null and empty lists both write size 0.
            if(this.ProgramsByDay == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(this.ProgramsByDay.Count);
                for(int ix__1 = 0; ix__1 < this.ProgramsByDay.Count; ++ix__1)
                {
                    os__.writeObject(this.ProgramsByDay[ix__1]);
                }
            }
            os__.endWriteSlice();
            base.write__(os__);
        }
        
        /// <summary>
        /// rid__ false means the caller already consumed the type id; the base slice is then read
        /// with true.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            {
                // The count is checked against the remaining bytes with 4 as the minimum per
                // element before the list is built.
                int szx__1 = is__.readAndCheckSeqSize(4);
                // Only the capacity is set; entries come from the patchers.
                this.ProgramsByDay = new global::System.Collections.Generic.List<ProgramsByDay>(szx__1);
                for(int ix__1 = 0; ix__1 < szx__1; ++ix__1)
                {
                    // Each ProgramsByDay is placed at index ix__1 when its reference is resolved,
                    // which can be after this method returns.
                    global::IceInternal.ListPatcher<ProgramsByDay> pix__1 = new global::IceInternal.ListPatcher<ProgramsByDay>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramsByDay", this.ProgramsByDay, ix__1);
                    is__.readObject(pix__1);
                }
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }
        
        /// <summary>
        /// Same layout as the BasicStream writer, through the public stream API; change the two
        /// together.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(this.ProgramsByDay == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(this.ProgramsByDay.Count);
                for(int ix__1 = 0; ix__1 < this.ProgramsByDay.Count; ++ix__1)
                {
                    outS__.writeObject(this.ProgramsByDay[ix__1]);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }
        
        /// <summary>
        /// Mirrors the BasicStream reader, step for step, for Ice.InputStream.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            {
                int szx__1 = inS__.readAndCheckSeqSize(4);
                this.ProgramsByDay = new global::System.Collections.Generic.List<ProgramsByDay>(szx__1);
                for(int ix__1 = 0; ix__1 < szx__1; ++ix__1)
                {
                    global::IceInternal.ListPatcher<ProgramsByDay> pix__1 = new global::IceInternal.ListPatcher<ProgramsByDay>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramsByDay", this.ProgramsByDay, ix__1);
                    inS__.readObject(pix__1);
                }
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }
        
        #endregion
    }
}
