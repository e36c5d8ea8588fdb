namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HistoryItemListHelper
    {
        public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<HistoryItem> v__)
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
        
        public static System.Collections.Generic.List<HistoryItem> read(IceInternal.BasicStream is__)
        {
            System.Collections.Generic.List<HistoryItem> v__;
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<HistoryItem>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<HistoryItem> p__ = new IceInternal.ListPatcher<HistoryItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem", v__, ix__);
                is__.readObject(p__);
            }
            return v__;
        }
        
        public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<HistoryItem> v__)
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
        
        public static System.Collections.Generic.List<HistoryItem> read(Ice.InputStream inS__)
        {
            System.Collections.Generic.List<HistoryItem> v__;
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<HistoryItem>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<HistoryItem> p__ = new IceInternal.ListPatcher<HistoryItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem", v__, ix__);
                inS__.readObject(p__);
            }
            return v__;
        }
    }
    
}
