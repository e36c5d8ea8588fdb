/*
 * Pairs an integer State with a list of TimeProgram objects and provides a helper for reading or
 * writing a whole instance as an object reference. The class slice holds the type id, State, then
 * a count and one reference per program, and base.write__ follows with the ObjectImpl part.
 * Decoding reads State directly but fills Programs later through list patchers, so the list can be
 * incomplete until the stream has resolved every reference. Both stream APIs use the same layout.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Threading;
    
    /// <summary>
    /// Build it over an input stream, call read(), and then read value; write sends any
    /// ProgramsByState, including null, through writeObject.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProgramsByStateHelper
    {
        public ProgramsByStateHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new global::IceInternal.ParamPatcher<ProgramsByState>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramsByState");
        }
        
        public static void write(global::Ice.OutputStream outS__, ProgramsByState v__)
        {
            outS__.writeObject(v__);
        }
        
        /// <summary>
        /// The cast succeeds only if the patcher holds a ProgramsByState or null; it reflects the
        /// decoded instance only after the stream has patched it.
        /// </summary>
        public ProgramsByState value
        {
            get
            {
                return (ProgramsByState)_pp.value;
            }
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<ProgramsByState> _pp;
    }
    
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class ProgramsByState : global::Ice.ObjectImpl
    {
        
        #region Slice data members
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int State;
        
        /// <summary>
        /// Null is allowed when sending: it is written as count 0 and decoded as an empty list.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<TimeProgram> Programs;
        
        #endregion
        
        #region Constructors
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ProgramsByState()
        {
        }
        
        /// <summary>
        /// Both arguments are stored as passed; the list is shared with the caller.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ProgramsByState(int State, global::System.Collections.Generic.List<TimeProgram> Programs)
        {
            this.State = State;
            this.Programs = Programs;
        }
        
        #endregion
        
        #region Slice type-related members
        
        /// <summary>
        /// Must stay in ordinal order for BinarySearch; the type's own id sorts first, so index 0
        /// is its id.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramsByState",
            "::Ice::Object"
        };
        
        /// <summary>
        /// For example, asking for "::Ice::Object" finds index 1 and returns true; asking for the
        /// ProgramsByDay id returns false.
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
        /// Field order is State, then Programs; read__ must consume them in exactly that order.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // For example, State 4 with three programs writes the type id, 4, size 3 and three
            // references.
            os__.writeInt(State);
            // Null and empty both produce size 0 here.
            if(this.Programs == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(this.Programs.Count);
                for(int ix__1 = 0; ix__1 < this.Programs.Count; ++ix__1)
                {
                    // Only a reference is placed in the slice; the TimeProgram's own fields are
                    // marshaled by the stream separately.
                    os__.writeObject(this.Programs[ix__1]);
                }
            }
            os__.endWriteSlice();
            base.write__(os__);
        }
        
        /// <summary>
        /// rid__ false means the caller already read the type id; the base always reads with true.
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
            {
                // Validated with 4 as the minimum bytes per element, so a corrupted large count
                // fails here instead of allocating a huge list.
                int szx__1 = is__.readAndCheckSeqSize(4);
                // Sets capacity, not Count; entries appear as the patchers run.
                Programs = new global::System.Collections.Generic.List<TimeProgram>(szx__1);
                for(int ix__1 = 0; ix__1 < szx__1; ++ix__1)
                {
                    // The patcher keeps the list and index ix__1, so the resolved TimeProgram goes
                    // into that slot even if resolution happens after read__ returns.
                    global::IceInternal.ListPatcher<TimeProgram> pix__1 = new global::IceInternal.ListPatcher<TimeProgram>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgram", Programs, ix__1);
                    is__.readObject(pix__1);
                }
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }
        
        /// <summary>
        /// Same bytes as the BasicStream writer, through Ice.OutputStream.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(State);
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
        /// Same order as the BasicStream reader: optional type id, State, the program count with
        /// patchers, then the base slice.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            State = inS__.readInt();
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
