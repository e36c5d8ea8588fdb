/*
 * Carries a list of SequenceProperty entries.
 */
using System.Collections.Generic;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    /// <summary>
    /// Contains the information needed 
    /// </summary>
    public class SetSequencesPropertiesRequest
    {
        #region properties

        public List<SequenceProperty> SequencesProperties { get; set; }

        #endregion

        #region constructor

        /// <summary>
        /// Creates the list empty so entries can be added directly, without a null check.
        /// </summary>
        public SetSequencesPropertiesRequest()
        {
            SequencesProperties = new List<SequenceProperty>();
        }

        #endregion
    }
}
