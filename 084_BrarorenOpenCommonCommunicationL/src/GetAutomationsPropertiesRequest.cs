/*
 * Carries a request for the properties of several automations as an Ice class value: a list of
 * integer ids and two flags choosing whether server and sequence properties are included. Each
 * write__ overload emits the type id, then a slice with the id sequence followed by the two bools,
 * then the base part, and each read__ overload consumes them in the same order. Both decode paths
 * always produce a new list, so a null SequenceIds on the sending side arrives as an empty list.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class GetAutomationsPropertiesRequest : Ice.ObjectImpl
    {
        /// <summary>
        /// May be null when sending; the write paths encode it as an empty sequence.
        /// </summary>
        public System.Collections.Generic.List<int> SequenceIds;

        public bool WithServerProperties;

        public bool WithSequenceProperties;

        public GetAutomationsPropertiesRequest()
        {
        }

        public GetAutomationsPropertiesRequest(System.Collections.Generic.List<int> SequenceIds, bool WithServerProperties, bool WithSequenceProperties)
        {
            this.SequenceIds = SequenceIds;
            this.WithServerProperties = WithServerProperties;
            this.WithSequenceProperties = WithSequenceProperties;
        }

        /// <summary>
        /// Kept in ordinal sorted order for the binary search in ice_isA; index 0 is the
        /// most-derived id.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = new string[] { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetAutomationsPropertiesRequest", "::Ice::Object" };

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
            // The count is passed explicitly, so a null list gives a count of 0 and is written as
            // an empty sequence.
            os__.writeIntSeq(SequenceIds == null ? 0 : SequenceIds.Count, SequenceIds);
            os__.writeBool(WithServerProperties);
            // The two flags must keep this order relative to each other, since both read paths
            // assign the first bool to WithServerProperties.
            os__.writeBool(WithSequenceProperties);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // The BasicStream overload fills SequenceIds through its out parameter, replacing any
            // list the object held before.
            is__.readIntSeq(out SequenceIds);
            WithServerProperties = is__.readBool();
            WithSequenceProperties = is__.readBool();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            // This API takes an array, so the list is copied with ToArray and null is passed
            // through unchanged.
            outS__.writeIntSeq(SequenceIds == null ? null : SequenceIds.ToArray());
            outS__.writeBool(WithServerProperties);
            outS__.writeBool(WithSequenceProperties);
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
            // The decoded array is wrapped in a new List, so the object never shares its list with
            // the stream.
            SequenceIds = new System.Collections.Generic.List<int>(inS__.readIntSeq());
            WithServerProperties = inS__.readBool();
            WithSequenceProperties = inS__.readBool();
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }
}
