namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
	public sealed class EnergyHistoryDataHelper
	{
		public EnergyHistoryDataHelper(Ice.InputStream inS__)
		{
			_in = inS__;
			_pp = new IceInternal.ParamPatcher<EnergyHistoryData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::EnergyHistoryData");
		}

		public static void write(Ice.OutputStream outS__, EnergyHistoryData v__)
		{
			outS__.writeObject(v__);
		}

		public void read()
		{
			_in.readObject(_pp);
		}

		public EnergyHistoryData value
		{
			get
			{
				return (EnergyHistoryData)_pp.value;
			}
		}

		private Ice.InputStream _in;
		private IceInternal.ParamPatcher<EnergyHistoryData> _pp;
	}
}
