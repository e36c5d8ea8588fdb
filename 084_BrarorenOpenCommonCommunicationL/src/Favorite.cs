/*
 * Favorite is a ProfileItem that adds a dictionary from int keys to lists of strings and marshals
 * itself with Ice. Type queries answer from the ids__ table, whose first entry is Favorite's own
 * id and whose order lets ice_isA binary-search it. Each write__ overload emits the type id, then
 * Favorite's own slice holding the dictionary, then passes the stream to ProfileItem for the base
 * slice. Each read__ overload consumes those same pieces in the same order. A change to the layout
 * therefore has to be made on both sides at once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[ComVisible(false)]
	public class Favorite : Braroren.Open.Common.CommunicationLayer.ContractsV2.ProfileItem
	{
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> FavoriteItems;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public Favorite()
		{
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public Favorite(int Id, System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<string>> FavoriteItems) : base(Id)
		{
			this.FavoriteItems = FavoriteItems;
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool ice_isA(string s)
		{
			// BinarySearch gives correct answers only because ids__ is in ordinal order. For
			// example, "::Ice::Object" is found and yields true, while any id that is not in the
			// table gives a negative index and false.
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
			// Entry 0 is the most-derived id, which is Favorite itself.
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
			// The wire layout is type id, then the Favorite slice, then the base slice, and read__
			// expects exactly this order.
			os__.writeTypeId(ice_staticId());
			os__.startWriteSlice();
			Braroren.Open.Common.CommunicationLayer.ContractsV2.FavoriteItemsDictionaryHelper.write(os__, FavoriteItems);
			os__.endWriteSlice();
			base.write__(os__);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			// rid__ is false when the caller has already consumed the type id; reading it a second
			// time would misalign the stream.
			if(rid__)
			{
				is__.readTypeId();
			}
			is__.startReadSlice();
			FavoriteItems = Braroren.Open.Common.CommunicationLayer.ContractsV2.FavoriteItemsDictionaryHelper.read(is__);
			is__.endReadSlice();
			// Passing true makes ProfileItem consume the type id that precedes its own slice.
			base.read__(is__, true);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void write__(Ice.OutputStream outS__)
		{
			// Gives the same layout as the BasicStream overload, written through the public
			// OutputStream API.
			outS__.writeTypeId(ice_staticId());
			outS__.startSlice();
			Braroren.Open.Common.CommunicationLayer.ContractsV2.FavoriteItemsDictionaryHelper.write(outS__, FavoriteItems);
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
			// Must match the helper used in write__, or the dictionary bytes would be misread.
			FavoriteItems = Braroren.Open.Common.CommunicationLayer.ContractsV2.FavoriteItemsDictionaryHelper.read(inS__);
			inS__.endSlice();
			base.read__(inS__, true);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::Favorite",
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem",
			"::Ice::Object"
		};
	}
}
