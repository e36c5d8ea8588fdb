namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DataAccessServantPrx : Ice.ObjectPrx
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseConfigurationResult GetHouseConfiguration(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHouseConfigurationRequest houseConfigRequest);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseConfigurationResult GetHouseConfiguration(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHouseConfigurationRequest houseConfigRequest, Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DataAccessServant_GetHouseConfiguration> begin_GetHouseConfiguration(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHouseConfigurationRequest houseConfigRequest);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DataAccessServant_GetHouseConfiguration> begin_GetHouseConfiguration(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHouseConfigurationRequest houseConfigRequest, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_GetHouseConfiguration(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHouseConfigurationRequest houseConfigRequest, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_GetHouseConfiguration(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHouseConfigurationRequest houseConfigRequest, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseConfigurationResult end_GetHouseConfiguration(Ice.AsyncResult r__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseConfigurationVersionsResult GetHouseConfigurationVersions();
        Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseConfigurationVersionsResult GetHouseConfigurationVersions(Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DataAccessServant_GetHouseConfigurationVersions> begin_GetHouseConfigurationVersions();
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DataAccessServant_GetHouseConfigurationVersions> begin_GetHouseConfigurationVersions(Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_GetHouseConfigurationVersions(Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_GetHouseConfigurationVersions(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseConfigurationVersionsResult end_GetHouseConfigurationVersions(Ice.AsyncResult r__);
    }
}
