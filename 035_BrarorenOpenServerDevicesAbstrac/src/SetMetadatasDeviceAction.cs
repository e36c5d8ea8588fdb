/*
 * A device action names a target device id, a method and positional parameters keyed by int index.
 * SetMetadatasDeviceAction adds a metadata dictionary with a private setter, so it is fixed at
 * construction. DeviceSendActionResult returns the outcome as ResultData plus a MethodResult, such
 * as CheckPasswordMethodResult, which may be null.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class DeviceAction
    {
        public string DeviceId { get; set; }

        public string MethodName { get; set; }

        public Dictionary<int, string> Parameters { get; set; }

        public DeviceAction()
        {
            Parameters = new Dictionary<int, string>();
        }

        /// <summary>
        /// Stores the given dictionary by reference, possibly null, whereas the parameterless
        /// constructor starts with an empty one.
        /// </summary>
        public DeviceAction(string id, string method, Dictionary<int, String> param)
        {
            DeviceId = id;
            MethodName = method;
            Parameters = param;
        }
    } 

    public class SetMetadatasDeviceAction : DeviceAction
    {
        public Dictionary<string, string> Metadatas { get; private set; }

        public SetMetadatasDeviceAction()
        {
            Metadatas = new Dictionary<string, string>();
        }

        /// <summary>
        /// Chains to DeviceAction for id, method and parameters, then keeps the metadata dictionary
        /// as given.
        /// </summary>
        public SetMetadatasDeviceAction(string id, string method, Dictionary<int, String> param, Dictionary<string, string> metadatas)
            :base(id, method, param)
        {
            Metadatas = metadatas;
        }
    }

    public class DeviceSendActionResult
    {
        public ResultData ResultData
        {
            get; set;
        }

        public MethodResult ActionResult
        {
            get; set;
        }

        public DeviceSendActionResult(ResultData data, MethodResult mRes)
        {
            this.ResultData = data;
            this.ActionResult = mRes;
        }

        public DeviceSendActionResult()
        {
        }
    }
}
