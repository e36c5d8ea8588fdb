/*
 * Encodes and decodes a list of TriggerException class instances as an Ice sequence. The internal
 * BasicStream and the public stream API each get one matching write/read pair. Writing emits the
 * count and then each instance. Reading checks the count against the remaining data and registers
 * a patcher for each slot, so decoded instances are placed at their index as the stream delivers
 * them.
 */
#pragma warning disable 1591


namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;

    #region Local Classes

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TriggerExceptionListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<TriggerException> v__)
        {
            // A null list goes out as size 0, the same as an empty list, so after a round trip
            // null becomes an empty list.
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
        
        public static List<TriggerException> read(IceInternal.BasicStream is__)
        {
            List<TriggerException> v__;
            // 4 is the minimum encoded size of each element, used to reject impossible counts; for
            // example, 5 elements need at least 20 bytes still unread.
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new List<TriggerException>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // Each patcher is bound to the expected type id, the list and slot ix__, so an
                // instance delivered later still fills the correct position.
                IceInternal.ListPatcher<TriggerException> Patcher__ = new IceInternal.ListPatcher<TriggerException>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TriggerException", v__, ix__);
                is__.readObject(Patcher__);
            }
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<TriggerException> v__)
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

        /// <summary>
        /// Same decoding as the BasicStream read: a checked count, then one patcher per slot.
        /// </summary>
        public static List<TriggerException> read(Ice.InputStream inS__)
        {
            List<TriggerException> v__;
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<TriggerException>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<TriggerException> Patcher__ = new IceInternal.ListPatcher<TriggerException>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::TriggerException", v__, ix__);
                inS__.readObject(Patcher__);
            }
            return v__;
        }
    }
    #endregion

}
#pragma warning restore 1591
