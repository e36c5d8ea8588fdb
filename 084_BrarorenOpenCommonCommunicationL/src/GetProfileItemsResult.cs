/*
 * A reply object that pairs a list of ProfileItem references with a ResultContainer and marshals
 * itself with Ice. Both members are class references, so reading does not assign them directly.
 * Each list slot gets a ListPatcher, RequestResult gets the nested Patcher__, and the stream fills
 * these in as the instances are decoded. Writing emits the type id, a size-prefixed list, the
 * RequestResult reference and then the base slice. Reading walks the same order, and type queries
 * search the ordinal-sorted ids__ table.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[ComVisible(false)]
	public class GetProfileItemsResult : Ice.ObjectImpl
	{
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public System.Collections.Generic.List<ProfileItem> ProfileItems;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public ResultContainer RequestResult;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public GetProfileItemsResult()
		{
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public GetProfileItemsResult(System.Collections.Generic.List<ProfileItem> ProfileItems, ResultContainer RequestResult)
		{
			this.ProfileItems = ProfileItems;
			this.RequestResult = RequestResult;
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool ice_isA(string s)
		{
			// ids__ must stay in ordinal order for this search; an unknown id gives a negative
			// index and false.
			return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool ice_isA(string s, Ice.Current current__)
		{
			return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override string[] ice_ids()
		{
			return ids__;
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override string[] ice_ids(Ice.Current current__)
		{
			return ids__;
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override string ice_id()
		{
			return ids__[0];
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override string ice_id(Ice.Current current__)
		{
			return ids__[0];
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static string ice_staticId()
		{
			return ids__[0];
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void write__(IceInternal.BasicStream os__)
		{
			os__.writeTypeId(ice_staticId());
			os__.startWriteSlice();
			// A null list goes out as size 0, so the receiver gets an empty list rather than null.
			if(ProfileItems == null)
			{
				os__.writeSize(0);
			}
			else
			{
				os__.writeSize(ProfileItems.Count);
				for(int ix___ = 0; ix___ < ProfileItems.Count; ++ix___)
				{
					// Each element is written as a reference, so a subclass keeps its own type on
					// the wire.
					os__.writeObject(ProfileItems[ix___]);
				}
			}
			// Written after the list, and read__ looks for it in the same position.
			os__.writeObject(RequestResult);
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
			// The count is checked against the bytes left in the stream, assuming at least 4 bytes
			// per element, so an impossible count fails before the list is allocated.
			int sz___ = is__.readAndCheckSeqSize(4);
			ProfileItems = new System.Collections.Generic.List<ProfileItem>(sz___);
			for(int i___ = 0; i___ < sz___; ++i___)
			{
				// Each ListPatcher is bound to index i___, so the decoded item lands in its own
				// slot even if the stream resolves it later.
				IceInternal.ListPatcher<ProfileItem> spx___ = new IceInternal.ListPatcher<ProfileItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem", ProfileItems, i___);
				is__.readObject(spx___);
			}
			// RequestResult is set through Patcher__ when the ResultContainer is decoded, so it
			// can still be null right after this call.
			is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
			is__.endReadSlice();
			// Passing true lets the base consume the type id ahead of its slice.
			base.read__(is__, true);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void write__(Ice.OutputStream outS__)
		{
			outS__.writeTypeId(ice_staticId());
			outS__.startSlice();
			// The same null-as-empty rule applies as in the BasicStream overload.
			if(ProfileItems == null)
			{
				outS__.writeSize(0);
			}
			else
			{
				outS__.writeSize(ProfileItems.Count);
				for(int ix___ = 0; ix___ < ProfileItems.Count; ++ix___)
				{
					outS__.writeObject(ProfileItems[ix___]);
				}
			}
			outS__.writeObject(RequestResult);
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
			// Uses the same per-element minimum of 4 bytes in the size check.
			int sz___ = inS__.readAndCheckSeqSize(4);
			ProfileItems = new System.Collections.Generic.List<ProfileItem>(sz___);
			for(int i___ = 0; i___ < sz___; ++i___)
			{
				IceInternal.ListPatcher<ProfileItem> spx___ = new IceInternal.ListPatcher<ProfileItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem", ProfileItems, i___);
				inS__.readObject(spx___);
			}
			inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
			inS__.endSlice();
			base.read__(inS__, true);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetProfileItemsResult",
			"::Ice::Object"
		};
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public sealed class Patcher__ : global::IceInternal.Patcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult>
		{
			internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
			{
				// Because of this cast, only a GetProfileItemsResult may be passed in; any other
				// type throws InvalidCastException here.
				_instance = (Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult)instance;
			}
			public override void patch(Ice.Object v)
			{
				try
				{
					// A decoded object that is not a ResultContainer fails this cast, and control
					// moves to the catch block.
					_instance.RequestResult = (Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer)v;
					_typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
				}
				catch(InvalidCastException)
				{
					// Turns the failed cast into an Ice exception, passing _typeId and the id of
					// the object that arrived.
					global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
				}
			}
			private Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult _instance;
			/// <summary>
			/// Assigned only after a successful cast.
			/// </summary>
			private string _typeId;
		}
	}
}
