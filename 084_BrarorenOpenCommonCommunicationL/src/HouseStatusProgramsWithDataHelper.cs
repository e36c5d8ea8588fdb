/*
 * Lets callers read or write a HouseStatusProgramsWithData as an Ice class instance: writing
 * passes the object to writeObject, and reading goes through a ParamPatcher that holds the
 * expected type id.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Diagnostics;
    using global::System.Threading;
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HouseStatusProgramsWithDataHelper
    {
        public HouseStatusProgramsWithDataHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new global::IceInternal.ParamPatcher<HouseStatusProgramsWithData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseStatusProgramsWithData");
        }
        
        public static void write(global::Ice.OutputStream outS__, HouseStatusProgramsWithData v__)
        {
            outS__.writeObject(v__);
        }
        
        /// <summary>
        /// Valid only after read() has been called and the stream has handed the instance to the
        /// patcher.
        /// </summary>
        public HouseStatusProgramsWithData value
        {
            get
            {
                return (HouseStatusProgramsWithData)_pp.value;
            }
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<HouseStatusProgramsWithData> _pp;
    }
}
