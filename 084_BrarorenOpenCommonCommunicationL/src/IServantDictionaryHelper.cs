namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public sealed class IServantDictionaryHelper
    {
        public static void write(IceInternal.BasicStream os__, 
                                 Dictionary<string, Ice.ObjectPrx> v__)
        {
            if(v__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                foreach(KeyValuePair<string, Ice.ObjectPrx> e__ in v__)
                {
                    os__.writeString(e__.Key);
                    os__.writeProxy(e__.Value);
                }
            }
        }
        
        public static Dictionary<string, Ice.ObjectPrx> read(IceInternal.BasicStream is__)
        {
            int sz__ = is__.readSize();
            Dictionary<string, Ice.ObjectPrx> v__ = new Dictionary<string, Ice.ObjectPrx>();
            for(int i__ = 0; i__ < sz__; i__++)
            {
                string k__;
                k__ = is__.readString();
                Ice.ObjectPrx val__;
                val__ = is__.readProxy();
                v__[k__] = val__;
            }
            return v__;
        }
        
        public static void write(Ice.OutputStream outS__, Dictionary<string, Ice.ObjectPrx> v__)
        {
            if(v__ == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(v__.Count);
                foreach(KeyValuePair<string, Ice.ObjectPrx> e__ in v__)
                {
                    outS__.writeString(e__.Key);
                    outS__.writeProxy(e__.Value);
                }
            }
        }
        
        public static Dictionary<string, Ice.ObjectPrx> read(Ice.InputStream inS__)
        {
            int sz__ = inS__.readSize();
            Dictionary<string, Ice.ObjectPrx> v__ = new Dictionary<string, Ice.ObjectPrx>();
            for(int i__ = 0; i__ < sz__; i__++)
            {
                string k__;
                k__ = inS__.readString();
                Ice.ObjectPrx val__;
                val__ = inS__.readProxy();
                v__[k__] = val__;
            }
            return v__;
        }
    }
}
