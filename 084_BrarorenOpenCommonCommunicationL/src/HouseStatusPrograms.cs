/*
 * Defines the wire form of a TimeProgramItem that carries a list of ProgramIdsByState entries,
 * plus a helper that reads or writes one instance as an Ice object reference. Marshaling first
 * writes this class's slice: the type id, then a count and one object reference per entry. It then
 * hands the stream to the base class, and reading consumes the slices in the same order. There are
 * two parallel write__/read__ pairs, one for IceInternal.BasicStream and one for
 * Ice.OutputStream/InputStream, and they must produce the same layout.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Threading;
    
    /// <summary>
    /// Reads or writes a HouseStatusPrograms as a class instance. A reader builds it over an input
    /// stream, calls read(), and then takes value; the ParamPatcher carries the expected type id
    /// and receives the instance when the stream supplies it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseStatusProgramsHelper
    {
        public HouseStatusProgramsHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new global::IceInternal.ParamPatcher<HouseStatusPrograms>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseStatusPrograms");
        }
        
        /// <summary>
        /// Writes the instance as an object reference; a null v__ is passed to writeObject
        /// unchanged.
        /// </summary>
        public static void write(global::Ice.OutputStream outS__, HouseStatusPrograms v__)
        {
            outS__.writeObject(v__);
        }
        
        /// <summary>
        /// Casts whatever the patcher holds, so it is meaningful only after read() and after the
        /// stream has delivered the instance; a null result stays null.
        /// </summary>
        public HouseStatusPrograms value
        {
            get
            {
                return (HouseStatusPrograms)_pp.value;
            }
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<HouseStatusPrograms> _pp;
    }
    
    /// <summary>
    /// Each ProgramIdsByState entry is sent as its own object reference rather than inline, which
    /// is why decoding goes through list patchers.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class HouseStatusPrograms : TimeProgramItem
    {
        
        #region Slice data members
        
        /// <summary>
        /// Null is allowed when sending and is written as an empty sequence, so the receiver gets a
        /// non-null list: null on the sender arrives as a list with Count 0.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<ProgramIdsByState> ProgramIdsByState;
        
        #endregion
        
        #region Constructors
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public HouseStatusPrograms()
        {
        }
        
        /// <summary>
        /// Id is stored by the TimeProgramItem constructor; the list is kept by reference, so later
        /// changes made by the caller show through.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public HouseStatusPrograms(int Id, global::System.Collections.Generic.List<ProgramIdsByState> ProgramIdsByState) : 
                base(Id)
        {
            this.ProgramIdsByState = ProgramIdsByState;
        }
        
        #endregion
        
        #region Slice type-related members
        
        /// <summary>
        /// Kept in ordinal sort order because ice_isA uses binary search. This type's id sorts
        /// first ('H' before 'T' and before "::Ice"), which is why ice_id returns index 0; adding
        /// or renaming an id must keep both the order and that index right.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseStatusPrograms",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
            "::Ice::Object"
        };
        
        /// <summary>
        /// For example, "::Ice::Object" is found at index 2 and gives true; an unknown id gives a
        /// negative BinarySearch result and false.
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
        
        /// <summary>
        /// new hides the base's static id, so this returns HouseStatusPrograms' own id, which
        /// write__ uses to tag its slice.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }
        
        #endregion
        
        #region Marshaling support
        
        /// <summary>
        /// Writes this class's slice and then the base slice; read__ expects exactly this order.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // A null list and an empty list look the same on the wire, since both write size 0.
            if(this.ProgramIdsByState == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(this.ProgramIdsByState.Count);
                for(int ix__1 = 0; ix__1 < this.ProgramIdsByState.Count; ++ix__1)
                {
                    // Only the reference goes into this slice; the stream marshals the referenced
                    // entry itself.
                    os__.writeObject(this.ProgramIdsByState[ix__1]);
                }
            }
            os__.endWriteSlice();
            base.write__(os__);
        }
        
        /// <summary>
        /// rid__ says whether this slice's type id is still unread; the base call passes true so
        /// the base reads its own type id first.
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
                // The count is checked against the stream with 4 as the minimum bytes per element,
                // so a count too large for the remaining data fails before the list is allocated.
                int szx__1 = is__.readAndCheckSeqSize(4);
                // The argument only sets capacity; Count starts at 0 and the entries are supplied
                // by the patchers below.
                this.ProgramIdsByState = new global::System.Collections.Generic.List<ProgramIdsByState>(szx__1);
                for(int ix__1 = 0; ix__1 < szx__1; ++ix__1)
                {
                    // Each patcher is bound to this list and to index ix__1, so a decoded entry
                    // lands in its slot whenever the stream resolves the reference, which may be
                    // after this method returns.
                    global::IceInternal.ListPatcher<ProgramIdsByState> pix__1 = new global::IceInternal.ListPatcher<ProgramIdsByState>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramIdsByState", this.ProgramIdsByState, ix__1);
                    is__.readObject(pix__1);
                }
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }
        
        /// <summary>
        /// Same layout as the BasicStream overload, through the public stream API; change both
        /// pairs together.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(this.ProgramIdsByState == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(this.ProgramIdsByState.Count);
                for(int ix__1 = 0; ix__1 < this.ProgramIdsByState.Count; ++ix__1)
                {
                    outS__.writeObject(this.ProgramIdsByState[ix__1]);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }
        
        /// <summary>
        /// Mirrors read__ for BasicStream: an optional type id, this slice, and then the base with
        /// rid__ set to true.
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
                this.ProgramIdsByState = new global::System.Collections.Generic.List<ProgramIdsByState>(szx__1);
                for(int ix__1 = 0; ix__1 < szx__1; ++ix__1)
                {
                    global::IceInternal.ListPatcher<ProgramIdsByState> pix__1 = new global::IceInternal.ListPatcher<ProgramIdsByState>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramIdsByState", this.ProgramIdsByState, ix__1);
                    inS__.readObject(pix__1);
                }
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }
        
        #endregion
    }
}
