/*
 * Reads and writes a GetProfileItemsResult as an Ice class reference. The static write sends the
 * object, and an instance bound to an input stream reads one reference into a ParamPatcher. The
 * decoded object is then exposed through value.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class GetProfileItemsResultHelper
	{
		public GetProfileItemsResultHelper(Ice.InputStream inS__)
		{
			_in = inS__;
			// The patcher only accepts an object that matches this type id and holds it once the
			// stream delivers it.
			_pp = new global::IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult>(
				"::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetProfileItemsResult");
		}

		public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult v__)
		{
			outS__.writeObject(v__);
		}

		public void read()
		{
			_in.readObject(_pp);
		}

		public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult value
		{
			get
			{
				// Stays unset until the stream has delivered the decoded object to the patcher.
				return _pp.value;
			}
		}

		private Ice.InputStream _in;
		private global::IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult> _pp;
	}
}
