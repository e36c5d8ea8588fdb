/*
 * Reads and writes a Profile as an Ice class reference. The static write sends it, and an instance
 * bound to an input stream reads one reference into a ParamPatcher. The decoded Profile is then
 * exposed through value.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class ProfileHelper
	{
		public ProfileHelper(Ice.InputStream inS__)
		{
			_in = inS__;
			// The patcher is keyed to the Profile type id and holds the instance once the stream
			// delivers it.
			_pp = new global::IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.Profile>(
				"::Braroren::Open::Common::CommunicationLayer::ContractsV2::Profile");
		}

		public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.ContractsV2.Profile v__)
		{
			outS__.writeObject(v__);
		}

		public void read()
		{
			_in.readObject(_pp);
		}

		public Braroren.Open.Common.CommunicationLayer.ContractsV2.Profile value
		{
			get
			{
				// Stays unset until the stream has handed the decoded Profile to the patcher.
				return _pp.value;
			}
		}

		private Ice.InputStream _in;
		private global::IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.Profile> _pp;
	}
}
