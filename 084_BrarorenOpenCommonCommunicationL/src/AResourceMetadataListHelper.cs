/*
 * Writes a list of AResourceMetadata class instances to a stream as an element count followed by
 * one object reference per element, and rebuilds such a list from a stream. The first write/read
 * pair works on the IceInternal.BasicStream used inside generated marshaling code. The second pair
 * works on the public Ice.OutputStream and Ice.InputStream API, and both pairs take the same
 * steps.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class AResourceMetadataListHelper
    {
        public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata> v__)
        {
            // A null list is encoded as size 0, so read returns it as an empty list, not as null.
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
        
        public static System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata> read(IceInternal.BasicStream is__)
        {
            System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata> v__;
            // The argument 4 is the smallest encoded size of one element. The stream checks count
            // times 4 against the bytes left, so a corrupt count such as 1000000 in a short
            // message fails here instead of allocating a huge list.
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // readObject may resolve the instance only after later data is read. The patcher
                // therefore records v__ and ix__ and stores the instance at that index when it
                // arrives, and the type id lets the stream reject an instance of another type.
                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata> spx__ = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceMetadata", v__, ix__);
                is__.readObject(spx__);
            }
            return v__;
        }
        
        public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata> v__)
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
        
        public static System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata> read(Ice.InputStream inS__)
        {
            System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata> v__;
            // This is the same bound check as in the BasicStream overload: at least 4 bytes per
            // announced element must remain.
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata> spx__ = new IceInternal.ListPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.AResourceMetadata>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceMetadata", v__, ix__);
                inS__.readObject(spx__);
            }
            return v__;
        }
    }
}
