using System;

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TimeProgramOperationListHelper
    {
        public static void
        write(IceInternal.BasicStream os__, System.Collections.Generic.List<Open.Common.CommunicationLayer.ContractsV2.TimeProgramOperation> v__)
        {
            if(v__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                for(int i__ = 0; i__ < v__.Count; ++i__)
                {
                    os__.writeObject(v__[i__]);
                }
            }
        }
        
        public static System.Collections.Generic.List<Open.Common.CommunicationLayer.ContractsV2.TimeProgramOperation>
        read(IceInternal.BasicStream is__)
        {
            System.Collections.Generic.List<Open.Common.CommunicationLayer.ContractsV2.TimeProgramOperation> v__;
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<Open.Common.CommunicationLayer.ContractsV2.TimeProgramOperation>(sz__);
            for(int i__ = 0; i__ < sz__; ++i__)
            {
                IceInternal.ListPatcher<Open.Common.CommunicationLayer.ContractsV2.TimeProgramOperation> v__2 = new IceInternal.ListPatcher<Open.Common.CommunicationLayer.ContractsV2.TimeProgramOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation", v__, i__);
                is__.readObject(v__2);
            }
            return v__;
        }
        
        public static void
        write(Ice.OutputStream outS__, System.Collections.Generic.List<Open.Common.CommunicationLayer.ContractsV2.TimeProgramOperation> v__)
        {
            if(v__ == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(v__.Count);
                for(int i__ = 0; i__ < v__.Count; ++i__)
                {
                    outS__.writeObject(v__[i__]);
                }
            }
        }
        public static System.Collections.Generic.List<Open.Common.CommunicationLayer.ContractsV2.TimeProgramOperation>
        read(Ice.InputStream inS__)
        {
            System.Collections.Generic.List<Open.Common.CommunicationLayer.ContractsV2.TimeProgramOperation> v__;
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<Open.Common.CommunicationLayer.ContractsV2.TimeProgramOperation>(sz__);
            for(int i__ = 0; i__ < sz__; ++i__)
            {
                IceInternal.ListPatcher<Open.Common.CommunicationLayer.ContractsV2.TimeProgramOperation> v__2 = new IceInternal.ListPatcher<Open.Common.CommunicationLayer.ContractsV2.TimeProgramOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramOperation", v__, i__);
                inS__.readObject(v__2);
            }
            return v__;
        }
    }
}
