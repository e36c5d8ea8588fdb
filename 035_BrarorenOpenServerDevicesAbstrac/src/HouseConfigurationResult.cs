/*
 * Pairs a HouseConfigurationResponse with a Result for the request. Both are null after the
 * parameterless constructor and stored as given by the other one.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class HouseConfigurationResult
    {
        public HouseConfigurationResponse HouseConfiguration { get; set; }

        public Result RequestResult { get; set; }

        public HouseConfigurationResult()
        {
        }

        public HouseConfigurationResult(HouseConfigurationResponse houseConfigResponse, Result reqResult)
        {
            HouseConfiguration = houseConfigResponse;
            RequestResult = reqResult;
        }
    }
}
