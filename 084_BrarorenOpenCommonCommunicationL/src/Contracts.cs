namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
	#pragma warning disable 1591
	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class SendActionsResponsePrxHelper : Ice.ObjectPrxHelperBase, SendActionsResponsePrx, Ice.ObjectPrx
	{
		public static SendActionsResponsePrx checkedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			SendActionsResponsePrx d = b as SendActionsResponsePrx;
			if(d == null && b.ice_isA(ice_staticId()))
			{
				SendActionsResponsePrxHelper h = new SendActionsResponsePrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}
		
		public static SendActionsResponsePrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			SendActionsResponsePrx d = b as SendActionsResponsePrx;
			if(d == null && b.ice_isA(ice_staticId(), ctx))
			{
				SendActionsResponsePrxHelper h = new SendActionsResponsePrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}
		
		public static SendActionsResponsePrx checkedCast(Ice.ObjectPrx b, string f)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			try
			{
				if(bb.ice_isA(ice_staticId()))
				{
					SendActionsResponsePrxHelper h = new SendActionsResponsePrxHelper();
					h.copyFrom__(bb);
					return h;
				}
			}
			catch(Ice.FacetNotExistException)
			{
			}
			return null;
		}
		
		public static SendActionsResponsePrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			try
			{
				if(bb.ice_isA(ice_staticId(), ctx))
				{
					SendActionsResponsePrxHelper h = new SendActionsResponsePrxHelper();
					h.copyFrom__(bb);
					return h;
				}
			}
			catch(Ice.FacetNotExistException)
			{
			}
			return null;
		}
		
		public static SendActionsResponsePrx uncheckedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			SendActionsResponsePrx d = b as SendActionsResponsePrx;
			if(d == null)
			{
				SendActionsResponsePrxHelper h = new SendActionsResponsePrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}
		
		public static SendActionsResponsePrx uncheckedCast(Ice.ObjectPrx b, string f)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			SendActionsResponsePrxHelper h = new SendActionsResponsePrxHelper();
			h.copyFrom__(bb);
			return h;
		}
		
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResponse",
			"::Ice::Object"
		};
		
		public static string ice_staticId()
		{
			return ids__[0];
		}
		
		protected override Ice.ObjectDelM_ createDelegateM__()
		{
			return new SendActionsResponseDelM_();
		}
		
		protected override Ice.ObjectDelD_ createDelegateD__()
		{
			return new SendActionsResponseDelD_();
		}
		
		public static void write__(IceInternal.BasicStream os__, SendActionsResponsePrx v__)
		{
			os__.writeProxy(v__);
		}
		
		public static SendActionsResponsePrx read__(IceInternal.BasicStream is__)
		{
			Ice.ObjectPrx proxy = is__.readProxy();
			if(proxy != null)
			{
				SendActionsResponsePrxHelper result = new SendActionsResponsePrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}
		
		public static void write(Ice.OutputStream outS__, SendActionsResponsePrx v__)
		{
			outS__.writeProxy(v__);
		}
		
		public static SendActionsResponsePrx read(Ice.InputStream inS__)
		{
			Ice.ObjectPrx proxy = inS__.readProxy();
			if(proxy != null)
			{
				SendActionsResponsePrxHelper result = new SendActionsResponsePrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class SendActionResultPrxHelper : Ice.ObjectPrxHelperBase, SendActionResultPrx, Ice.ObjectPrx
	{
		public static SendActionResultPrx checkedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			SendActionResultPrx d = b as SendActionResultPrx;
			if(d == null && b.ice_isA(ice_staticId()))
			{
				SendActionResultPrxHelper h = new SendActionResultPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}
		
		public static SendActionResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			SendActionResultPrx d = b as SendActionResultPrx;
			if(d == null && b.ice_isA(ice_staticId(), ctx))
			{
				SendActionResultPrxHelper h = new SendActionResultPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}
		
		public static SendActionResultPrx checkedCast(Ice.ObjectPrx b, string f)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			try
			{
				if(bb.ice_isA(ice_staticId()))
				{
					SendActionResultPrxHelper h = new SendActionResultPrxHelper();
					h.copyFrom__(bb);
					return h;
				}
			}
			catch(Ice.FacetNotExistException)
			{
			}
			return null;
		}
		
		public static SendActionResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			try
			{
				if(bb.ice_isA(ice_staticId(), ctx))
				{
					SendActionResultPrxHelper h = new SendActionResultPrxHelper();
					h.copyFrom__(bb);
					return h;
				}
			}
			catch(Ice.FacetNotExistException)
			{
			}
			return null;
		}
		
		public static SendActionResultPrx uncheckedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			SendActionResultPrx d = b as SendActionResultPrx;
			if(d == null)
			{
				SendActionResultPrxHelper h = new SendActionResultPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}
		
		public static SendActionResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			SendActionResultPrxHelper h = new SendActionResultPrxHelper();
			h.copyFrom__(bb);
			return h;
		}
		
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionResult",
			"::Ice::Object"
		};
		
		public static string ice_staticId()
		{
			return ids__[0];
		}
		
		protected override Ice.ObjectDelM_ createDelegateM__()
		{
			return new SendActionResultDelM_();
		}
		
		protected override Ice.ObjectDelD_ createDelegateD__()
		{
			return new SendActionResultDelD_();
		}
		
		public static void write__(IceInternal.BasicStream os__, SendActionResultPrx v__)
		{
			os__.writeProxy(v__);
		}
		
		public static SendActionResultPrx read__(IceInternal.BasicStream is__)
		{
			Ice.ObjectPrx proxy = is__.readProxy();
			if(proxy != null)
			{
				SendActionResultPrxHelper result = new SendActionResultPrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}
		
		public static void write(Ice.OutputStream outS__, SendActionResultPrx v__)
		{
			outS__.writeProxy(v__);
		}
		
		public static SendActionResultPrx read(Ice.InputStream inS__)
		{
			Ice.ObjectPrx proxy = inS__.readProxy();
			if(proxy != null)
			{
				SendActionResultPrxHelper result = new SendActionResultPrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class SendActionsResultPrxHelper : Ice.ObjectPrxHelperBase, SendActionsResultPrx, Ice.ObjectPrx
	{
		public static SendActionsResultPrx checkedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			SendActionsResultPrx d = b as SendActionsResultPrx;
			if(d == null && b.ice_isA(ice_staticId()))
			{
				SendActionsResultPrxHelper h = new SendActionsResultPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}
		
		public static SendActionsResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			SendActionsResultPrx d = b as SendActionsResultPrx;
			if(d == null && b.ice_isA(ice_staticId(), ctx))
			{
				SendActionsResultPrxHelper h = new SendActionsResultPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}
		
		public static SendActionsResultPrx checkedCast(Ice.ObjectPrx b, string f)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			try
			{
				if(bb.ice_isA(ice_staticId()))
				{
					SendActionsResultPrxHelper h = new SendActionsResultPrxHelper();
					h.copyFrom__(bb);
					return h;
				}
			}
			catch(Ice.FacetNotExistException)
			{
			}
			return null;
		}
		
		public static SendActionsResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			try
			{
				if(bb.ice_isA(ice_staticId(), ctx))
				{
					SendActionsResultPrxHelper h = new SendActionsResultPrxHelper();
					h.copyFrom__(bb);
					return h;
				}
			}
			catch(Ice.FacetNotExistException)
			{
			}
			return null;
		}
		
		public static SendActionsResultPrx uncheckedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			SendActionsResultPrx d = b as SendActionsResultPrx;
			if(d == null)
			{
				SendActionsResultPrxHelper h = new SendActionsResultPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}
		
		public static SendActionsResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			SendActionsResultPrxHelper h = new SendActionsResultPrxHelper();
			h.copyFrom__(bb);
			return h;
		}
		
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResult",
			"::Ice::Object"
		};
		
		public static string ice_staticId()
		{
			return ids__[0];
		}
		
		protected override Ice.ObjectDelM_ createDelegateM__()
		{
			return new SendActionsResultDelM_();
		}
		
		protected override Ice.ObjectDelD_ createDelegateD__()
		{
			return new SendActionsResultDelD_();
		}
		
		public static void write__(IceInternal.BasicStream os__, SendActionsResultPrx v__)
		{
			os__.writeProxy(v__);
		}
		
		public static SendActionsResultPrx read__(IceInternal.BasicStream is__)
		{
			Ice.ObjectPrx proxy = is__.readProxy();
			if(proxy != null)
			{
				SendActionsResultPrxHelper result = new SendActionsResultPrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}
		
		public static void write(Ice.OutputStream outS__, SendActionsResultPrx v__)
		{
			outS__.writeProxy(v__);
		}
		
		public static SendActionsResultPrx read(Ice.InputStream inS__)
		{
			Ice.ObjectPrx proxy = inS__.readProxy();
			if(proxy != null)
			{
				SendActionsResultPrxHelper result = new SendActionsResultPrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class ServerEventPrxHelper : Ice.ObjectPrxHelperBase, ServerEventPrx, Ice.ObjectPrx
	{
		public static ServerEventPrx checkedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			ServerEventPrx d = b as ServerEventPrx;
			if(d == null && b.ice_isA(ice_staticId()))
			{
				ServerEventPrxHelper h = new ServerEventPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}
		
		public static ServerEventPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			ServerEventPrx d = b as ServerEventPrx;
			if(d == null && b.ice_isA(ice_staticId(), ctx))
			{
				ServerEventPrxHelper h = new ServerEventPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}
		
		public static ServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			try
			{
				if(bb.ice_isA(ice_staticId()))
				{
					ServerEventPrxHelper h = new ServerEventPrxHelper();
					h.copyFrom__(bb);
					return h;
				}
			}
			catch(Ice.FacetNotExistException)
			{
			}
			return null;
		}
		
		public static ServerEventPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			try
			{
				if(bb.ice_isA(ice_staticId(), ctx))
				{
					ServerEventPrxHelper h = new ServerEventPrxHelper();
					h.copyFrom__(bb);
					return h;
				}
			}
			catch(Ice.FacetNotExistException)
			{
			}
			return null;
		}
		
		public static ServerEventPrx uncheckedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			ServerEventPrx d = b as ServerEventPrx;
			if(d == null)
			{
				ServerEventPrxHelper h = new ServerEventPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}
		
		public static ServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			ServerEventPrxHelper h = new ServerEventPrxHelper();
			h.copyFrom__(bb);
			return h;
		}
		
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
			"::Ice::Object"
		};
		
		public static string ice_staticId()
		{
			return ids__[0];
		}
		
		protected override Ice.ObjectDelM_ createDelegateM__()
		{
			return new ServerEventDelM_();
		}
		
		protected override Ice.ObjectDelD_ createDelegateD__()
		{
			return new ServerEventDelD_();
		}
		
		public static void write__(IceInternal.BasicStream os__, ServerEventPrx v__)
		{
			os__.writeProxy(v__);
		}
		
		public static ServerEventPrx read__(IceInternal.BasicStream is__)
		{
			Ice.ObjectPrx proxy = is__.readProxy();
			if(proxy != null)
			{
				ServerEventPrxHelper result = new ServerEventPrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}
		
		public static void write(Ice.OutputStream outS__, ServerEventPrx v__)
		{
			outS__.writeProxy(v__);
		}
		
		public static ServerEventPrx read(Ice.InputStream inS__)
		{
			Ice.ObjectPrx proxy = inS__.readProxy();
			if(proxy != null)
			{
				ServerEventPrxHelper result = new ServerEventPrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class ServerEventListHelper
	{
		public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<ServerEvent> v__)
		{
			if(v__ == null)
			{
				os__.writeSize(0);
			}
			else
			{
				os__.writeSize(v__.Count);
				for(int ix__ = 0; ix__ < v__.Count; ++ix__)
				{
					os__.writeObject(v__[ix__]);
				}
			}
		}
		
		public static System.Collections.Generic.List<ServerEvent> read(IceInternal.BasicStream is__)
		{
			System.Collections.Generic.List<ServerEvent> v__;
			int sz__ = is__.readAndCheckSeqSize(4);
			v__ = new System.Collections.Generic.List<ServerEvent>(sz__);
			for(int ix__ = 0; ix__ < sz__; ++ix__)
			{
				IceInternal.ListPatcher<ServerEvent> p__ = new IceInternal.ListPatcher<ServerEvent>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent", v__, ix__);
				is__.readObject(p__);
			}
			return v__;
		}
		
		public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<ServerEvent> v__)
		{
			if(v__ == null)
			{
				outS__.writeSize(0);
			}
			else
			{
				outS__.writeSize(v__.Count);
				for(int ix__ = 0; ix__ < v__.Count; ++ix__)
				{
					outS__.writeObject(v__[ix__]);
				}
			}
		}
		
		public static System.Collections.Generic.List<ServerEvent> read(Ice.InputStream inS__)
		{
			System.Collections.Generic.List<ServerEvent> v__;
			int sz__ = inS__.readAndCheckSeqSize(4);
			v__ = new System.Collections.Generic.List<ServerEvent>(sz__);
			for(int ix__ = 0; ix__ < sz__; ++ix__)
			{
				IceInternal.ListPatcher<ServerEvent> p__ = new IceInternal.ListPatcher<ServerEvent>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent", v__, ix__);
				inS__.readObject(p__);
			}
			return v__;
		}
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class CriteriaDelM_ : Ice.ObjectDelM_, CriteriaDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class ColorDelM_ : Ice.ObjectDelM_, ColorDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class ResultContentDelM_ : Ice.ObjectDelM_, ResultContentDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class ResultContainerDelM_ : Ice.ObjectDelM_, ResultContainerDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class MethodResultDelM_ : Ice.ObjectDelM_, MethodResultDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class SendActionResponseDelM_ : Ice.ObjectDelM_, SendActionResponseDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class SendActionsResponseDelM_ : Ice.ObjectDelM_, SendActionsResponseDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class SendActionResultDelM_ : Ice.ObjectDelM_, SendActionResultDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class SendActionsResultDelM_ : Ice.ObjectDelM_, SendActionsResultDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class ServerEventDelM_ : Ice.ObjectDelM_, ServerEventDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class CriteriaDelD_ : Ice.ObjectDelD_, CriteriaDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class ColorDelD_ : Ice.ObjectDelD_, ColorDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class ResultContentDelD_ : Ice.ObjectDelD_, ResultContentDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class ResultContainerDelD_ : Ice.ObjectDelD_, ResultContainerDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class MethodResultDelD_ : Ice.ObjectDelD_, MethodResultDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class SendActionResponseDelD_ : Ice.ObjectDelD_, SendActionResponseDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class SendActionsResponseDelD_ : Ice.ObjectDelD_, SendActionsResponseDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class SendActionResultDelD_ : Ice.ObjectDelD_, SendActionResultDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class SendActionsResultDelD_ : Ice.ObjectDelD_, SendActionsResultDel_
	{
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class ServerEventDelD_ : Ice.ObjectDelD_, ServerEventDel_
	{
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class AutomationPropertiesHelper
	{
		public AutomationPropertiesHelper(Ice.InputStream inS__)
		{
			_in = inS__;
			_pp = new IceInternal.ParamPatcher<AutomationProperties>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationProperties");
		}
		
		public static void write(Ice.OutputStream outS__, AutomationProperties v__)
		{
			outS__.writeObject(v__);
		}
		
		public void read()
		{
			_in.readObject(_pp);
		}
		
		public AutomationProperties value
		{
			get
			{
				return (AutomationProperties)_pp.value;
			}
		}
		
		private Ice.InputStream _in;
		private IceInternal.ParamPatcher<AutomationProperties> _pp;
	}

	[System.Runtime.InteropServices.ComVisible(false)]
	public class AutomationProperties : Ice.ObjectImpl
	{
		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public System.Int32 Id;
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public System.Int32 Type;
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public System.Collections.Generic.Dictionary<string, string> Properties;

		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public AutomationProperties()
		{
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public AutomationProperties(System.Int32 Id, System.Int32 Type, System.Collections.Generic.Dictionary<string, string> Properties)
		{
			this.Id = Id;
			this.Type = Type;
			this.Properties = Properties;
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool 
		ice_isA(string s)
		{
			return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool 
		ice_isA(string s, Ice.Current current__)
		{
			return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override string[]
		ice_ids()
		{
			return ids__;
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override string[]
		ice_ids(Ice.Current current__)
		{
			return ids__;
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override string
		ice_id()
		{
			return ids__[0];
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override string
		ice_id(Ice.Current current__)
		{
			return ids__[0];
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static new string
		ice_staticId()
		{
			return ids__[0];
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void write__(IceInternal.BasicStream os__)
		{
			os__.writeTypeId(AutomationProperties.ice_staticId());
			os__.startWriteSlice();
			os__.writeInt(Id);
			os__.writeInt(Type);
			StringDictionaryHelper.write(os__, Properties);
			os__.endWriteSlice();
			base.write__(os__);
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			if(rid__)
			{
				is__.readTypeId();
			}
			is__.startReadSlice();
			Id = is__.readInt();
			Type = is__.readInt();
			Properties = StringDictionaryHelper.read(is__);
			is__.endReadSlice();
			base.read__(is__, true);
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void write__(Ice.OutputStream outS__)
		{
			outS__.writeTypeId(AutomationProperties.ice_staticId());
			outS__.startSlice();
			outS__.writeInt(Id);
			outS__.writeInt(Type);
			StringDictionaryHelper.write(outS__, Properties);
			outS__.endSlice();
			base.write__(outS__);
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void read__(Ice.InputStream inS__, bool rid__)
		{
			if(rid__)
			{
				inS__.readTypeId();
			}
			inS__.startSlice();
			Id = inS__.readInt();
			Type = inS__.readInt();
			Properties = StringDictionaryHelper.read(inS__);
			inS__.endSlice();
			base.read__(inS__, true);
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationProperties",
			"::Ice::Object"
		};
	}

	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class AutomationPropertiesResultHelper
	{
		public AutomationPropertiesResultHelper(Ice.InputStream inS__)
		{
			_in = inS__;
			_pp = new IceInternal.ParamPatcher<AutomationPropertiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationPropertiesResult");
		}
		
		public static void write(Ice.OutputStream outS__, AutomationPropertiesResult v__)
		{
			outS__.writeObject(v__);
		}
		
		public void read()
		{
			_in.readObject(_pp);
		}
		
		public AutomationPropertiesResult value
		{
			get
			{
				return (AutomationPropertiesResult)_pp.value;
			}
		}
		
		private Ice.InputStream _in;
		private IceInternal.ParamPatcher<AutomationPropertiesResult> _pp;
	}
	#pragma warning restore 1591
}
