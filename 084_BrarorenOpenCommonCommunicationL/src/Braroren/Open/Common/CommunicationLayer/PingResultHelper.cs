/*
 * Reads and writes PingResult instances as Ice class values on the dynamic streaming API: write
 * hands the object to an output stream, while a helper built on an input stream registers a
 * patcher through read and exposes the decoded object through value.
 */
namespace Braroren.Open.Common.CommunicationLayer
{

  namespace ContractsV2
  {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class PingResultHelper
    {
      public static void write(Ice.OutputStream outS__, PingResult v__)
      {
        outS__.writeObject(v__);
      }

      public void read()
      {
        _in.readObject(_pp);
      }

      public PingResult value
      {
        get
        {
          return(PingResult)_pp.value;
        }
      }

      public
      PingResultHelper(Ice.InputStream inS__)
      {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<PingResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::PingResult");
      }
      
      private Ice.InputStream _in;
      private IceInternal.ParamPatcher<PingResult> _pp;
    }
  }
}
