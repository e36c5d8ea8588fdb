/*
 * ProfileExtension is a ProfileItem that adds a ProfileId, a Configuration string, an int Type and
 * a long Version, and marshals itself with Ice. Type queries search the ids__ table, which lists
 * this class, ProfileItem and Ice::Object in ordinal order. Each write__ overload writes the type
 * id, then the four fields in declaration order as one slice, then the base slice. Each read__
 * overload reads them back in the same order before handing the stream to ProfileItem.
 */
using System;
using System.Runtime.InteropServices;

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[ComVisible(false)]
	public class ProfileExtension : Braroren.Open.Common.CommunicationLayer.ContractsV2.ProfileItem
	{
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public int ProfileId;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public string Configuration;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public int Type;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public long Version;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public ProfileExtension()
		{
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public ProfileExtension(int Id, int ProfileId, string Configuration, int Type, long Version) : base(Id)
		{
			this.ProfileId = ProfileId;
			this.Configuration = Configuration;
			this.Type = Type;
			this.Version = Version;
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool ice_isA(string s)
		{
			// Needs ids__ in ordinal order; ProfileExtension sorts before ProfileItem because "E"
			// precedes "I".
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
			// Entry 0 is ProfileExtension's own id.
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
			// The order ProfileId, Configuration, Type, Version is the slice layout, and read__
			// depends on it.
			os__.writeInt(ProfileId);
			os__.writeString(Configuration);
			os__.writeInt(Type);
			os__.writeLong(Version);
			os__.endWriteSlice();
			base.write__(os__);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			// When rid__ is false, the caller has already read the type id.
			if(rid__)
			{
				is__.readTypeId();
			}
			is__.startReadSlice();
			// Reads happen in the exact order of write__; the long Version must be read last in
			// this slice.
			ProfileId = is__.readInt();
			Configuration = is__.readString();
			Type = is__.readInt();
			Version = is__.readLong();
			is__.endReadSlice();
			// Passing true makes the base consume the type id ahead of its slice.
			base.read__(is__, true);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void write__(Ice.OutputStream outS__)
		{
			outS__.writeTypeId(ice_staticId());
			outS__.startSlice();
			// Uses the same field order as the BasicStream overload.
			outS__.writeInt(ProfileId);
			outS__.writeString(Configuration);
			outS__.writeInt(Type);
			outS__.writeLong(Version);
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
			ProfileId = inS__.readInt();
			Configuration = inS__.readString();
			Type = inS__.readInt();
			Version = inS__.readLong();
			inS__.endSlice();
			base.read__(inS__, true);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileExtension",
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem",
			"::Ice::Object"
		};
	}
}
