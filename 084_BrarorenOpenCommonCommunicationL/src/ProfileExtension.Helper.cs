/*
 * Reads and writes a ProfileExtension as an Ice class reference. The static write sends one, and
 * an instance bound to an input stream reads one reference into a ParamPatcher and exposes the
 * decoded object through value.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public sealed class ProfileExtensionHelper
	{
		public ProfileExtensionHelper(Ice.InputStream inS__)
		{
			_in = inS__;
			// The patcher is keyed to the ProfileExtension type id and holds the instance once
			// decoded.
			_pp = new global::IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ProfileExtension>(
				"::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileExtension");
		}

		public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.ContractsV2.ProfileExtension v__)
		{
			outS__.writeObject(v__);
		}

		public void read()
		{
			_in.readObject(_pp);
		}

		public Braroren.Open.Common.CommunicationLayer.ContractsV2.ProfileExtension value
		{
			get
			{
				// Stays unset until the stream has delivered the decoded ProfileExtension to the
				// patcher.
				return _pp.value;
			}
		}

		private Ice.InputStream _in;
		private global::IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.ProfileExtension> _pp;
	}
}
