namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
	public sealed class CameraPresetPropertiesHelper
	{
		public CameraPresetPropertiesHelper(Ice.InputStream inS__)
		{
			_in = inS__;
			_pp = new IceInternal.ParamPatcher<CameraPresetProperties>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::CameraPresetProperties");
		}

		public static void write(Ice.OutputStream outS__, CameraPresetProperties v__)
		{
			outS__.writeObject(v__);
		}

		public void read()
		{
			_in.readObject(_pp);
		}

		public CameraPresetProperties value
		{
			get
			{
				return (CameraPresetProperties)_pp.value;
			}
		}

		private Ice.InputStream _in;
		private IceInternal.ParamPatcher<CameraPresetProperties> _pp;
	}
}
