/*
 * Asks for automation properties by integer id, with a flag that marks the request as a house
 * status request.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class GetAutomationPropertiesRequest
    {
        #region properties
        public int Id { get; set; }
        public bool IsHouseStatusRequest { get; set; }
        #endregion

        #region constructors

        /// <summary>
        /// Leaves Id at 0 and the flag false so both can be set later.
        /// </summary>
        public GetAutomationPropertiesRequest()
        {
        }

        public GetAutomationPropertiesRequest(int id, bool isHouseStatus)
        {
            Id = id;
            IsHouseStatusRequest = isHouseStatus;
        }

        #endregion
    }
}
