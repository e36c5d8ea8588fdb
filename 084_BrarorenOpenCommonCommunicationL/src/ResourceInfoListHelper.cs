/*
 * Turns lists of AResourceInfo class instances into Ice stream data and back. There is one
 * write/read pair for the internal BasicStream and one for the public OutputStream/InputStream,
 * and both use the same layout: an element count, then each element written as an object. On
 * reading, elements are not stored directly; each slot gets a patcher that places the instance
 * once the stream supplies it.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Helper for marshaling/unmarshaling List
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourceInfoListHelper
    {
        public static void write(IceInternal.BasicStream os__, global::System.Collections.Generic.List<AResourceInfo> v__)
        {
            if(v__ == null)
            {
                // A null list is written the same way as an empty one, so it reads back as an
                // empty list, never null.
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                int ix__ = 0;
                while(ix__ < v__.Count)
                {
                    os__.writeObject(v__[ix__]);
                    ++ix__;
                }
            }
        }
        
        public static global::System.Collections.Generic.List<AResourceInfo> read(IceInternal.BasicStream is__)
        {
            global::System.Collections.Generic.List<AResourceInfo> v__;
            // The announced count is checked against the bytes left in the stream, taking 4 bytes
            // as the least one element can occupy, before it sizes the list.
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new global::System.Collections.Generic.List<AResourceInfo>(sz__);
            int ix__ = 0;
            while(ix__ < sz__)
            {
                // The patcher keeps the list, the slot index and the type id expected, so each
                // instance arrives in its own position.
                IceInternal.ListPatcher<AResourceInfo> p__ =
                    new IceInternal.ListPatcher<AResourceInfo>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo", v__, ix__);
                is__.readObject(p__);
                ++ix__;
            }
            return v__;
        }
        
        public static void write(Ice.OutputStream outS__, global::System.Collections.Generic.List<AResourceInfo> v__)
        {
            if(v__ == null)
            {
                // As in the BasicStream overload, null and empty lists are written alike.
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(v__.Count);
                int ix__ = 0;
                while(ix__ < v__.Count)
                {
                    outS__.writeObject(v__[ix__]);
                    ++ix__;
                }
            }
        }
        
        public static global::System.Collections.Generic.List<AResourceInfo> read(Ice.InputStream inS__)
        {
            global::System.Collections.Generic.List<AResourceInfo> v__;
            // Same size check as the BasicStream reader.
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new global::System.Collections.Generic.List<AResourceInfo>(sz__);
            int ix__ = 0;
            while(ix__ < sz__)
            {
                IceInternal.ListPatcher<AResourceInfo> p__ =
                    new IceInternal.ListPatcher<AResourceInfo>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo", v__, ix__);
                inS__.readObject(p__);
                ++ix__;
            }
            return v__;
        }
    }

}
