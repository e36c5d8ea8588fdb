/*
 * Carries a List<int> over Ice streams as an int sequence by forwarding to the stream's
 * int-sequence calls.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class IntListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<int> v__)
        {
            // A null list passes a count of 0, so it goes out as an empty sequence.
            os__.writeIntSeq(v__ == null ? 0 : v__.Count, v__);
        }

        public static List<int> read(IceInternal.BasicStream is__)
        {
            List<int> v__;
            is__.readIntSeq(out v__);
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<int> v__)
        {
            // The public stream takes an array, so the list is copied with ToArray first.
            outS__.writeIntSeq(v__ == null ? null : v__.ToArray());
        }

        public static List<int> read(Ice.InputStream inS__)
        {
            // The decoded array is wrapped in a new list.
            List<int> v__ = new List<int>(inS__.readIntSeq());
            return v__;
        }
    }
}
