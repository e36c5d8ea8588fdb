/*
 * Sends a list of HistoryItem objects as one Ice request class. write__ emits a count and then one
 * object reference per element, writing a count of zero when Items is null. read__ builds a fresh
 * list and gives each element its own ListPatcher carrying its target index, so each decoded
 * instance goes to the position it was written from. Both stream families share this layout. The
 * helper reads and writes the whole request as a class instance.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using Ice;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SetHistoryItemsRequestHelper
    {
        public SetHistoryItemsRequestHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher is keyed to the request's static id for type checking on delivery.
            _pp = new IceInternal.ParamPatcher
            <SetHistoryItemsRequest>(SetHistoryItemsRequest.ice_staticId());
        }

        public static void write(Ice.OutputStream outS__, SetHistoryItemsRequest v__)
        {
            // Static because writing uses no helper state.
            outS__.writeObject(v__);
        }

        public void read()
        {
            // The stream fills the patcher, and value returns the request afterwards.
            _in.readObject(_pp);
        }

        public SetHistoryItemsRequest value
        {
            get
            {
                // Reflects whatever the patcher holds, so it is read only after the stream has
                // delivered the request.
                return (SetHistoryItemsRequest)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<SetHistoryItemsRequest> _pp;
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using Ice;

    [ComVisible(false)]
    public class SetHistoryItemsRequest : Ice.ObjectImpl
    {
        /// <summary>
        /// Null and empty lists both marshal as a zero count, so a null list comes back as an empty
        /// list after a round trip.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem> Items;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SetHistoryItemsRequest(): 
            base()
        {
        }

        /**
         * Constructs a fully initialized instance.
         **/
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SetHistoryItemsRequest(
            List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem> Items) : 
            base()
        {
            // The list is stored by reference, so the caller and the request share it.
            this.Items = Items;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool ice_isA(string s)
		{
			// Ordinal binary search, which relies on ids__ staying sorted.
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
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
			// Null is written as size 0 with no references. A list of 3 writes size 3 followed by
			// 3 references.
			if (Items == null)
			{
				os__.writeSize(0);
			}
			else
			{
				os__.writeSize(Items.Count);
				// Elements go out in list order, so ix here matches the ListPatcher index used
				// when reading.
				for (int ix = 0; ix < Items.Count; ++ix)
				{
					os__.writeObject(Items[ix]);
				}
			}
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
			{
				// The 4 is the minimum encoded size per element, letting the stream reject a count
				// that the remaining bytes cannot hold before the list is allocated.
				int szx = is__.readAndCheckSeqSize(4);
				// Items is replaced, not appended to, so earlier contents are dropped. szx only
				// sets capacity, and entries arrive through the patchers.
				Items = new List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem>(szx);
				for (int ixx = 0; ixx < szx; ++ixx)
				{
					// Each element gets its own patcher carrying ixx. For a count of 3, the
					// patchers target positions 0, 1 and 2.
					IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem> pxx =
						new IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem.ice_staticId(), Items, ixx);
					is__.readObject(pxx);
				}
			}
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if (Items == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                // Writes the same count-then-references layout as the BasicStream overload, on the
                // public stream.
                outS__.writeSize(Items.Count);
                for (int ix = 0; ix < Items.Count; ++ix)
                {
                    outS__.writeObject(Items[ix]);
                }
            }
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
            {
                // Uses the same size check and per-index patching as the BasicStream overload.
                int szx = inS__.readAndCheckSeqSize(4);
                Items = new List<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem>(szx);
                for (int ixx = 0; ixx < szx; ++ixx)
                {
                    IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem> pxx =
                        new IceInternal.ListPatcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem>(global::Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem.ice_staticId(), Items, ixx);
                    inS__.readObject(pxx);
                }
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Two entries in ordinal order, with the request's own id at index 0.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetHistoryItemsRequest",
			"::Ice::Object"
		};
    } // class SetHistoryItemsRequest
} // module ContractsV2
