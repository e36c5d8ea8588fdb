/*
 * Converts untyped Ice proxies into GetScheduledObjectPrx proxies and moves them on and off a
 * stream. The checked casts ask the remote object through ice_isA whether it supports the type id
 * in ids__[0]. The unchecked casts only rewrap. Both kinds return the input unchanged when it
 * already implements the interface. The read methods wrap any non-null proxy taken from a stream
 * in a new helper, so decoding makes no remote check. Calls made through the resulting proxy run
 * on the delegates that the two factory overrides return.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class GetScheduledObjectPrxHelper : Ice.ObjectPrxHelperBase, GetScheduledObjectPrx
	{
		/// <summary>
		/// Returns null for a null input. When b already implements the interface, the same object
		/// comes back with no remote call. Otherwise one ice_isA request decides, and a negative
		/// answer yields null rather than an exception.
		/// </summary>
		public static GetScheduledObjectPrx checkedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			GetScheduledObjectPrx d = b as GetScheduledObjectPrx;
			if(d == null && b.ice_isA(ice_staticId()))
			{
				GetScheduledObjectPrxHelper h = new GetScheduledObjectPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		/// <summary>
		/// Same steps as the overload above, except that the context dictionary is sent along with
		/// the ice_isA request.
		/// </summary>
		public static GetScheduledObjectPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			GetScheduledObjectPrx d = b as GetScheduledObjectPrx;
			if(d == null && b.ice_isA(ice_staticId(), ctx))
			{
				GetScheduledObjectPrxHelper h = new GetScheduledObjectPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		/// <summary>
		/// The facet is applied before anything else, so the remote check always runs, even when b
		/// is already typed. A missing facet raises FacetNotExistException, which is turned into
		/// null. Any other failure, such as a connection error, propagates.
		/// </summary>
		public static GetScheduledObjectPrx checkedCast(Ice.ObjectPrx b, string f)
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
					GetScheduledObjectPrxHelper h = new GetScheduledObjectPrxHelper();
					h.copyFrom__(bb);
					return h;
				}
			}
			catch(Ice.FacetNotExistException)
			{
			}
			return null;
		}

		public static GetScheduledObjectPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
					GetScheduledObjectPrxHelper h = new GetScheduledObjectPrxHelper();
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
		/// Sends nothing over the network; the target is assumed to support the interface, and a
		/// wrong assumption only shows up when an operation is invoked.
		/// </summary>
		public static GetScheduledObjectPrx uncheckedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			GetScheduledObjectPrx d = b as GetScheduledObjectPrx;
			if(d == null)
			{
				GetScheduledObjectPrxHelper h = new GetScheduledObjectPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		/// <summary>
		/// Always builds a fresh helper around the facet proxy, because the facet changes the
		/// target.
		/// </summary>
		public static GetScheduledObjectPrx uncheckedCast(Ice.ObjectPrx b, string f)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			GetScheduledObjectPrxHelper h = new GetScheduledObjectPrxHelper();
			h.copyFrom__(bb);
			return h;
		}

		/// <summary>
		/// The most-derived type id comes first and the base id second; ice_staticId reads index 0,
		/// so this order must be kept.
		/// </summary>
		public static readonly string[] ids__ =
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetScheduledObject",
			"::Ice::Object"
		};

		public static string ice_staticId()
		{
			return ids__[0];
		}

		protected override Ice.ObjectDelM_ createDelegateM__()
		{
			return new GetScheduledObjectDelM_();
		}

		protected override Ice.ObjectDelD_ createDelegateD__()
		{
			return new GetScheduledObjectDelD_();
		}

		public static void write__(IceInternal.BasicStream os__, GetScheduledObjectPrx v__)
		{
			os__.writeProxy(v__);
		}

		/// <summary>
		/// A null proxy on the stream comes back as null; anything else is wrapped without checking
		/// its type.
		/// </summary>
		public static GetScheduledObjectPrx read__(IceInternal.BasicStream is__)
		{
			Ice.ObjectPrx proxy = is__.readProxy();
			if(proxy != null)
			{
				GetScheduledObjectPrxHelper result = new GetScheduledObjectPrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}

		public static void write(Ice.OutputStream outS__, GetScheduledObjectPrx v__)
		{
			outS__.writeProxy(v__);
		}

		public static GetScheduledObjectPrx read(Ice.InputStream inS__)
		{
			Ice.ObjectPrx proxy = inS__.readProxy();
			if(proxy != null)
			{
				GetScheduledObjectPrxHelper result = new GetScheduledObjectPrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}
	}
}
