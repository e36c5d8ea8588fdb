/*
 * Converts untyped Ice proxies into ScheduledObjectsResponsePrx proxies and reads and writes them
 * on streams. An input that already implements the interface is reused, except in the facet
 * overloads. Otherwise the checked casts ask the server through ice_isA whether it supports
 * ids__[0], while the unchecked casts and the stream readers wrap the proxy without asking. The
 * delegate factories bind invocations on these proxies to this interface.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class ScheduledObjectsResponsePrxHelper : Ice.ObjectPrxHelperBase, ScheduledObjectsResponsePrx
	{
		/// <summary>
		/// Three possible results. A null input gives null. A proxy that already implements
		/// ScheduledObjectsResponsePrx is returned unchanged with no network call. Any other proxy
		/// is sent one ice_isA request, and the answer decides between a new helper and null.
		/// </summary>
		public static ScheduledObjectsResponsePrx checkedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			ScheduledObjectsResponsePrx d = b as ScheduledObjectsResponsePrx;
			if(d == null && b.ice_isA(ice_staticId()))
			{
				ScheduledObjectsResponsePrxHelper h = new ScheduledObjectsResponsePrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		/// <summary>
		/// Same decision as above, but ctx is attached to the ice_isA request.
		/// </summary>
		public static ScheduledObjectsResponsePrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			ScheduledObjectsResponsePrx d = b as ScheduledObjectsResponsePrx;
			if(d == null && b.ice_isA(ice_staticId(), ctx))
			{
				ScheduledObjectsResponsePrxHelper h = new ScheduledObjectsResponsePrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		/// <summary>
		/// The facet changes the target, so the typed-input shortcut is skipped and the remote
		/// check always runs. FacetNotExistException is mapped to null, and other exceptions are
		/// left to the caller.
		/// </summary>
		public static ScheduledObjectsResponsePrx checkedCast(Ice.ObjectPrx b, string f)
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
					ScheduledObjectsResponsePrxHelper h = new ScheduledObjectsResponsePrxHelper();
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
		/// The facet check with a context; ctx is sent with ice_isA.
		/// </summary>
		public static ScheduledObjectsResponsePrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
					ScheduledObjectsResponsePrxHelper h = new ScheduledObjectsResponsePrxHelper();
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
		/// Rewraps without verifying the type, so an incorrect guess only fails when an operation
		/// is called.
		/// </summary>
		public static ScheduledObjectsResponsePrx uncheckedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			ScheduledObjectsResponsePrx d = b as ScheduledObjectsResponsePrx;
			if(d == null)
			{
				ScheduledObjectsResponsePrxHelper h = new ScheduledObjectsResponsePrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		/// <summary>
		/// Always returns a new helper around the facet proxy, with no remote request.
		/// </summary>
		public static ScheduledObjectsResponsePrx uncheckedCast(Ice.ObjectPrx b, string f)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			ScheduledObjectsResponsePrxHelper h = new ScheduledObjectsResponsePrxHelper();
			h.copyFrom__(bb);
			return h;
		}

		/// <summary>
		/// ice_staticId and all checked casts use entry 0; the base id follows it.
		/// </summary>
		public static readonly string[] ids__ =
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::ScheduledObjectsResponse",
			"::Ice::Object"
		};

		public static string ice_staticId()
		{
			return ids__[0];
		}

		/// <summary>
		/// These overrides return the DelM_ and DelD_ delegates specific to this interface, which
		/// the base proxy class calls through.
		/// </summary>
		protected override Ice.ObjectDelM_ createDelegateM__()
		{
			return new ScheduledObjectsResponseDelM_();
		}

		protected override Ice.ObjectDelD_ createDelegateD__()
		{
			return new ScheduledObjectsResponseDelD_();
		}

		public static void write__(IceInternal.BasicStream os__, ScheduledObjectsResponsePrx v__)
		{
			os__.writeProxy(v__);
		}

		/// <summary>
		/// Null proxies stay null; any other proxy read from the stream becomes a helper without a
		/// type check.
		/// </summary>
		public static ScheduledObjectsResponsePrx read__(IceInternal.BasicStream is__)
		{
			Ice.ObjectPrx proxy = is__.readProxy();
			if(proxy != null)
			{
				ScheduledObjectsResponsePrxHelper result = new ScheduledObjectsResponsePrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}

		public static void write(Ice.OutputStream outS__, ScheduledObjectsResponsePrx v__)
		{
			outS__.writeProxy(v__);
		}

		/// <summary>
		/// The same as read__, but for the public InputStream.
		/// </summary>
		public static ScheduledObjectsResponsePrx read(Ice.InputStream inS__)
		{
			Ice.ObjectPrx proxy = inS__.readProxy();
			if(proxy != null)
			{
				ScheduledObjectsResponsePrxHelper result = new ScheduledObjectsResponsePrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}
	}
}
