/*
 * Wraps a single HistoryItem in a request object so it can cross Ice as a class with one
 * object-valued member. Writing emits Item as an object reference inside the request's slice.
 * Reading cannot assign Item directly. Instead, read__ registers a nested Patcher__ bound to this
 * request, and the stream calls patch with the decoded instance. Any HistoryItem subtype, such as
 * MeasureHistory or Usage, fits in Item. The helper moves the whole request in the same way.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    using Ice;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SetHistoryItemRequestHelper
    {
        public SetHistoryItemRequestHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher is keyed to the request's static id, so the stream can check the
            // delivered type.
            _pp = new IceInternal.ParamPatcher
            <SetHistoryItemRequest>(SetHistoryItemRequest.ice_staticId());
        }

        public static void write(Ice.OutputStream outS__, SetHistoryItemRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            // The request lands in the patcher rather than being returned, and value reads it
            // afterwards.
            _in.readObject(_pp);
        }

        public SetHistoryItemRequest value
        {
            get
            {
                // Meaningful only after the stream has patched the request, since this casts the
                // patcher's current value.
                return (SetHistoryItemRequest)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<SetHistoryItemRequest> _pp;
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    using Ice;

    [ComVisible(false)]
    public class SetHistoryItemRequest : Ice.ObjectImpl
    {
        /// <summary>
        /// During reading this is assigned by Patcher__.patch, not by read__ itself.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem Item;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SetHistoryItemRequest(): 
            base()
        {
        }

        /**
         * Constructs a fully initialized instance.
         **/
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SetHistoryItemRequest(
            global::Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem Item) : 
            base()
        {
            // The object is stored by reference, so the request and the caller share the same
            // HistoryItem.
            this.Item = Item;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool ice_isA(string s)
		{
			// Ordinal binary search over ids__, so the two-entry table must stay sorted.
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

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void write__(IceInternal.BasicStream os__)
		{
            // The request has no scalar fields. Its slice holds only the reference to Item, and
            // base.write__ follows.
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
			os__.writeObject(Item);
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
			// Item may still be unset when this returns. The patcher, built with HistoryItem's
			// static id and this request, assigns Item when the stream supplies the instance.
			is__.readObject(new Patcher__(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem.ice_staticId(), this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            // The public stream overload writes the same single reference.
            outS__.writeObject(Item);
            outS__.endSlice();
            base.write__(outS__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            // Uses the same deferred assignment as the BasicStream overload, so Item is filled
            // later by Patcher__.patch.
            inS__.readObject(new Patcher__(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem.ice_staticId(), this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Ordinal order: the request's own id, then ::Ice::Object, which is why ice_id uses index
        /// 0.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static new readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetHistoryItemRequest",
			"::Ice::Object"
		};

        /// <summary>
        /// Bridges the stream's deferred object delivery to the Item field of one specific request.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<SetHistoryItemRequest>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) :
                base(type)
            {
                // The cast requires instance to be a SetHistoryItemRequest, and read__ satisfies
                // this by passing this.
                _instance = (SetHistoryItemRequest)instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    // A delivered object that is not a HistoryItem fails this cast and is reported
                    // through throwUOE with the object's ice_id.
                    _instance.Item = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem";
                }
                catch (global::System.InvalidCastException)
                {
                    global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private SetHistoryItemRequest _instance;
            private string _typeId;
        }
    } // class SetHistoryItemRequest
} // module ContractsV2
