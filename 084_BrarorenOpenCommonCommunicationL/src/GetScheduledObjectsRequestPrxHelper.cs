/*
 * Converts untyped Ice proxies into GetScheduledObjectsRequestPrx proxies and reads and writes
 * them on streams. The casts check first for a proxy that is already typed. The checked casts then
 * confirm the remote type with ice_isA against ids__[0], while the unchecked casts trust the
 * caller. Stream reads wrap whatever non-null proxy arrives, the same way as an unchecked cast.
 * The delegate overrides supply the interface-specific objects through which invocations on these
 * proxies are carried out.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class GetScheduledObjectsRequestPrxHelper : Ice.ObjectPrxHelperBase, GetScheduledObjectsRequestPrx
	{
		/// <summary>
		/// Three outcomes are possible. A null input gives null. An input that already implements
		/// the interface is returned without a network call. Otherwise the remote ice_isA answer is
		/// used, where true gives a new helper copied from b and false gives null.
		/// </summary>
		public static GetScheduledObjectsRequestPrx checkedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			GetScheduledObjectsRequestPrx d = b as GetScheduledObjectsRequestPrx;
			if(d == null && b.ice_isA(ice_staticId()))
			{
				GetScheduledObjectsRequestPrxHelper h = new GetScheduledObjectsRequestPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		/// <summary>
		/// Identical logic, except that ctx is passed to the remote ice_isA call.
		/// </summary>
		public static GetScheduledObjectsRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			GetScheduledObjectsRequestPrx d = b as GetScheduledObjectsRequestPrx;
			if(d == null && b.ice_isA(ice_staticId(), ctx))
			{
				GetScheduledObjectsRequestPrxHelper h = new GetScheduledObjectsRequestPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		/// <summary>
		/// Retargets b at facet f, which always makes a remote check. A server without that facet
		/// throws FacetNotExistException, which is caught and reported as null, the same result as
		/// a type mismatch.
		/// </summary>
		public static GetScheduledObjectsRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
					GetScheduledObjectsRequestPrxHelper h = new GetScheduledObjectsRequestPrxHelper();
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
		/// The facet check as above, with ctx attached to the ice_isA request.
		/// </summary>
		public static GetScheduledObjectsRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
					GetScheduledObjectsRequestPrxHelper h = new GetScheduledObjectsRequestPrxHelper();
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
		/// Trusts the caller that the target has this type; nothing is verified, and no request is
		/// sent.
		/// </summary>
		public static GetScheduledObjectsRequestPrx uncheckedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			GetScheduledObjectsRequestPrx d = b as GetScheduledObjectsRequestPrx;
			if(d == null)
			{
				GetScheduledObjectsRequestPrxHelper h = new GetScheduledObjectsRequestPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		/// <summary>
		/// Unlike the overload above, this one never reuses b and always returns a new helper for
		/// the facet proxy.
		/// </summary>
		public static GetScheduledObjectsRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			GetScheduledObjectsRequestPrxHelper h = new GetScheduledObjectsRequestPrxHelper();
			h.copyFrom__(bb);
			return h;
		}

		/// <summary>
		/// ice_staticId returns the first entry; the second entry is the base type id every Ice
		/// object supports.
		/// </summary>
		public static readonly string[] ids__ =
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetScheduledObjectsRequest",
			"::Ice::Object"
		};

		public static string ice_staticId()
		{
			return ids__[0];
		}

		/// <summary>
		/// Protected factory that Ice.ObjectPrxHelperBase uses to get this interface's delegate of
		/// the DelM_ kind; the override below does the same for the DelD_ kind.
		/// </summary>
		protected override Ice.ObjectDelM_ createDelegateM__()
		{
			return new GetScheduledObjectsRequestDelM_();
		}

		protected override Ice.ObjectDelD_ createDelegateD__()
		{
			return new GetScheduledObjectsRequestDelD_();
		}

		public static void write__(IceInternal.BasicStream os__, GetScheduledObjectsRequestPrx v__)
		{
			os__.writeProxy(v__);
		}

		/// <summary>
		/// The proxy read from the stream is copied into a new helper without a remote check, and a
		/// null proxy stays null.
		/// </summary>
		public static GetScheduledObjectsRequestPrx read__(IceInternal.BasicStream is__)
		{
			Ice.ObjectPrx proxy = is__.readProxy();
			if(proxy != null)
			{
				GetScheduledObjectsRequestPrxHelper result = new GetScheduledObjectsRequestPrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}

		public static void write(Ice.OutputStream outS__, GetScheduledObjectsRequestPrx v__)
		{
			outS__.writeProxy(v__);
		}

		/// <summary>
		/// Same as read__, but for the public input stream type.
		/// </summary>
		public static GetScheduledObjectsRequestPrx read(Ice.InputStream inS__)
		{
			Ice.ObjectPrx proxy = inS__.readProxy();
			if(proxy != null)
			{
				GetScheduledObjectsRequestPrxHelper result = new GetScheduledObjectsRequestPrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}
	}
}
