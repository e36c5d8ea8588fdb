/*
 * Marshals and unmarshals lists of Criteria class instances for Ice streams, with one pair of
 * methods for the internal BasicStream and one for the public stream API. Writing puts the element
 * count first and then each instance. Reading takes the count and then registers a patcher for
 * each slot, because class instances are decoded apart from the sequence itself.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CriteriaListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<Criteria> v__)
        {
            if(v__ == null)
            {
                // A null list is written as size 0, so it reads back as an empty list rather than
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

        public static List<Criteria> read(IceInternal.BasicStream is__)
        {
            List<Criteria> v__;
            // The 4 tells the stream that each element takes at least 4 bytes, so a count the
            // remaining data cannot hold is rejected; for example, 1000 elements need at least
            // 4000 bytes left.
            int sz__ = is__.readAndCheckSeqSize(4);
            // This only reserves capacity; the patchers fill the slots.
            v__ = new List<Criteria>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // The patcher carries the expected type id and the slot index ix__, so each
                // decoded instance lands at its original position in the list.
                IceInternal.ListPatcher<Criteria> patch__ = new IceInternal.ListPatcher<Criteria>(
                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria",
                    v__,
                    ix__);
                is__.readObject(patch__);
            }
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<Criteria> v__)
        {
            if(v__ == null)
            {
                // Null is again sent as an empty sequence.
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

        public static List<Criteria> read(Ice.InputStream inS__)
        {
            List<Criteria> v__;
            // The same size check as the BasicStream reader.
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<Criteria>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<Criteria> patch__ = new IceInternal.ListPatcher<Criteria>(
                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria",
                    v__,
                    ix__);
                inS__.readObject(patch__);
            }
            return v__;
        }
    }
}
