/*
 * Extends the history service with queries about object modifications: the current modification
 * time span, then the modifications after a given mark, either for all objects or only for listed
 * ids. Each of the three operations allows twenty seconds both for the call and for its result. It
 * keeps the base history callback contract and its required session.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.ServiceModel;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IHistoryCallbackContract))]
    public interface IExtendedHistoryServiceContract : IHistoryServiceContract
    {
        [OperationContract]
        [OperationDetails(OperationTimeoutInMilliseconds = 20000, ResultTimeoutInMilliseconds = 20000)]
        CurrentTimeSpanDataContract GetCurrentObjectModificationTimeSpan();

        [OperationContract]
        [OperationDetails(OperationTimeoutInMilliseconds = 20000, ResultTimeoutInMilliseconds = 20000)]
        ObjectModificationsDataContract GetLastObjectModifications(TimeSpan lastModificationMark);

        /// <summary>
        /// typeIds narrows the query to the listed ids, grouped under their object type.
        /// </summary>
        [OperationContract]
        [OperationDetails(OperationTimeoutInMilliseconds = 20000, ResultTimeoutInMilliseconds = 20000)]
        ObjectModificationsDataContract GetLastObjectModificationsByIds(TimeSpan lastModificationMark, Dictionary<ObjectType, List<string>> typeIds);
    }
}
