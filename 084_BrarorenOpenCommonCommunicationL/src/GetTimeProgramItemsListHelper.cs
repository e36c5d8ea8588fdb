namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetTimeProgramItemsListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<GetTimeProgramItems> v__)
        {
            if (v__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                for (int ix__ = 0; ix__ < v__.Count; ++ix__)
                {
                    os__.writeObject(v__[ix__]);
                }
            }
        }
        
        public static List<GetTimeProgramItems> read(IceInternal.BasicStream is__)
        {
            List<GetTimeProgramItems> v__;
            int szx__ = is__.readAndCheckSeqSize(4);
            v__ = new List<GetTimeProgramItems>(szx__);
            for (int idx__ = 0; idx__ < szx__; ++idx__)
            {
                IceInternal.ListPatcher<GetTimeProgramItems> pa__ = new IceInternal.ListPatcher<GetTimeProgramItems>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItems", v__, idx__);
                is__.readObject((IceInternal.IPatcher)pa__);
            }
            return v__;
        }
        
        public static void write(Ice.OutputStream outS__, List<GetTimeProgramItems> v__)
        {
            if (v__ == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(v__.Count);
                for (int ix__ = 0; ix__ < v__.Count; ++ix__)
                {
                    outS__.writeObject(v__[ix__]);
                }
            }
        }
        
        public static List<GetTimeProgramItems> read(Ice.InputStream inS__)
        {
            List<GetTimeProgramItems> v__;
            int szx__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<GetTimeProgramItems>(szx__);
            for (int idx__ = 0; idx__ < szx__; ++idx__)
            {
                IceInternal.ListPatcher<GetTimeProgramItems> pa__ = new IceInternal.ListPatcher<GetTimeProgramItems>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItems", v__, idx__);
                inS__.readObject((Ice.ReadObjectCallback)pa__);
            }
            return v__;
        }
    }
}
