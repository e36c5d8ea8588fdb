namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class SessionDataListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<SessionData> v__)
        {
            if(v__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                foreach(SessionData elem__ in v__)
                {
                    os__.writeObject(elem__);
                }
            }
        }

        public static List<SessionData> read(IceInternal.BasicStream is__)
        {
            List<SessionData> v__;
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new List<SessionData>(sz__);
            for(int i__ = 0; i__ < sz__; i__++)
            {
                IceInternal.ListPatcher<SessionData> 
                    iceP_v__ = new IceInternal.ListPatcher<SessionData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionData", v__, i__);
                is__.readObject(iceP_v__);
            }
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<SessionData> v__)
        {
            if(v__ == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(v__.Count);
                foreach(SessionData elem__ in v__)
                {
                    outS__.writeObject(elem__);
                }
            }
        }

        public static List<SessionData> read(Ice.InputStream inS__)
        {
            List<SessionData> v__;
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<SessionData>(sz__);
            for(int i__ = 0; i__ < sz__; i__++)
            {
                IceInternal.ListPatcher<SessionData> 
                    iceP_v__ = new IceInternal.ListPatcher<SessionData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionData", v__, i__);
                inS__.readObject(iceP_v__);
            }
            return v__;
        }
    }
}
