/*
 * Carries an integer State together with a list of integer program ids, and marshals them as one
 * class slice followed by the ObjectImpl base part. ProgramIds is written inline as an int
 * sequence, so decoding fills it right away without patchers, unlike the object lists in the other
 * types. A helper reads or writes a whole instance as an object reference.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Threading;
    
    /// <summary>
    /// Used like the other helpers: build it over the stream, call read(), then take value once the
    /// instance has been supplied to the patcher.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProgramIdsByStateHelper
    {
        public ProgramIdsByStateHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new global::IceInternal.ParamPatcher<ProgramIdsByState>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramIdsByState");
        }
        
        public static void write(global::Ice.OutputStream outS__, ProgramIdsByState v__)
        {
            outS__.writeObject(v__);
        }
        
        public ProgramIdsByState value
        {
            get
            {
                return (ProgramIdsByState)_pp.value;
            }
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<ProgramIdsByState> _pp;
    }
    
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class ProgramIdsByState : global::Ice.ObjectImpl
    {
        
        #region Slice data members
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int State;
        
        /// <summary>
        /// Sent as a count followed by each int; on the Ice.InputStream path, reading always
        /// replaces this field with a new list.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<int> ProgramIds;
        
        #endregion
        
        #region Constructors
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ProgramIdsByState()
        {
        }
        
        /// <summary>
        /// Both values are stored as given; the list is kept by reference.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ProgramIdsByState(int State, global::System.Collections.Generic.List<int> ProgramIds)
        {
            this.State = State;
            this.ProgramIds = ProgramIds;
        }
        
        #endregion
        
        #region Slice type-related members
        
        /// <summary>
        /// Sorted ordinally for the BinarySearch in ice_isA; this type's id sorts before
        /// "::Ice::Object", so ice_id uses index 0.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramIdsByState",
            "::Ice::Object"
        };
        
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
        /// State is written before ProgramIds, and read__ takes them back in that order; swapping
        /// either side would mix up both values.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(State);
            // A null list is sent as count 0 and is received as an empty sequence, not null. For
            // example, State 2 with ids [5, 9] writes 2, then the count 2, then 5 and 9.
            os__.writeIntSeq(ProgramIds == null ? 0 : ProgramIds.Count, ProgramIds);
            os__.endWriteSlice();
            base.write__(os__);
        }
        
        /// <summary>
        /// rid__ is false when the caller has already consumed the type id; the base is then read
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
            State = is__.readInt();
            // readIntSeq fills ProgramIds through its out parameter, replacing any list the object
            // already held.
            is__.readIntSeq(out ProgramIds);
            is__.endReadSlice();
            base.read__(is__, true);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(State);
            // This API takes an array, so the list is copied with ToArray; a null list is passed
            // on as null.
            outS__.writeIntSeq(ProgramIds == null ? null : ProgramIds.ToArray());
            outS__.endSlice();
            base.write__(outS__);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            State = inS__.readInt();
            // Wraps the decoded array in a fresh list, so the field never refers to the stream's
            // array.
            ProgramIds = new global::System.Collections.Generic.List<int>(inS__.readIntSeq());
            inS__.endSlice();
            base.read__(inS__, true);
        }
        
        #endregion
    }
}
