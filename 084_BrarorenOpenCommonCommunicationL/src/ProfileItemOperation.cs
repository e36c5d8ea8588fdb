/*
 * ProfileItemOperation pairs one ProfileItem reference with an int Operation and marshals the pair
 * with Ice. Writing emits the type id, the Item reference, the Operation value and then the base
 * part. Reading takes the same path, but Item is not assigned directly: the nested Patcher__
 * receives the decoded ProfileItem and stores it once the stream resolves it. Operation, by
 * contrast, is set immediately. Type queries search the ordinal-sorted ids__ table.
 */
using System;
using System.Runtime.InteropServices;
using Ice;

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[ComVisible(false)]
	public class ProfileItemOperation : Ice.ObjectImpl
	{
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public ProfileItem Item;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public int Operation;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public ProfileItemOperation()
		{
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public ProfileItemOperation(ProfileItem Item, int Operation)
		{
			this.Item = Item;
			this.Operation = Operation;
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool ice_isA(string s)
		{
			// Relies on ids__ being ordinally sorted; an unlisted id returns false.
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
			// Entry 0 is this class's own id.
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
			// Item goes before Operation, and read__ must follow the same order.
			os__.writeObject(Item);
			os__.writeInt(Operation);
			os__.endWriteSlice();
			base.write__(os__);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			if(rid__)
			{
				// When rid__ is false, the caller has already taken the type id.
				is__.readTypeId();
			}
			is__.startReadSlice();
			// Item is set later by Patcher__, so right after this line it may still be null while
			// Operation is already read.
			is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem", this));
			Operation = is__.readInt();
			is__.endReadSlice();
			// Passing true makes the base consume the type id before its slice.
			base.read__(is__, true);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void write__(Ice.OutputStream outS__)
		{
			outS__.writeTypeId(ice_staticId());
			outS__.startSlice();
			// Uses the same order as the BasicStream overload: reference first, then the int.
			outS__.writeObject(Item);
			outS__.writeInt(Operation);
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
			// Same deferred assignment of Item as in the BasicStream overload.
			inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem", this));
			Operation = inS__.readInt();
			inS__.endSlice();
			base.read__(inS__, true);
		}
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItemOperation",
			"::Ice::Object"
		};
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public sealed class Patcher__ : global::IceInternal.Patcher<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ProfileItemOperation>
		{
			internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
			{
				// Because of this cast, only a ProfileItemOperation may be passed in; any other
				// type throws InvalidCastException.
				_instance = (Braroren.Open.Common.CommunicationLayer.ContractsV2.ProfileItemOperation)instance;
			}
			public override void patch(Ice.Object v)
			{
				try
				{
					// A decoded object that is not a ProfileItem fails this cast and moves to the
					// catch block.
					_instance.Item = (Braroren.Open.Common.CommunicationLayer.ContractsV2.ProfileItem)v;
					_typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItem";
				}
				catch(InvalidCastException)
				{
					// Turns the failed cast into an Ice exception built from _typeId and the
					// received object's id.
					global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
				}
			}
			private Braroren.Open.Common.CommunicationLayer.ContractsV2.ProfileItemOperation _instance;
			/// <summary>
			/// Assigned only after a successful cast.
			/// </summary>
			private string _typeId;
		}
	}
}
