namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System.Runtime.InteropServices;

	[System.Runtime.InteropServices.ComVisible(false)]
	[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
	public abstract class DataAccessServantDisp_ : Ice.ObjectImpl, DataAccessServant
	{
		#region Slice operations

		public abstract HouseConfigurationResult GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest, Ice.Current current__);

		public HouseConfigurationResult GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest)
		{
			return GetHouseConfiguration(houseConfigRequest, Ice.ObjectImpl.defaultCurrent);
		}

		public abstract HouseConfigurationVersionsResult GetHouseConfigurationVersions(Ice.Current current__);

		public HouseConfigurationVersionsResult GetHouseConfigurationVersions()
		{
			return GetHouseConfigurationVersions(Ice.ObjectImpl.defaultCurrent);
		}
		#endregion

		#region Slice type-related members

		public static new readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::DataAccessServant",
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
		#endregion

		#region Operation dispatch

		public static Ice.DispatchStatus GetHouseConfiguration___(DataAccessServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
		{
			checkMode__(Ice.OperationMode.Normal, current__.mode);
			IceInternal.BasicStream is__ = inS__.istr();
			is__.startReadEncaps();
			IceInternal.ParamPatcher<GetHouseConfigurationRequest> houseConfigRequest = new IceInternal.ParamPatcher<GetHouseConfigurationRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHouseConfigurationRequest");
			is__.readObject(houseConfigRequest);
			is__.readPendingObjects();
			is__.endReadEncaps();
			IceInternal.BasicStream os__ = inS__.ostr();
			HouseConfigurationResult ret__ = ((DataAccessServantOperations_)obj__).GetHouseConfiguration((GetHouseConfigurationRequest)houseConfigRequest.value, current__);
			os__.writeObject(ret__);
			os__.writePendingObjects();
			return Ice.DispatchStatus.DispatchOK;
		}

		public static Ice.DispatchStatus GetHouseConfigurationVersions___(DataAccessServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
		{
			checkMode__(Ice.OperationMode.Normal, current__.mode);
			inS__.istr().skipEmptyEncaps();
			IceInternal.BasicStream os__ = inS__.ostr();
			HouseConfigurationVersionsResult ret__ = ((DataAccessServantOperations_)obj__).GetHouseConfigurationVersions(current__);
			os__.writeObject(ret__);
			os__.writePendingObjects();
			return Ice.DispatchStatus.DispatchOK;
		}

		private static string[] all__ =
		{
			"GetHouseConfiguration",
			"GetHouseConfigurationVersions",
			"ice_id",
			"ice_ids",
			"ice_isA",
			"ice_ping"
		};

		public override Ice.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
		{
			int pos = System.Array.BinarySearch(all__, current__.operation, IceUtilInternal.StringUtil.OrdinalStringComparer);
			if (pos < 0)
			{
				throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
			}
			
			switch (pos)
			{
				case 0:
				{
					return GetHouseConfiguration___(this, inS__, current__);
				}
				case 1:
				{
					return GetHouseConfigurationVersions___(this, inS__, current__);
				}
				case 2:
				{
					return ice_id___(this, inS__, current__);
				}
				case 3:
				{
					return ice_ids___(this, inS__, current__);
				}
				case 4:
				{
					return ice_isA___(this, inS__, current__);
				}
				case 5:
				{
					return ice_ping___(this, inS__, current__);
				}
			}

			throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
		}
		#endregion

		#region Marshaling support

		public override void write__(IceInternal.BasicStream os__)
		{
			os__.writeTypeId(ice_staticId());
			os__.startWriteSlice();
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
			is__.endReadSlice();
			base.read__(is__, true);
		}

		public override void write__(Ice.OutputStream outS__)
		{
			outS__.writeTypeId(ice_staticId());
			outS__.startSlice();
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
			inS__.endSlice();
			base.read__(inS__, true);
		}
		#endregion
	}
}
