namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SendActionsResponse : Ice.ObjectImpl
	{
		public System.Collections.Generic.List<MethodResult> Results;

		public SendActionsResponse()
		{
		}

		public SendActionsResponse(System.Collections.Generic.List<MethodResult> Results)
		{
			this.Results = Results;
		}

		public override bool ice_isA(string s)
		{
			return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
		}

		public override bool ice_isA(string s, Ice.Current current__)
		{
			return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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
			if(Results == null)
			{
				os__.writeSize(0);
			}
			else
			{
				os__.writeSize(Results.Count);
				for(int ix__1 = 0; ix__1 < Results.Count; ++ix__1)
				{
					os__.writeObject(Results[ix__1]);
				}
			}
			os__.endWriteSlice();
			base.write__(os__);
		}

		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			if(rid__)
			{
				is__.readTypeId();
			}
			is__.startReadSlice();
			int seq__1710 = is__.readAndCheckSeqSize(4);
			Results = new System.Collections.Generic.List<MethodResult>(seq__1710);
			for(int ix__1711 = 0; ix__1711 < seq__1710; ++ix__1711)
			{
				IceInternal.ListPatcher<MethodResult> pod__Results = 
					new IceInternal.ListPatcher<MethodResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::MethodResult", Results, ix__1711);
				is__.readObject(pod__Results);
			}
			is__.endReadSlice();
			base.read__(is__, true);
		}

		public override void write__(Ice.OutputStream outS__)
		{
			outS__.writeTypeId(ice_staticId());
			outS__.startSlice();
			if(Results == null)
			{
				outS__.writeSize(0);
			}
			else
			{
				outS__.writeSize(Results.Count);
				for(int ix__1712 = 0; ix__1712 < Results.Count; ++ix__1712)
				{
					outS__.writeObject(Results[ix__1712]);
				}
			}
			outS__.endSlice();
			base.write__(outS__);
		}

		public override void read__(Ice.InputStream inS__, bool rid__)
		{
			if(rid__)
			{
				inS__.readTypeId();
			}
			inS__.startSlice();
			int seq__1717 = inS__.readAndCheckSeqSize(4);
			Results = new System.Collections.Generic.List<MethodResult>(seq__1717);
			for(int ix__1718 = 0; ix__1718 < seq__1717; ++ix__1718)
			{
				IceInternal.ListPatcher<MethodResult> pod__Results = 
					new IceInternal.ListPatcher<MethodResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::MethodResult", Results, ix__1718);
				inS__.readObject(pod__Results);
			}
			inS__.endSlice();
			base.read__(inS__, true);
		}
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResponse",
			"::Ice::Object"
		};
	}
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class SendActionResultHelper
	{
		private Ice.InputStream _in;
		private IceInternal.ParamPatcher<SendActionResult> _pp;

		public SendActionResultHelper(Ice.InputStream inS__)
		{
			_in = inS__;
			_pp = new IceInternal.ParamPatcher<SendActionResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionResult");
		}

		public static void write(Ice.OutputStream outS__, SendActionResult v__)
		{
			outS__.writeObject(v__);
		}
		
		public void read()
		{
			_in.readObject(_pp);
		}

		public SendActionResult value
		{
			get
			{
				return (SendActionResult)_pp.value;
			}
		}
	}
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SendActionResult : Ice.ObjectImpl
	{
		public SendActionResponse ActionResponse;

		public ResultContainer ActionResult;

		public SendActionResult()
		{
		}

		public SendActionResult(SendActionResponse ActionResponse, ResultContainer ActionResult)
		{
			this.ActionResponse = ActionResponse;
			this.ActionResult = ActionResult;
		}

		public override bool ice_isA(string s)
		{
			return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
		}

		public override bool ice_isA(string s, Ice.Current current__)
		{
			return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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
			os__.writeObject(ActionResponse);
			os__.writeObject(ActionResult);
			os__.endWriteSlice();
			base.write__(os__);
		}

		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			if(rid__)
			{
				is__.readTypeId();
			}
			is__.startReadSlice();
			is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionResponse", this, 0));
			is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
			is__.endReadSlice();
			base.read__(is__, true);
		}

		public override void write__(Ice.OutputStream outS__)
		{
			outS__.writeTypeId(ice_staticId());
			outS__.startSlice();
			outS__.writeObject(ActionResponse);
			outS__.writeObject(ActionResult);
			outS__.endSlice();
			base.write__(outS__);
		}

		public override void read__(Ice.InputStream inS__, bool rid__)
		{
			if(rid__)
			{
				inS__.readTypeId();
			}
			inS__.startSlice();
			inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionResponse", this, 0));
			inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
			inS__.endSlice();
			base.read__(inS__, true);
		}

		public sealed class Patcher__ : IceInternal.Patcher<SendActionResult>
		{
			internal Patcher__(string type, Ice.ObjectImpl instance, int member) : base(type)
			{
				_instance = (SendActionResult)instance;
				_member = member;
			}

			public override void patch(Ice.Object v)
			{
				try
				{
					switch(_member)
					{
						case 0:
						{
							_instance.ActionResponse = (SendActionResponse)v;
							_typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionResponse";
							break;
						}
						case 1:
						{
							_instance.ActionResult = (ResultContainer)v;
							_typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
							break;
						}
					}
				}
				catch(System.InvalidCastException)
				{
					IceInternal.Ex.throwUOE(_typeId, v.ice_id());
				}
			}

			private SendActionResult _instance;
			private int _member;
			private string _typeId;
		}
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionResult",
			"::Ice::Object"
		};
	}
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class SendActionsResultHelper
	{
		private Ice.InputStream _in;
		private IceInternal.ParamPatcher<SendActionsResult> _pp;

		public SendActionsResultHelper(Ice.InputStream inS__)
		{
			_in = inS__;
			_pp = new IceInternal.ParamPatcher<SendActionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResult");
		}

		public static void write(Ice.OutputStream outS__, SendActionsResult v__)
		{
			outS__.writeObject(v__);
		}
		
		public void read()
		{
			_in.readObject(_pp);
		}

		public SendActionsResult value
		{
			get
			{
				return (SendActionsResult)_pp.value;
			}
		}
	}
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SendActionsResult : Ice.ObjectImpl
	{
		public SendActionsResponse ActionResponse;

		public ResultContainer ActionResult;

		public SendActionsResult()
		{
		}

		public SendActionsResult(SendActionsResponse ActionResponse, ResultContainer ActionResult)
		{
			this.ActionResponse = ActionResponse;
			this.ActionResult = ActionResult;
		}

		public override bool ice_isA(string s)
		{
			return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
		}

		public override bool ice_isA(string s, Ice.Current current__)
		{
			return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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
			os__.writeObject(ActionResponse);
			os__.writeObject(ActionResult);
			os__.endWriteSlice();
			base.write__(os__);
		}

		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			if(rid__)
			{
				is__.readTypeId();
			}
			is__.startReadSlice();
			is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResponse", this, 0));
			is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
			is__.endReadSlice();
			base.read__(is__, true);
		}

		public override void write__(Ice.OutputStream outS__)
		{
			outS__.writeTypeId(ice_staticId());
			outS__.startSlice();
			outS__.writeObject(ActionResponse);
			outS__.writeObject(ActionResult);
			outS__.endSlice();
			base.write__(outS__);
		}

		public override void read__(Ice.InputStream inS__, bool rid__)
		{
			if(rid__)
			{
				inS__.readTypeId();
			}
			inS__.startSlice();
			inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResponse", this, 0));
			inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
			inS__.endSlice();
			base.read__(inS__, true);
		}

		public sealed class Patcher__ : IceInternal.Patcher<SendActionsResult>
		{
			internal Patcher__(string type, Ice.ObjectImpl instance, int member) : base(type)
			{
				_instance = (SendActionsResult)instance;
				_member = member;
			}

			public override void patch(Ice.Object v)
			{
				try
				{
					switch(_member)
					{
						case 0:
						{
							_instance.ActionResponse = (SendActionsResponse)v;
							_typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResponse";
							break;
						}
						case 1:
						{
							_instance.ActionResult = (ResultContainer)v;
							_typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
							break;
						}
					}
				}
				catch(System.InvalidCastException)
				{
					IceInternal.Ex.throwUOE(_typeId, v.ice_id());
				}
			}

			private SendActionsResult _instance;
			private int _member;
			private string _typeId;
		}
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResult",
			"::Ice::Object"
		};
	}
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class ServerEventHelper
	{
		private Ice.InputStream _in;
		private IceInternal.ParamPatcher<ServerEvent> _pp;

		public ServerEventHelper(Ice.InputStream inS__)
		{
			_in = inS__;
			_pp = new IceInternal.ParamPatcher<ServerEvent>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent");
		}

		public static void write(Ice.OutputStream outS__, ServerEvent v__)
		{
			outS__.writeObject(v__);
		}
		
		public void read()
		{
			_in.readObject(_pp);
		}

		public ServerEvent value
		{
			get
			{
				return (ServerEvent)_pp.value;
			}
		}
	}
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ServerEvent : Ice.ObjectImpl
	{
		public string EventKind;

		public System.Collections.Generic.Dictionary<string, string> EventData;

		public ServerEvent()
		{
		}

		public ServerEvent(string EventKind, System.Collections.Generic.Dictionary<string, string> EventData)
		{
			this.EventKind = EventKind;
			this.EventData = EventData;
		}

		public override bool ice_isA(string s)
		{
			return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
		}

		public override bool ice_isA(string s, Ice.Current current__)
		{
			return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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
			os__.writeString(EventKind);
			StringDictionaryHelper.write(os__, EventData);
			os__.endWriteSlice();
			base.write__(os__);
		}

		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			if(rid__)
			{
				is__.readTypeId();
			}
			is__.startReadSlice();
			EventKind = is__.readString();
			EventData = StringDictionaryHelper.read(is__);
			is__.endReadSlice();
			base.read__(is__, true);
		}

		public override void write__(Ice.OutputStream outS__)
		{
			outS__.writeTypeId(ice_staticId());
			outS__.startSlice();
			outS__.writeString(EventKind);
			StringDictionaryHelper.write(outS__, EventData);
			outS__.endSlice();
			base.write__(outS__);
		}

		public override void read__(Ice.InputStream inS__, bool rid__)
		{
			if(rid__)
			{
				inS__.readTypeId();
			}
			inS__.startSlice();
			EventKind = inS__.readString();
			EventData = StringDictionaryHelper.read(inS__);
			inS__.endSlice();
			base.read__(inS__, true);
		}
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
			"::Ice::Object"
		};
	}
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class StringDictionaryHelper
	{
		public static void write(IceInternal.BasicStream os__, System.Collections.Generic.Dictionary<string, string> v__)
		{
			if(v__ == null)
			{
				os__.writeSize(0);
			}
			else
			{
				System.Collections.Generic.Dictionary<string, string> tmpVal__ = new System.Collections.Generic.Dictionary<string, string>(v__);
				os__.writeSize(tmpVal__.Count);
				foreach(System.Collections.Generic.KeyValuePair<string, string> e__ in tmpVal__)
				{
					os__.writeString(e__.Key);
					os__.writeString(e__.Value);
				}
			}
		}
		
		public static System.Collections.Generic.Dictionary<string, string> read(IceInternal.BasicStream is__)
		{
			int sz__ = is__.readSize();
			System.Collections.Generic.Dictionary<string, string> r__ = new System.Collections.Generic.Dictionary<string, string>();
			for(int i__ = 0; i__ < sz__; ++i__)
			{
				string key;
				key = is__.readString();
				string val;
				val = is__.readString();
				r__[key] = val;
			}
			return r__;
		}
		
		public static void write(Ice.OutputStream outS__, System.Collections.Generic.Dictionary<string, string> v__)
		{
			if(v__ == null)
			{
				outS__.writeSize(0);
			}
			else
			{
				outS__.writeSize(v__.Count);
				foreach(System.Collections.Generic.KeyValuePair<string, string> e__ in v__)
				{
					outS__.writeString(e__.Key);
					outS__.writeString(e__.Value);
				}
			}
		}
		
		public static System.Collections.Generic.Dictionary<string, string> read(Ice.InputStream inS__)
		{
			int sz__ = inS__.readSize();
			System.Collections.Generic.Dictionary<string, string> r__ = new System.Collections.Generic.Dictionary<string, string>();
			for(int i__ = 0; i__ < sz__; ++i__)
			{
				string key;
				key = inS__.readString();
				string val;
				val = inS__.readString();
				r__[key] = val;
			}
			return r__;
		}
	}
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class IntStringDictionaryHelper
	{
		public static void write(IceInternal.BasicStream os__, System.Collections.Generic.Dictionary<int, string> v__)
		{
			if(v__ == null)
			{
				os__.writeSize(0);
			}
			else
			{
				os__.writeSize(v__.Count);
				foreach(System.Collections.Generic.KeyValuePair<int, string> e__ in v__)
				{
					os__.writeInt(e__.Key);
					os__.writeString(e__.Value);
				}
			}
		}
		
		public static System.Collections.Generic.Dictionary<int, string> read(IceInternal.BasicStream is__)
		{
			int sz__ = is__.readSize();
			System.Collections.Generic.Dictionary<int, string> r__ = new System.Collections.Generic.Dictionary<int, string>();
			for(int i__ = 0; i__ < sz__; ++i__)
			{
				int key;
				key = is__.readInt();
				string val;
				val = is__.readString();
				r__[key] = val;
			}
			return r__;
		}
		
		public static void write(Ice.OutputStream outS__, System.Collections.Generic.Dictionary<int, string> v__)
		{
			if(v__ == null)
			{
				outS__.writeSize(0);
			}
			else
			{
				outS__.writeSize(v__.Count);
				foreach(System.Collections.Generic.KeyValuePair<int, string> e__ in v__)
				{
					outS__.writeInt(e__.Key);
					outS__.writeString(e__.Value);
				}
			}
		}
		
		public static System.Collections.Generic.Dictionary<int, string> read(Ice.InputStream inS__)
		{
			int sz__ = inS__.readSize();
			System.Collections.Generic.Dictionary<int, string> r__ = new System.Collections.Generic.Dictionary<int, string>();
			for(int i__ = 0; i__ < sz__; ++i__)
			{
				int key;
				key = inS__.readInt();
				string val;
				val = inS__.readString();
				r__[key] = val;
			}
			return r__;
		}
	}
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class IntBoolDictionaryHelper
	{
		public static void write(IceInternal.BasicStream os__, System.Collections.Generic.Dictionary<int, bool> v__)
		{
			if(v__ == null)
			{
				os__.writeSize(0);
			}
			else
			{
				os__.writeSize(v__.Count);
				foreach(System.Collections.Generic.KeyValuePair<int, bool> e__ in v__)
				{
					os__.writeInt(e__.Key);
					os__.writeBool(e__.Value);
				}
			}
		}
		
		public static System.Collections.Generic.Dictionary<int, bool> read(IceInternal.BasicStream is__)
		{
			int sz__ = is__.readSize();
			System.Collections.Generic.Dictionary<int, bool> r__ = new System.Collections.Generic.Dictionary<int, bool>();
			for(int i__ = 0; i__ < sz__; ++i__)
			{
				int key;
				key = is__.readInt();
				bool val;
				val = is__.readBool();
				r__[key] = val;
			}
			return r__;
		}
		
		public static void write(Ice.OutputStream outS__, System.Collections.Generic.Dictionary<int, bool> v__)
		{
			if(v__ == null)
			{
				outS__.writeSize(0);
			}
			else
			{
				outS__.writeSize(v__.Count);
				foreach(System.Collections.Generic.KeyValuePair<int, bool> e__ in v__)
				{
					outS__.writeInt(e__.Key);
					outS__.writeBool(e__.Value);
				}
			}
		}
		
		public static System.Collections.Generic.Dictionary<int, bool> read(Ice.InputStream inS__)
		{
			int sz__ = inS__.readSize();
			System.Collections.Generic.Dictionary<int, bool> r__ = new System.Collections.Generic.Dictionary<int, bool>();
			for(int i__ = 0; i__ < sz__; ++i__)
			{
				int key;
				key = inS__.readInt();
				bool val;
				val = inS__.readBool();
				r__[key] = val;
			}
			return r__;
		}
	}
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class CriteriaPrxHelper : Ice.ObjectPrxHelperBase, CriteriaPrx
	{
		public static CriteriaPrx checkedCast(Ice.ObjectPrx b)
		{
			if(b == null)
			{
				return null;
			}
			CriteriaPrx d = b as CriteriaPrx;
			if(d == null && b.ice_isA(ice_staticId()))
			{
				CriteriaPrxHelper h = new CriteriaPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		public static CriteriaPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
		{
			if(b == null)
			{
				return null;
			}
			CriteriaPrx d = b as CriteriaPrx;
			if(d == null && b.ice_isA(ice_staticId(), ctx))
			{
				CriteriaPrxHelper h = new CriteriaPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		public static CriteriaPrx checkedCast(Ice.ObjectPrx b, string f)
		{
			if(b == null)
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			try
			{
				if(bb.ice_isA(ice_staticId()))
				{
					CriteriaPrxHelper h = new CriteriaPrxHelper();
					h.copyFrom__(bb);
					return h;
				}
			}
			catch(Ice.FacetNotExistException)
			{
			}
			return null;
		}

		public static CriteriaPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
		{
			if(b == null)
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			try
			{
				if(bb.ice_isA(ice_staticId(), ctx))
				{
					CriteriaPrxHelper h = new CriteriaPrxHelper();
					h.copyFrom__(bb);
					return h;
				}
			}
			catch(Ice.FacetNotExistException)
			{
			}
			return null;
		}

		public static CriteriaPrx uncheckedCast(Ice.ObjectPrx b)
		{
			if(b == null)
			{
				return null;
			}
			CriteriaPrx d = b as CriteriaPrx;
			if(d == null)
			{
				CriteriaPrxHelper h = new CriteriaPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		public static CriteriaPrx uncheckedCast(Ice.ObjectPrx b, string f)
		{
			if(b == null)
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			CriteriaPrxHelper h = new CriteriaPrxHelper();
			h.copyFrom__(bb);
			return h;
		}

		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria",
			"::Ice::Object"
		};

		public static string ice_staticId()
		{
			return ids__[0];
		}

		protected override Ice.ObjectDelM_ createDelegateM__()
		{
			return new CriteriaDelM_();
		}

		protected override Ice.ObjectDelD_ createDelegateD__()
		{
			return new CriteriaDelD_();
		}
		
		public static void write__(IceInternal.BasicStream os__, CriteriaPrx v__)
		{
			os__.writeProxy(v__);
		}
		
		public static CriteriaPrx read__(IceInternal.BasicStream is__)
		{
			Ice.ObjectPrx proxy = is__.readProxy();
			if(proxy != null)
			{
				CriteriaPrxHelper result = new CriteriaPrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}
		
		public static void write(Ice.OutputStream outS__, CriteriaPrx v__)
		{
			outS__.writeProxy(v__);
		}

		public static CriteriaPrx read(Ice.InputStream inS__)
		{
			Ice.ObjectPrx proxy = inS__.readProxy();
			if(proxy != null)
			{
				CriteriaPrxHelper result = new CriteriaPrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}
	}
}
