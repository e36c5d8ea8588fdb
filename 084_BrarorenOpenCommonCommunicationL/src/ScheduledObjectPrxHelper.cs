/*
 * Converts untyped Ice proxies into ScheduledObjectPrx proxies and carries them through Ice
 * streams. The checked casts reuse an already typed input or confirm the remote type through an
 * ice_isA request with the id in ids__[0]. The unchecked casts and the stream readers skip that
 * request and simply wrap the proxy in a new helper. The facet overloads always build a new
 * helper, because ice_facet yields a different target.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class ScheduledObjectPrxHelper : Ice.ObjectPrxHelperBase, ScheduledObjectPrx
	{
		/// <summary>
		/// Null gives null, and an existing ScheduledObjectPrx is returned as is. Any other proxy
		/// is checked remotely, and a failed check gives null rather than an exception.
		/// </summary>
		public static ScheduledObjectPrx checkedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			ScheduledObjectPrx d = b as ScheduledObjectPrx;
			if(d == null && b.ice_isA(ice_staticId()))
			{
				ScheduledObjectPrxHelper h = new ScheduledObjectPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		/// <summary>
		/// This overload behaves the same, but ctx is carried with the ice_isA request.
		/// </summary>
		public static ScheduledObjectPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			ScheduledObjectPrx d = b as ScheduledObjectPrx;
			if(d == null && b.ice_isA(ice_staticId(), ctx))
			{
				ScheduledObjectPrxHelper h = new ScheduledObjectPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		/// <summary>
		/// The facet is applied first, so this overload always checks remotely.
		/// FacetNotExistException is swallowed and reported as null, and every other exception
		/// propagates.
		/// </summary>
		public static ScheduledObjectPrx checkedCast(Ice.ObjectPrx b, string f)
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
					ScheduledObjectPrxHelper h = new ScheduledObjectPrxHelper();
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
		/// The facet variant of the context overload; ctx goes with the remote check.
		/// </summary>
		public static ScheduledObjectPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
					ScheduledObjectPrxHelper h = new ScheduledObjectPrxHelper();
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
		/// Makes no request; correctness rests on the caller knowing the target's type.
		/// </summary>
		public static ScheduledObjectPrx uncheckedCast(Ice.ObjectPrx b)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			ScheduledObjectPrx d = b as ScheduledObjectPrx;
			if(d == null)
			{
				ScheduledObjectPrxHelper h = new ScheduledObjectPrxHelper();
				h.copyFrom__(b);
				d = h;
			}
			return d;
		}

		/// <summary>
		/// Always wraps the facet proxy in a new helper without any check.
		/// </summary>
		public static ScheduledObjectPrx uncheckedCast(Ice.ObjectPrx b, string f)
		{
			if(object.ReferenceEquals(b, null))
			{
				return null;
			}
			Ice.ObjectPrx bb = b.ice_facet(f);
			ScheduledObjectPrxHelper h = new ScheduledObjectPrxHelper();
			h.copyFrom__(bb);
			return h;
		}

		/// <summary>
		/// ice_staticId returns entry 0; the base id stays second.
		/// </summary>
		public static readonly string[] ids__ =
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::ScheduledObject",
			"::Ice::Object"
		};

		public static string ice_staticId()
		{
			return ids__[0];
		}

		/// <summary>
		/// Both factory overrides return delegates bound to this interface, which the base class
		/// uses to carry out invocations.
		/// </summary>
		protected override Ice.ObjectDelM_ createDelegateM__()
		{
			return new ScheduledObjectDelM_();
		}

		protected override Ice.ObjectDelD_ createDelegateD__()
		{
			return new ScheduledObjectDelD_();
		}

		public static void write__(IceInternal.BasicStream os__, ScheduledObjectPrx v__)
		{
			os__.writeProxy(v__);
		}

		/// <summary>
		/// Null proxies decode to null; other proxies are wrapped unchecked.
		/// </summary>
		public static ScheduledObjectPrx read__(IceInternal.BasicStream is__)
		{
			Ice.ObjectPrx proxy = is__.readProxy();
			if(proxy != null)
			{
				ScheduledObjectPrxHelper result = new ScheduledObjectPrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}

		public static void write(Ice.OutputStream outS__, ScheduledObjectPrx v__)
		{
			outS__.writeProxy(v__);
		}

		/// <summary>
		/// The same as read__, but for the public InputStream.
		/// </summary>
		public static ScheduledObjectPrx read(Ice.InputStream inS__)
		{
			Ice.ObjectPrx proxy = inS__.readProxy();
			if(proxy != null)
			{
				ScheduledObjectPrxHelper result = new ScheduledObjectPrxHelper();
				result.copyFrom__(proxy);
				return result;
			}
			return null;
		}
	}
}
