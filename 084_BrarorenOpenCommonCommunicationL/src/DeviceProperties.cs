/*
 * Holds one device's id, integer type and two string-to-string maps, and encodes them as one slice
 * for this class followed by the base object's data. Each stream API has a write and a read
 * override that handle the fields in the same order. The type-identity members answer queries from
 * the sorted id list.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	[System.Runtime.InteropServices.ComVisible(false)]
	public class DeviceProperties : Ice.ObjectImpl
	{
		public string DeviceId;

		public int DeviceType;

		public Dictionary<string, string> Properties;

		public Dictionary<string, string> Metadata;

		public DeviceProperties()
		{
		}

		/// <summary>
		/// Stores the two dictionaries by reference, so later changes the caller makes to them show
		/// through this instance.
		/// </summary>
		public DeviceProperties(string DeviceId, int DeviceType, Dictionary<string, string> Properties, Dictionary<string, string> Metadata)
		{
			this.DeviceId = DeviceId;
			this.DeviceType = DeviceType;
			this.Properties = Properties;
			this.Metadata = Metadata;
		}

		/// <summary>
		/// Kept in ordinal sorted order because ice_isA finds entries by binary search; this
		/// class's own id sits at index 0, which ice_id and ice_staticId return.
		/// </summary>
		public static new readonly string[] ids__ =
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperties",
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
		/// Writes the type id, then DeviceId, DeviceType, Properties and Metadata inside one slice,
		/// and only after that lets the base class append its part, so the most derived data comes
		/// first.
		/// </summary>
		public override void write__(IceInternal.BasicStream os__)
		{
			os__.writeTypeId(ice_staticId());
			os__.startWriteSlice();
			os__.writeString(DeviceId);
			os__.writeInt(DeviceType);
			StringDictionaryHelper.write(os__, Properties);
			StringDictionaryHelper.write(os__, Metadata);
			os__.endWriteSlice();
			base.write__(os__);
		}

		/// <summary>
		/// rid__ says whether the type id still has to be consumed; fields must be read in exactly
		/// the write order, and the base is always told to read its own id.
		/// </summary>
		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			if (rid__)
			{
				is__.readTypeId();
			}
			is__.startReadSlice();
			DeviceId = is__.readString();
			DeviceType = is__.readInt();
			Properties = StringDictionaryHelper.read(is__);
			Metadata = StringDictionaryHelper.read(is__);
			is__.endReadSlice();
			base.read__(is__, true);
		}

		public override void write__(Ice.OutputStream outS__)
		{
			outS__.writeTypeId(ice_staticId());
			outS__.startSlice();
			outS__.writeString(DeviceId);
			outS__.writeInt(DeviceType);
			StringDictionaryHelper.write(outS__, Properties);
			StringDictionaryHelper.write(outS__, Metadata);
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
			DeviceId = inS__.readString();
			DeviceType = inS__.readInt();
			Properties = StringDictionaryHelper.read(inS__);
			Metadata = StringDictionaryHelper.read(inS__);
			inS__.endSlice();
			base.read__(inS__, true);
		}
	}
}
