/*
 * Marshals and unmarshals lists of ResultContent class instances for Ice streams, with one pair of
 * methods for the internal BasicStream and one for the public stream API. Writing emits the count
 * and then every instance in order. Reading takes the count and then registers a patcher per slot,
 * because class instances are decoded apart from the sequence and are handed over through the
 * patcher instead of being returned directly.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResultContentListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<ResultContent> v__)
        {
            if(v__ == null)
            {
                // A null list goes out as size 0, so it reads back as an empty list, never as
                // null.
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                for(int ix__ = 0; ix__ < v__.Count; ++ix__)
                {
                    os__.writeObject(v__[ix__]);
                }
            }
        }

        public static List<ResultContent> read(IceInternal.BasicStream is__)
        {
            List<ResultContent> v__;
            // Each element is assumed to take at least 4 bytes, so a count the remaining data
            // cannot hold is rejected; for example, 250 elements need at least 1000 bytes left.
            int sz__ = is__.readAndCheckSeqSize(4);
            // Only capacity is reserved; the list is filled through the patchers.
            v__ = new List<ResultContent>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // The patcher holds the expected type id and the index ix__, so each decoded
                // instance is stored at its original position in the list.
                IceInternal.ListPatcher<ResultContent> patch__ = new IceInternal.ListPatcher<ResultContent>(
                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContent",
                    v__,
                    ix__);
                is__.readObject(patch__);
            }
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<ResultContent> v__)
        {
            if(v__ == null)
            {
                // Null is sent as an empty sequence here as well.
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(v__.Count);
                for(int ix__ = 0; ix__ < v__.Count; ++ix__)
                {
                    outS__.writeObject(v__[ix__]);
                }
            }
        }

        public static List<ResultContent> read(Ice.InputStream inS__)
        {
            List<ResultContent> v__;
            // The same size check as the BasicStream reader.
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<ResultContent>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<ResultContent> patch__ = new IceInternal.ListPatcher<ResultContent>(
                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContent",
                    v__,
                    ix__);
                inS__.readObject(patch__);
            }
            return v__;
        }
    }
}
