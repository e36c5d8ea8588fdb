/*
 * Carries a request for the properties of one automation as an Ice class value: an integer Id and
 * a flag WithServerProperties. Both write__ overloads emit the type id, then a slice holding the
 * int followed by the bool, then the base part; both read__ overloads take them back in that same
 * order. Neither field is an object reference, so decoding assigns them directly with no patcher.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class GetAutomationPropertiesRequest : Ice.ObjectImpl
    {
        public int Id;

        public bool WithServerProperties;

        public GetAutomationPropertiesRequest()
        {
        }

        public GetAutomationPropertiesRequest(int Id, bool WithServerProperties)
        {
            this.Id = Id;
            this.WithServerProperties = WithServerProperties;
        }

        /// <summary>
        /// Ordinally sorted because ice_isA binary-searches the array; index 0 is the most-derived
        /// id used by ice_id and ice_staticId.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = new string[] { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetAutomationPropertiesRequest", "::Ice::Object" };

        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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

        public static string ice_staticId()
        {
            return ids__[0];
        }

        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // Id is written before the flag, and both read paths expect that order; swapping them
            // would misread every request.
            os__.writeInt(Id);
            os__.writeBool(WithServerProperties);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            // True when this slice's type id has not yet been consumed; the base is always told
            // true so it reads its own type id.
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            Id = is__.readInt();
            WithServerProperties = is__.readBool();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(Id);
            outS__.writeBool(WithServerProperties);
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
            // Mirrors the OutputStream write above, keeping both stream APIs wire-compatible.
            Id = inS__.readInt();
            WithServerProperties = inS__.readBool();
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }
}
