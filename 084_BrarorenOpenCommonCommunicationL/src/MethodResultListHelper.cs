/*
 * Marshals and unmarshals lists of MethodResult class instances for Ice streams, once through the
 * internal BasicStream and once through the public InputStream and OutputStream API. A write emits
 * the element count and then each instance. A read takes the count and registers one patcher per
 * slot, because class instances are decoded separately from the sequence and are delivered through
 * the patcher rather than returned.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class MethodResultListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<MethodResult> v__)
        {
            if(v__ == null)
            {
                // A null list is written as size 0, so the receiver gets an empty list, not null.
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

        public static List<MethodResult> read(IceInternal.BasicStream is__)
        {
            List<MethodResult> v__;
            // The argument 4 is the minimum number of bytes per element. The stream rejects a
            // count the remaining bytes cannot hold; for example, a count of 500 needs at least
            // 2000 bytes left.
            int sz__ = is__.readAndCheckSeqSize(4);
            // Only capacity is reserved here; the elements arrive through the patchers.
            v__ = new List<MethodResult>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // The expected type id and the index ix__ let the patcher put each decoded
                // instance at its original position.
                IceInternal.ListPatcher<MethodResult> patch__ = new IceInternal.ListPatcher<MethodResult>(
                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MethodResult",
                    v__,
                    ix__);
                is__.readObject(patch__);
            }
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<MethodResult> v__)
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

        public static List<MethodResult> read(Ice.InputStream inS__)
        {
            List<MethodResult> v__;
            // The same size check as the BasicStream reader.
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<MethodResult>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<MethodResult> patch__ = new IceInternal.ListPatcher<MethodResult>(
                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MethodResult",
                    v__,
                    ix__);
                inS__.readObject(patch__);
            }
            return v__;
        }
    }
}
