/*
 * Converts untyped Ice proxies into InstancePrx proxies and transfers them through Ice streams.
 * The checked casts verify the remote type with ice_isA against ids__[0], and the unchecked casts
 * only rewrap the proxy. Both return an already typed input as it is, unless a facet is given. The
 * stream read methods wrap any non-null proxy without a remote check.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class InstancePrxHelper : Ice.ObjectPrxHelperBase, InstancePrx
	{
		/// <summary>
		/// A null input gives null, and an input that is already an InstancePrx is returned as the
		/// same object. Any other proxy costs one ice_isA round trip, and a negative answer returns
		/// null.
		/// </summary>
		public static InstancePrx checkedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			InstancePrx d = b as InstancePrx;
			if(d == null && b.ice_isA(ice_staticId()))
			{
				InstancePrxHelper h = new InstancePrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		/// <summary>
		/// As above, with ctx passed to the remote type check.
		/// </summary>
		public static InstancePrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			InstancePrx d = b as InstancePrx;
			if(d == null && b.ice_isA(ice_staticId(), ctx))
			{
				InstancePrxHelper h = new InstancePrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		/// <summary>
		/// A facet always forces the remote check. A missing facet throws FacetNotExistException,
		/// which becomes null, while other exceptions reach the caller.
		/// </summary>
		public static InstancePrx checkedCast(Ice.ObjectPrx b, string f)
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
					InstancePrxHelper h = new InstancePrxHelper();
					h.copyFrom__(bb);
					return h;
				}
			}
			catch(Ice.FacetNotExistException)
			{
			}
			return null;
		}

		public static InstancePrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
					InstancePrxHelper h = new InstancePrxHelper();
					h.copyFrom__(bb);
					return h;
				}
			}
			catch(Ice.FacetNotExistException)
			{
			}
			return null;
		}

		/// <summary>
		/// No remote call is made, so an incorrect target type only fails when an operation is
		/// invoked.
		/// </summary>
		public static InstancePrx uncheckedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			InstancePrx d = b as InstancePrx;
			if(d == null)
			{
				InstancePrxHelper h = new InstancePrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		/// <summary>
		/// The facet proxy from ice_facet is always wrapped in a new helper, never reused.
		/// </summary>
		public static InstancePrx uncheckedCast(Ice.ObjectPrx b, string f)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			InstancePrxHelper h = new InstancePrxHelper();
			h.copyFrom__(bb);
			return h;
		}

		/// <summary>
		/// The order matters: index 0 is this interface's id, which ice_staticId and the checked
		/// casts depend on.
		/// </summary>
		public static readonly string[] ids__ =
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::Instance",
			"::Ice::Object"
		};

		public static string ice_staticId()
		{
			return ids__[0];
		}

		/// <summary>
		/// These two overrides give the base proxy class the delegate objects specific to this
		/// interface.
		/// </summary>
		protected override Ice.ObjectDelM_ createDelegateM__()
		{
			return new InstanceDelM_();
		}

		protected override Ice.ObjectDelD_ createDelegateD__()
		{
			return new InstanceDelD_();
		}

		public static void write__(IceInternal.BasicStream os__, InstancePrx v__)
		{
			os__.writeProxy(v__);
		}

		/// <summary>
		/// A non-null proxy read from the stream is wrapped without confirming its type; null stays
		/// null.
		/// </summary>
		public static InstancePrx read__(IceInternal.BasicStream is__)
		{
			Ice.ObjectPrx proxy = is__.readProxy();
			if(proxy != null)
			{
				InstancePrxHelper result = new InstancePrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}

		public static void write(Ice.OutputStream outS__, InstancePrx v__)
		{
			outS__.writeProxy(v__);
		}

		public static InstancePrx read(Ice.InputStream inS__)
		{
			Ice.ObjectPrx proxy = inS__.readProxy();
			if(proxy != null)
			{
				InstancePrxHelper result = new InstancePrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}
	}
}
