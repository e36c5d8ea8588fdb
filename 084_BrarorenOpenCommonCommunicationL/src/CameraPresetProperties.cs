/*
 * Holds one camera preset as an Ice class value: an integer Id, an integer Order and a
 * FriendlyName string. The type-id methods all answer from the ids__ table. There are two
 * write__/read__ pairs, one for the runtime's internal BasicStream and one for the public
 * Ice.OutputStream/InputStream API, and both encode the same layout: the type id, then one slice
 * with the three members, then the Ice.ObjectImpl base part. Each read__ has to consume values in
 * exactly the order its matching write__ produced them.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;

    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class CameraPresetProperties : global::Ice.ObjectImpl
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int Id;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int Order;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string FriendlyName;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public CameraPresetProperties()
        {
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public CameraPresetProperties(int Id, int Order, string FriendlyName)
        {
                // The constructor only assigns fields, so a null FriendlyName passes through
                // unchanged and reaches the writeString calls as null.
                this.Id = Id;
                this.Order = Order;
                this.FriendlyName = FriendlyName;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            // Binary search only gives correct results because ids__ is kept in ordinal order. For
            // example, "::Ice::Object" is found at index 1, so every instance answers true for it
            // as well as for its own id.
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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
            // Index 0 holds this type's own id, because "::Braroren..." sorts ordinally before
            // "::Ice::Object" ('B' comes before 'I').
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

        #region Slice data members

        /// <summary>
        /// Type ids of this class and its base. The order must stay ordinal-sorted for the
        /// BinarySearch in ice_isA, and ice_id relies on the own id sitting at index 0.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public new static readonly string[] ids__ = { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CameraPresetProperties", "::Ice::Object" };

        #endregion

        #region Marshaling support

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            // The type id goes before the slice so a reader can tell which class's members follow.
            // The base part is written after this slice, so readers meet the most-derived data
            // first.
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(Id);
            os__.writeInt(Order);
            os__.writeString(FriendlyName);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            // When rid__ is false the caller has already consumed this type id from the stream, so
            // reading it again would misalign every field after it.
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // Fields are read in the same Id, Order, FriendlyName order that write__ emits.
            // Swapping any two would silently exchange their values.
            Id = is__.readInt();
            Order = is__.readInt();
            FriendlyName = is__.readString();
            is__.endReadSlice();
            // Passes true because the base write__ put its own type id in the stream, and the base
            // read has to consume it.
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            // Same encoding as the BasicStream overload, through the public stream API. A change
            // to one pair of methods has to be mirrored in the other pair, or the two paths stop
            // matching.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(Id);
            outS__.writeInt(Order);
            outS__.writeString(FriendlyName);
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
            Id = inS__.readInt();
            Order = inS__.readInt();
            FriendlyName = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }
        #endregion

    }
}
