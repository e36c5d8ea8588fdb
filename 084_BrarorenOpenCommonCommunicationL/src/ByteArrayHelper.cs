/*
 * Writes and reads a byte array as an Ice byte sequence. One pair of methods uses the internal
 * BasicStream and the other uses the public InputStream and OutputStream API, and each method
 * hands its work straight to the stream's byte-sequence call.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ByteArrayHelper
    {
        public static void write(IceInternal.BasicStream os__, byte[] v__)
        {
            os__.writeByteSeq(v__);
        }

        public static byte[] read(IceInternal.BasicStream is__)
        {
            byte[] v__;
            v__ = is__.readByteSeq();
            return v__;
        }

        public static void write(Ice.OutputStream outS__, byte[] v__)
        {
            outS__.writeByteSeq(v__);
        }

        public static byte[] read(Ice.InputStream inS__)
        {
            byte[] v__;
            v__ = inS__.readByteSeq();
            return v__;
        }
    }
}
