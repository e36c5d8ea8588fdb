/*
 * Holds one history record, made of a date kept as a string plus cost and energy doubles, and
 * encodes it as one slice of this class before the base object's data, through both stream APIs.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System.Runtime.InteropServices;

	[System.Runtime.InteropServices.ComVisible(false)]
	public class EnergyHistoryData : Ice.ObjectImpl
	{
		public string Date;

		public double Cost;

		public double Energy;

		public EnergyHistoryData()
		{
		}

		public EnergyHistoryData(string Date, double Cost, double Energy)
		{
			this.Date = Date;
			this.Cost = Cost;
			this.Energy = Energy;
		}

		/// <summary>
		/// Ordinally sorted for the binary search in ice_isA; index 0 is this class's id.
		/// </summary>
		public static new readonly string[] ids__ =
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::EnergyHistoryData",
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
		/// Fields go out as Date, Cost, Energy; the read overrides take them back in that order, so
		/// reordering one side alone would shift every later value.
		/// </summary>
		public override void write__(IceInternal.BasicStream os__)
		{
			os__.writeTypeId(ice_staticId());
			os__.startWriteSlice();
			os__.writeString(Date);
			os__.writeDouble(Cost);
			os__.writeDouble(Energy);
			os__.endWriteSlice();
			base.write__(os__);
		}

		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			if (rid__)
			{
				is__.readTypeId();
			}
			is__.startReadSlice();
			Date = is__.readString();
			Cost = is__.readDouble();
			Energy = is__.readDouble();
			is__.endReadSlice();
			base.read__(is__, true);
		}

		public override void write__(Ice.OutputStream outS__)
		{
			outS__.writeTypeId(ice_staticId());
			outS__.startSlice();
			outS__.writeString(Date);
			outS__.writeDouble(Cost);
			outS__.writeDouble(Energy);
			outS__.endSlice();
			base.write__(outS__);
		}

		/// <summary>
		/// Skips readTypeId when rid__ is false because the caller has already read the id; the
		/// base read is then told to read its own.
		/// </summary>
		public override void read__(Ice.InputStream inS__, bool rid__)
		{
			if (rid__)
			{
				inS__.readTypeId();
			}
			inS__.startSlice();
			Date = inS__.readString();
			Cost = inS__.readDouble();
			Energy = inS__.readDouble();
			inS__.endSlice();
			base.read__(inS__, true);
		}
	}
}
