namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
	public sealed class DevicePropertiesHelper
	{
		public DevicePropertiesHelper(Ice.InputStream inS__)
		{
			_in = inS__;
			_pp = new IceInternal.ParamPatcher<DeviceProperties>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperties");
		}

		public static void write(Ice.OutputStream outS__, DeviceProperties v__)
		{
			outS__.writeObject(v__);
		}

		public void read()
		{
			_in.readObject(_pp);
		}

		public DeviceProperties value
		{
			get
			{
				return (DeviceProperties)_pp.value;
			}
		}

		private Ice.InputStream _in;
		private IceInternal.ParamPatcher<DeviceProperties> _pp;
	}
}
