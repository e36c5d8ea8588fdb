/*
 * Requests properties for several sequences by id, with two flags that select whether server and
 * sequence properties are included.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class GetAutomationsPropertiesRequest
    {
        #region properties

        public List<Int32> SequenceIds { get; set; }

        public Boolean WithServerProperties { get; set; }

        public Boolean WithSequenceProperties { get; set; }

        #endregion

        #region constructor

        /// <summary>
        /// Starts with an empty id list so callers can add to it directly. Both flags default to
        /// false.
        /// </summary>
        public GetAutomationsPropertiesRequest()
        {
            SequenceIds = new List<Int32>();
        }

        #endregion
    }
}
