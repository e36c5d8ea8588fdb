/*
 * Encodes and decodes a List of ProgramIdsByDay as an Ice sequence, written as a count followed by
 * one class reference per element. The internal BasicStream overloads and the public OutputStream
 * and InputStream overloads share this layout, so the two pairs can be used interchangeably on the
 * wire.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProgramIdsByDayListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<ProgramIdsByDay> v__)
        {
            if (v__ == null)
            {
                // A null list is written as size 0, so it is read back as an empty list and not as
                // null.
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

        public static List<ProgramIdsByDay> read(IceInternal.BasicStream is__)
        {
            List<ProgramIdsByDay> v__;
            // The count is checked against the remaining bytes, using at least 4 bytes per
            // element. A corrupt size, such as 50000 elements in a 200-byte buffer, throws instead
            // of allocating a large list.
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new List<ProgramIdsByDay>(sz__);
            for (int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // Each element is placed by a patcher, because the instance can be resolved later
                // than this call. The patcher writes it into index ix__ and checks that it has the
                // ProgramIdsByDay type id.
                IceInternal.ListPatcher<ProgramIdsByDay> p__ = new IceInternal.ListPatcher<ProgramIdsByDay>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramIdsByDay", v__, ix__);
                is__.readObject(p__);
            }
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<ProgramIdsByDay> v__)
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

        public static List<ProgramIdsByDay> read(Ice.InputStream inS__)
        {
            List<ProgramIdsByDay> v__;
            // This applies the same bounds check as the BasicStream version, here on the public
            // InputStream.
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<ProgramIdsByDay>(sz__);
            for (int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<ProgramIdsByDay> p__ = new IceInternal.ListPatcher<ProgramIdsByDay>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramIdsByDay", v__, ix__);
                inS__.readObject(p__);
            }
            return v__;
        }
    }
}
