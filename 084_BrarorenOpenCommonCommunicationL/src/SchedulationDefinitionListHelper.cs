/*
 * Encodes and decodes a list of SchedulationDefinition class instances as an Ice sequence. One
 * write/read pair serves the internal BasicStream and another serves the public
 * Ice.OutputStream/InputStream API. Writing emits the element count and then each instance.
 * Reading takes the count and registers a patcher for each slot, so every instance is put into the
 * list when the stream delivers it.
 */
#pragma warning disable 1591


namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;

    #region Local Classes

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SchedulationDefinitionListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<SchedulationDefinition> v__)
        {
            // A null list is written exactly like an empty one, as size 0, so the reader gets back
            // an empty list rather than null.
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
        
        public static List<SchedulationDefinition> read(IceInternal.BasicStream is__)
        {
            List<SchedulationDefinition> v__;
            // 4 is passed as the minimum encoded size of one element, which lets the stream reject
            // a count that the remaining bytes could not hold; for example, a count of 10 needs at
            // least 40 bytes left.
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new List<SchedulationDefinition>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // The patcher carries the expected type id, the target list and the slot index, so
                // the decoded instance lands at position ix__ even if the stream delivers it after
                // this loop has finished.
                IceInternal.ListPatcher<SchedulationDefinition> Patcher__ = new IceInternal.ListPatcher<SchedulationDefinition>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinition", v__, ix__);
                is__.readObject(Patcher__);
            }
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<SchedulationDefinition> v__)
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
        /// Same decoding as the BasicStream read: the count is checked against the remaining data
        /// and each slot is filled through its own patcher.
        /// </summary>
        public static List<SchedulationDefinition> read(Ice.InputStream inS__)
        {
            List<SchedulationDefinition> v__;
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<SchedulationDefinition>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<SchedulationDefinition> Patcher__ = new IceInternal.ListPatcher<SchedulationDefinition>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinition", v__, ix__);
                inS__.readObject(Patcher__);
            }
            return v__;
        }
    }
    #endregion

}
#pragma warning restore 1591
