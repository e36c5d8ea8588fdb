/*
 * Marshals a List of TimeProgram as an Ice sequence of class references, preceded by its element
 * count. Both stream families get a write and a read with identical encoding, so data written
 * through one pair can be read through the other.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TimeProgramListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<TimeProgram> v__)
        {
            if (v__ == null)
            {
                // A null list becomes an empty sequence, and reading it back gives an empty list
                // rather than null.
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

        public static List<TimeProgram> read(IceInternal.BasicStream is__)
        {
            List<TimeProgram> v__;
            // The declared count is checked against the remaining data, using a minimum of 4 bytes
            // per element. For example, 10 elements need at least 40 bytes left, or the read
            // throws.
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new List<TimeProgram>(sz__);
            for (int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // Decoding of a TimeProgram instance can be deferred, so the patcher stores it
                // into slot ix__ when it arrives and checks it against the TimeProgram type id.
                IceInternal.ListPatcher<TimeProgram> p__ = new IceInternal.ListPatcher<TimeProgram>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgram", v__, ix__);
                is__.readObject(p__);
            }
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<TimeProgram> v__)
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

        public static List<TimeProgram> read(Ice.InputStream inS__)
        {
            List<TimeProgram> v__;
            // The bounds check is the same as in the BasicStream version above.
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<TimeProgram>(sz__);
            for (int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<TimeProgram> p__ = new IceInternal.ListPatcher<TimeProgram>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgram", v__, ix__);
                inS__.readObject(p__);
            }
            return v__;
        }
    }
}
