namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
	public sealed class ElectricalEnergyPropertiesHelper
	{
		public ElectricalEnergyPropertiesHelper(Ice.InputStream inS__)
		{
			_in = inS__;
			_pp = new IceInternal.ParamPatcher<ElectricalEnergyProperties>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ElectricalEnergyProperties");
		}

		public static void write(Ice.OutputStream outS__, ElectricalEnergyProperties v__)
		{
			outS__.writeObject(v__);
		}

		public void read()
		{
			_in.readObject(_pp);
		}

		public ElectricalEnergyProperties value
		{
			get
			{
				return (ElectricalEnergyProperties)_pp.value;
			}
		}

		private Ice.InputStream _in;
		private IceInternal.ParamPatcher<ElectricalEnergyProperties> _pp;
	}
}
