/*
 * Carries one tariff entry, made of a flag, two integer ids and an energy value, and encodes it as
 * a single slice of this class ahead of the base object's data, with matching write and read
 * overrides for both stream APIs.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System.Runtime.InteropServices;

	[System.Runtime.InteropServices.ComVisible(false)]
	public class ElectricalDeviceTariff : Ice.ObjectImpl
	{
		public bool IsDomoveaTariff;

		public int DomoveaTariffId;

		public int TariffId;

		public double Energy;

		public ElectricalDeviceTariff()
		{
		}

		public ElectricalDeviceTariff(bool IsDomoveaTariff, int DomoveaTariffId, int TariffId, double Energy)
		{
			this.IsDomoveaTariff = IsDomoveaTariff;
			this.DomoveaTariffId = DomoveaTariffId;
			this.TariffId = TariffId;
			this.Energy = Energy;
		}

		/// <summary>
		/// Sorted ordinally for the binary search in ice_isA; index 0 is this class's own id.
		/// </summary>
		public static new readonly string[] ids__ =
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::ElectricalDeviceTariff",
			"::Ice::Object"
		};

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

		public static new string ice_staticId()
		{
			return ids__[0];
		}

		/// <summary>
		/// Wire order is IsDomoveaTariff, DomoveaTariffId, TariffId, Energy; the read overrides
		/// depend on this same order, so a change here must be made in all four methods.
		/// </summary>
		public override void write__(IceInternal.BasicStream os__)
		{
			os__.writeTypeId(ice_staticId());
			os__.startWriteSlice();
			os__.writeBool(IsDomoveaTariff);
			os__.writeInt(DomoveaTariffId);
			os__.writeInt(TariffId);
			os__.writeDouble(Energy);
			os__.endWriteSlice();
			base.write__(os__);
		}

		/// <summary>
		/// When rid__ is false the caller has already consumed the type id, so only the slice is
		/// read here.
		/// </summary>
		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			if (rid__)
			{
				is__.readTypeId();
			}
			is__.startReadSlice();
			IsDomoveaTariff = is__.readBool();
			DomoveaTariffId = is__.readInt();
			TariffId = is__.readInt();
			Energy = is__.readDouble();
			is__.endReadSlice();
			base.read__(is__, true);
		}

		/// <summary>
		/// Same layout as the BasicStream overload, for the public OutputStream API.
		/// </summary>
		public override void write__(Ice.OutputStream outS__)
		{
			outS__.writeTypeId(ice_staticId());
			outS__.startSlice();
			outS__.writeBool(IsDomoveaTariff);
			outS__.writeInt(DomoveaTariffId);
			outS__.writeInt(TariffId);
			outS__.writeDouble(Energy);
			outS__.endSlice();
			base.write__(outS__);
		}

		public override void read__(Ice.InputStream inS__, bool rid__)
		{
			if (rid__)
			{
				inS__.readTypeId();
			}
			inS__.startSlice();
			IsDomoveaTariff = inS__.readBool();
			DomoveaTariffId = inS__.readInt();
			TariffId = inS__.readInt();
			Energy = inS__.readDouble();
			inS__.endSlice();
			base.read__(inS__, true);
		}
	}
}
