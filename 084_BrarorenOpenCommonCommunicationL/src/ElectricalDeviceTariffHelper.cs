namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
	public sealed class ElectricalDeviceTariffHelper
	{
		public ElectricalDeviceTariffHelper(Ice.InputStream inS__)
		{
			_in = inS__;
			_pp = new IceInternal.ParamPatcher<ElectricalDeviceTariff>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ElectricalDeviceTariff");
		}

		public static void write(Ice.OutputStream outS__, ElectricalDeviceTariff v__)
		{
			outS__.writeObject(v__);
		}

		public void read()
		{
			_in.readObject(_pp);
		}

		public ElectricalDeviceTariff value
		{
			get
			{
				return (ElectricalDeviceTariff)_pp.value;
			}
		}

		private Ice.InputStream _in;
		private IceInternal.ParamPatcher<ElectricalDeviceTariff> _pp;
	}
}
