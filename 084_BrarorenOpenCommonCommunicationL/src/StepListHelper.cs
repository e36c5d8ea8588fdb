/*
 * Writes and reads a List of Step as an Ice sequence: a size followed by a class reference for
 * each Step. The BasicStream overloads and the public OutputStream and InputStream overloads
 * produce the same bytes.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class StepListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<Step> v__)
        {
            if (v__ == null)
            {
                // Null is encoded as an empty sequence, so a later read returns an empty list and
                // not null.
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

        public static List<Step> read(IceInternal.BasicStream is__)
        {
            List<Step> v__;
            // The argument 4 is the minimum bytes per element. The stream rejects a count that
            // could not fit in the bytes left, so 300 claimed Steps with 40 bytes remaining
            // throws.
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new List<Step>(sz__);
            for (int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // The patcher fills index ix__ once the Step instance has been decoded, which can
                // happen after readObject returns, and it checks the Step type id.
                IceInternal.ListPatcher<Step> p__ = new IceInternal.ListPatcher<Step>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Step", v__, ix__);
                is__.readObject(p__);
            }
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<Step> v__)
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

        public static List<Step> read(Ice.InputStream inS__)
        {
            List<Step> v__;
            // This uses the same size guard as the BasicStream read, on the public InputStream.
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<Step>(sz__);
            for (int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<Step> p__ = new IceInternal.ListPatcher<Step>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Step", v__, ix__);
                inS__.readObject(p__);
            }
            return v__;
        }
    }
}
