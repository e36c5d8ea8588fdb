/*
 * Marshals lists of ProfileItemOperation class instances on Ice streams, once for the internal
 * BasicStream and once for the public stream API. Each writer emits a size and then the elements,
 * and each reader rebuilds a list of that size.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    /// <summary>
    /// Helper for marshaling/unmarshaling sequences.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class UpdateActionListHelper
    {
        /// <summary>
        /// A null list and an empty list both go out as size 0, so a reader returns an empty list
        /// in either case. Two elements produce size 2 and two object entries.
        /// </summary>
        public static void write(IceInternal.BasicStream os__, List<ProfileItemOperation> v__)
        {
            if(v__ == null)
            {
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

        public static List<ProfileItemOperation> read(IceInternal.BasicStream is__)
        {
            List<ProfileItemOperation> v__;
            // The argument 4 is the smallest encoding per element, so a count larger than the
            // remaining bytes allow is rejected before allocation.
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new List<ProfileItemOperation>(sz__);
            for(int i__ = 0; i__ < sz__; ++i__)
            {
                // Class instances can arrive after their references, so slot i is filled through a
                // patcher that knows the list, the index and the expected type id.
                IceInternal.ListPatcher<ProfileItemOperation> p__ = new IceInternal.ListPatcher<ProfileItemOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItemOperation", v__, i__);
                is__.readObject(p__);
            }
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<ProfileItemOperation> v__)
        {
            if(v__ == null)
            {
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

        /// <summary>
        /// Public-stream reader with the same size check and slot patching as the reader above.
        /// </summary>
        public static List<ProfileItemOperation> read(Ice.InputStream inS__)
        {
            List<ProfileItemOperation> v__;
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<ProfileItemOperation>(sz__);
            for(int i__ = 0; i__ < sz__; ++i__)
            {
                IceInternal.ListPatcher<ProfileItemOperation> p__ = new IceInternal.ListPatcher<ProfileItemOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileItemOperation", v__, i__);
                inS__.readObject(p__);
            }
            return v__;
        }
    }
}
