/*
 * ProfileAction derives directly from Ice.ObjectImpl rather than ProfileItem. It carries an int
 * Id, a method name string and a dictionary of int-keyed string parameters, and marshals itself
 * with Ice. Each write__ overload writes the type id, then Id, MethodName and Parameters in that
 * order as one slice, then the base part. Each read__ overload reads them back in the same order
 * into the public fields. Type queries search the two-entry ids__ table, which is kept in ordinal
 * order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[ComVisible(false)]
	public class ProfileAction : Ice.ObjectImpl
	{
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public int Id;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public string MethodName;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public System.Collections.Generic.Dictionary<int, string> Parameters;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public ProfileAction()
		{
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public ProfileAction(int Id, string MethodName, System.Collections.Generic.Dictionary<int, string> Parameters)
		{
			// All three values are stored as given; the dictionary is held by reference.
			this.Id = Id;
			this.MethodName = MethodName;
			this.Parameters = Parameters;
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool ice_isA(string s)
		{
			// BinarySearch relies on ids__ being ordinally sorted; an id outside the table gives
			// false.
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
			// Entry 0 is ProfileAction's own id.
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
			// The field order Id, MethodName, Parameters defines the slice layout, and read__ must
			// read in the same order.
			os__.writeInt(Id);
			os__.writeString(MethodName);
			Braroren.Open.Common.CommunicationLayer.ContractsV2.IntStringDictionaryHelper.write(os__, Parameters);
			os__.endWriteSlice();
			base.write__(os__);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			// When rid__ is false, the type id has already been consumed by the caller.
			if(rid__)
			{
				is__.readTypeId();
			}
			is__.startReadSlice();
			// Fields are read in the order write__ emitted them; swapping two reads would decode
			// the wrong bytes.
			Id = is__.readInt();
			MethodName = is__.readString();
			Parameters = Braroren.Open.Common.CommunicationLayer.ContractsV2.IntStringDictionaryHelper.read(is__);
			is__.endReadSlice();
			// Passing true makes the base consume its own type id before its slice.
			base.read__(is__, true);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void write__(Ice.OutputStream outS__)
		{
			outS__.writeTypeId(ice_staticId());
			outS__.startSlice();
			// Gives the same field order as the BasicStream overload.
			outS__.writeInt(Id);
			outS__.writeString(MethodName);
			Braroren.Open.Common.CommunicationLayer.ContractsV2.IntStringDictionaryHelper.write(outS__, Parameters);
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
			MethodName = inS__.readString();
			Parameters = Braroren.Open.Common.CommunicationLayer.ContractsV2.IntStringDictionaryHelper.read(inS__);
			inS__.endSlice();
			base.read__(inS__, true);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileAction",
			"::Ice::Object"
		};
	}
}
