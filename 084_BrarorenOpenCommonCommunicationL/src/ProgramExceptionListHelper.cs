/*
 * Converts a List of ProgramException to and from the Ice encoding of a sequence, which is a size
 * followed by one class reference per element. Each direction has two overloads: one works on the
 * internal BasicStream and the other on the public OutputStream and InputStream. Both pairs
 * produce the same layout, so a list written by either write can be read back by the matching
 * read.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProgramExceptionListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<ProgramException> v__)
        {
            if (v__ == null)
            {
                // A null list is sent as an empty sequence, so the reading side gets an empty list
                // back and never null.
                os__.writeSize(0);
            }
            else
            {
                int szx__ = v__.Count;
                os__.writeSize(szx__);
                for (int ix__ = 0; ix__ < szx__; ++ix__)
                {
                    os__.writeObject(v__[ix__]);
                }
            }
        }

        public static List<ProgramException> read(IceInternal.BasicStream is__)
        {
            List<ProgramException> v__;
            // The 4 is the smallest encoded size of one element. The stream checks the claimed
            // count against the bytes left, so 1000 elements claimed with only 100 bytes remaining
            // is rejected before any allocation.
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new List<ProgramException>(sz__);
            for (int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // A class instance can be decoded after readObject returns. The patcher therefore
                // stores each instance into slot ix__ when it becomes available and checks it
                // against the ProgramException type id.
                IceInternal.ListPatcher<ProgramException> p__ = new IceInternal.ListPatcher<ProgramException>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramException", v__, ix__);
                is__.readObject(p__);
            }
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<ProgramException> v__)
        {
            if (v__ == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                int szx__ = v__.Count;
                outS__.writeSize(szx__);
                for (int ix__ = 0; ix__ < szx__; ++ix__)
                {
                    outS__.writeObject(v__[ix__]);
                }
            }
        }

        public static List<ProgramException> read(Ice.InputStream inS__)
        {
            List<ProgramException> v__;
            // This is the same size check as the BasicStream read above, applied to the public
            // InputStream.
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<ProgramException>(sz__);
            for (int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<ProgramException> p__ = new IceInternal.ListPatcher<ProgramException>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramException", v__, ix__);
                inS__.readObject(p__);
            }
            return v__;
        }
    }
}
