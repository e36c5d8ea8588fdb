/*
 * Profile is a ProfileItem that adds a string-to-string dictionary and marshals itself with Ice.
 * Type queries search the ordinal-sorted ids__ table, where Profile's own id comes first and its
 * base comes next. Each write__ overload writes the type id, Profile's slice containing the
 * dictionary, then the ProfileItem slice through the base. Each read__ overload consumes the same
 * pieces in the same order, so both directions must change together.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[ComVisible(false)]
	public class Profile : Braroren.Open.Common.CommunicationLayer.ContractsV2.ProfileItem
	{
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public System.Collections.Generic.Dictionary<string, string> Properties;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public Profile()
		{
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public Profile(int Id, System.Collections.Generic.Dictionary<string, string> Properties) : base(Id)
		{
			this.Properties = Properties;
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool ice_isA(string s)
		{
			// Correct only while ids__ is ordinally sorted; for example "::Ice::Object" gives
			// true, and an unlisted id gives false.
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
			// Entry 0 is Profile's own id.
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
			// The order is type id, Profile slice, then base slice, which read__ mirrors exactly.
			os__.writeTypeId(ice_staticId());
			os__.startWriteSlice();
			Braroren.Open.Common.CommunicationLayer.ContractsV2.StringDictionaryHelper.write(os__, Properties);
			os__.endWriteSlice();
			base.write__(os__);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			// When rid__ is false, the caller has already taken the type id off the stream.
			if(rid__)
			{
				is__.readTypeId();
			}
			is__.startReadSlice();
			Properties = Braroren.Open.Common.CommunicationLayer.ContractsV2.StringDictionaryHelper.read(is__);
			is__.endReadSlice();
			// Passing true makes the base consume the type id that precedes its slice.
			base.read__(is__, true);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void write__(Ice.OutputStream outS__)
		{
			outS__.writeTypeId(ice_staticId());
			outS__.startSlice();
			// Gives the same layout as the BasicStream overload, written through the public API.
			Braroren.Open.Common.CommunicationLayer.ContractsV2.StringDictionaryHelper.write(outS__, Properties);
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
			Properties = Braroren.Open.Common.CommunicationLayer.ContractsV2.StringDictionaryHelper.read(inS__);
			inS__.endSlice();
			base.read__(inS__, true);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::Profile",
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem",
			"::Ice::Object"
		};
	}
}
