using System.Collections.Generic;
using System.ServiceModel;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Adds usages and energy gatherings. The usage and energyGathering ids passed to
    /// AddDeviceProperty in V1 refer to these lists.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IMeasuringServiceContractV3 : IMeasuringServiceContractV2
    {
        #region Usages

        /// <summary>
        /// This method returns the list of Usage
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        UsagesDataContract GetUsages();

        #endregion

        #region EnergyGatherings

        /// <summary>
        /// This method returns the list of EnergyGathering
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        EnergyGatheringsDataContract GetEnergyGatherings();

        /// <summary>
        /// this method create a new EnergyGathering and retrun the new EnergyGatheringBO
        /// </summary>
        /// <param name="energyGatheringName"></param>
        /// <param name="energyType"></param>
        /// <returns></returns>
        [OperationContract]
        EnergyGatheringDataContract AddEnergyGathering(string energyGatheringName, MeasureDataType energyType);

        /// <summary>
        /// This methods set the properties of a EnergyGathering, not it tariff
        /// </summary>
        /// <param name="energyGathering"></param>
        [OperationContract]
        ErrorDataContract SetEnergyGathering(EnergyGatheringBO energyGathering);

        /// <summary>
        /// This method deletes the EnergyGathering not used, and return a list of EnergyGathering not delected because used.
        /// </summary>
        /// <param name="energyGatheringsId"></param>
        /// <returns></returns>
        [OperationContract]
        ErrorDataContract RemoveEnergyGatherings(List<int> energyGatheringsId);

        #endregion
    }
}
