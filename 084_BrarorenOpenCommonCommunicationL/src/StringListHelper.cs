/*
 * Carries a List<string> over Ice streams as a string sequence by forwarding to the stream's
 * string-sequence calls.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class StringListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<string> v__)
        {
            // A null list is given a count of 0, so it goes out as an empty sequence.
            os__.writeStringSeq(v__ == null ? 0 : v__.Count, v__);
        }

        public static List<string> read(IceInternal.BasicStream is__)
        {
            List<string> v__;
            is__.readStringSeq(out v__);
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<string> v__)
        {
            // The public stream takes an array, so the list is copied with ToArray first.
            outS__.writeStringSeq(v__ == null ? null : v__.ToArray());
        }

        public static List<string> read(Ice.InputStream inS__)
        {
            // The decoded array is wrapped in a new list.
            List<string> v__ = new List<string>(inS__.readStringSeq());
            return v__;
        }
    }
}
