/*
 * Extends the device record with two lists of class instances, tariff entries and history records,
 * and encodes them as an extra slice written before the DeviceProperties slice. Each list goes out
 * as a count followed by one object reference per element. On the way back, each element is put
 * into its list slot by a patcher as the referenced object is decoded. A null list and an empty
 * list produce the same bytes, so after a read both lists are non-null.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System.Collections.Generic;
	using System.Runtime.InteropServices;

	[System.Runtime.InteropServices.ComVisible(false)]
	public class ElectricalEnergyProperties : DeviceProperties
	{
		public List<ElectricalDeviceTariff> TariffEnergyList;

		public List<EnergyHistoryData> EnergyHistories;

		public ElectricalEnergyProperties()
		{
		}

		/// <summary>
		/// Forwards the four device fields to the DeviceProperties constructor and keeps the two
		/// lists by reference.
		/// </summary>
		public ElectricalEnergyProperties(string DeviceId, int DeviceType, Dictionary<string, string> Properties, Dictionary<string, string> Metadata, List<ElectricalDeviceTariff> TariffEnergyList, List<EnergyHistoryData> EnergyHistories) : base(DeviceId, DeviceType, Properties, Metadata)
		{
			this.TariffEnergyList = TariffEnergyList;
			this.EnergyHistories = EnergyHistories;
		}

		/// <summary>
		/// Ordinal sorting puts the DeviceProperties id before this class's id, so ice_isA answers
		/// true for both. This class's own id is at index 1, not 0, and any change to the list must
		/// keep it sorted and update that index.
		/// </summary>
		public static new readonly string[] ids__ =
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperties",
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::ElectricalEnergyProperties",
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
			return ids__[1];
		}

		public override string ice_id(Ice.Current current__)
		{
			return ids__[1];
		}

		public static new string ice_staticId()
		{
			return ids__[1];
		}

		public override void write__(IceInternal.BasicStream os__)
		{
			os__.writeTypeId(ice_staticId());
			os__.startWriteSlice();
			// A null list is written as count 0, the same as an empty list; for example, three
			// tariffs give size 3 followed by three object references.
			if (TariffEnergyList == null)
			{
				os__.writeSize(0);
			}
			else
			{
				os__.writeSize(TariffEnergyList.Count);
				for (int ix0__ = 0; ix0__ < TariffEnergyList.Count; ++ix0__)
				{
					os__.writeObject(TariffEnergyList[ix0__]);
				}
			}
			if (EnergyHistories == null)
			{
				os__.writeSize(0);
			}
			else
			{
				os__.writeSize(EnergyHistories.Count);
				for (int ix0__ = 0; ix0__ < EnergyHistories.Count; ++ix0__)
				{
					os__.writeObject(EnergyHistories[ix0__]);
				}
			}
			os__.endWriteSlice();
			// The base call runs after endWriteSlice, so the DeviceProperties fields follow this
			// class's slice on the wire.
			base.write__(os__);
		}

		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			if (rid__)
			{
				is__.readTypeId();
			}
			is__.startReadSlice();
			{
				// The 4 is a minimum byte size per element, which lets the stream check the count
				// against the remaining data before the list is allocated with that capacity.
				int szx0__ = is__.readAndCheckSeqSize(4);
				TariffEnergyList = new List<ElectricalDeviceTariff>(szx0__);
				for (int ix0__ = 0; ix0__ < szx0__; ix0__++)
				{
					// Each element gets its own patcher bound to this list and index ix0__,
					// because the referenced instance may be decoded later in the stream; the
					// patcher is created with the element's type id.
					IceInternal.ListPatcher<ElectricalDeviceTariff> new_TariffEnergyList_Ix0__ = new IceInternal.ListPatcher<ElectricalDeviceTariff>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ElectricalDeviceTariff", TariffEnergyList, ix0__);
					is__.readObject(new_TariffEnergyList_Ix0__);
				}
			}
			{
				int szx0__ = is__.readAndCheckSeqSize(4);
				EnergyHistories = new List<EnergyHistoryData>(szx0__);
				for (int ix0__ = 0; ix0__ < szx0__; ix0__++)
				{
					IceInternal.ListPatcher<EnergyHistoryData> new_EnergyHistories_Ix0__ = new IceInternal.ListPatcher<EnergyHistoryData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::EnergyHistoryData", EnergyHistories, ix0__);
					is__.readObject(new_EnergyHistories_Ix0__);
				}
			}
			is__.endReadSlice();
			base.read__(is__, true);
		}

		/// <summary>
		/// Mirrors the BasicStream overload field for field: tariffs, then histories, then the base
		/// fields.
		/// </summary>
		public override void write__(Ice.OutputStream outS__)
		{
			outS__.writeTypeId(ice_staticId());
			outS__.startSlice();
			if (TariffEnergyList == null)
			{
				outS__.writeSize(0);
			}
			else
			{
				outS__.writeSize(TariffEnergyList.Count);
				for (int ix0__ = 0; ix0__ < TariffEnergyList.Count; ++ix0__)
				{
					outS__.writeObject(TariffEnergyList[ix0__]);
				}
			}
			if (EnergyHistories == null)
			{
				outS__.writeSize(0);
			}
			else
			{
				outS__.writeSize(EnergyHistories.Count);
				for (int ix0__ = 0; ix0__ < EnergyHistories.Count; ++ix0__)
				{
					outS__.writeObject(EnergyHistories[ix0__]);
				}
			}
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
			{
				int szx0__ = inS__.readAndCheckSeqSize(4);
				TariffEnergyList = new List<ElectricalDeviceTariff>(szx0__);
				for (int ix0__ = 0; ix0__ < szx0__; ix0__++)
				{
					IceInternal.ListPatcher<ElectricalDeviceTariff> new_TariffEnergyList_Ix0__ = new IceInternal.ListPatcher<ElectricalDeviceTariff>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ElectricalDeviceTariff", TariffEnergyList, ix0__);
					inS__.readObject(new_TariffEnergyList_Ix0__);
				}
			}
			{
				int szx0__ = inS__.readAndCheckSeqSize(4);
				EnergyHistories = new List<EnergyHistoryData>(szx0__);
				for (int ix0__ = 0; ix0__ < szx0__; ix0__++)
				{
					IceInternal.ListPatcher<EnergyHistoryData> new_EnergyHistories_Ix0__ = new IceInternal.ListPatcher<EnergyHistoryData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::EnergyHistoryData", EnergyHistories, ix0__);
					inS__.readObject(new_EnergyHistories_Ix0__);
				}
			}
			inS__.endSlice();
			base.read__(inS__, true);
		}
	}
}
