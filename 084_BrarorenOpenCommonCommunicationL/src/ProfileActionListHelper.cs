/*
 * Encodes and decodes lists of ProfileAction class instances, with one write/read pair for the
 * internal BasicStream and one for the public stream API. Both pairs write a count followed by one
 * object entry per element.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    /// <summary>
    /// Helper for marshaling/unmarshaling sequences.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProfileActionListHelper
    {
        /// <summary>
        /// A null list is written as size 0 and so reads back as an empty list, not null. A
        /// 3-element list writes size 3, then the three elements in index order.
        /// </summary>
        public static void write(IceInternal.BasicStream os__, List<ProfileAction> v__)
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

        public static List<ProfileAction> read(IceInternal.BasicStream is__)
        {
            List<ProfileAction> v__;
            // The 4 is the minimum encoded size per element, used to reject a count that exceeds
            // the bytes left in the stream before the list is allocated.
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new List<ProfileAction>(sz__);
            for(int i__ = 0; i__ < sz__; ++i__)
            {
                // Each element is a class instance that may be decoded later, so a patcher bound
                // to slot i and the expected type id receives it instead of a direct assignment.
                IceInternal.ListPatcher<ProfileAction> p__ = new IceInternal.ListPatcher<ProfileAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileAction", v__, i__);
                is__.readObject(p__);
            }
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<ProfileAction> v__)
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
        /// Same size check and per-slot patching as the BasicStream reader, for Ice.InputStream
        /// callers.
        /// </summary>
        public static List<ProfileAction> read(Ice.InputStream inS__)
        {
            List<ProfileAction> v__;
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<ProfileAction>(sz__);
            for(int i__ = 0; i__ < sz__; ++i__)
            {
                IceInternal.ListPatcher<ProfileAction> p__ = new IceInternal.ListPatcher<ProfileAction>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileAction", v__, i__);
                inS__.readObject(p__);
            }
            return v__;
        }
    }
}
