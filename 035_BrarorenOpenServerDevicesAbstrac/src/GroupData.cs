using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    /// <summary>
    /// Allows the reception of a group
    /// </summary>
    public class GroupData
    {
        #region fields
		
        /// <summary>
        /// group received
        /// </summary>
        public GroupBO Group;
		
        #endregion

    }
}
