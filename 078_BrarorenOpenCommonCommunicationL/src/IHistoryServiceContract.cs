using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;

using System.ServiceModel;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// The contract for history service.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IHistoryCallbackContract))]
    public interface IHistoryServiceContract
    {
        /// <summary>
        /// Gets the list of camera archives resulting from the application of a filter
        /// </summary>
        /// <param name="filterType">Type of filter (all or by camera URN)</param>
        /// <param name="filterValue">Value of the filter</param>
        [OperationContract]
        CameraArchiveListDataContract GetCameraArchives(CameraArchiveFilterType filterType, string filterValue);

        /// <summary>
        /// Begin the asynchronous read of the camera image.
        /// </summary>
        /// <param name="cameraArchiveID">Camera archive identifier.</param>
        /// <param name="callback">Callback function.</param>
        /// <returns>Asynchronous result</returns>
        [OperationContract(AsyncPattern = true)]
        IAsyncResult BeginGetArchiveImage(string cameraArchiveID, AsyncCallback callback, object state);

        /// <summary>
        /// End the asynchronous read of the camera image.
        /// </summary>
        /// <param name="result">Asynchronous result.</param>
        /// <returns>Image stream.</returns>
        Stream EndGetArchiveImage(IAsyncResult result);

        /// <summary>
        /// Removes the camera archives with specified Ids from the server
        /// </summary>
        [OperationContract]
        ErrorDataContract ClearCameraArchivesbyId(List<int> archives);

        /// <summary>
        /// Removes the camera archives resulting of the application of a filter from the server
        /// </summary>
        /// <param name="filterType">Type of filter (all or by camera URN)</param>
        /// <param name="filterValue">Value of the filter</param>
        [OperationContract]
        ErrorDataContract ClearCameraArchives(CameraArchiveFilterType filterType, string filterValue);

        /// <summary>
        /// Gets the list of journal items resulting from the application of a filter
        /// </summary>
        /// <param name="filterType">Type of filter</param>
        /// <param name="filterValue">Value of the filter</param>
        [OperationContract]
        [OperationDetails(OperationTimeoutInMilliseconds = 20000)]
        JournalEntryListDataContract GetJournalItems(JournalItemFilterType filterType, string filterValue);

        /// <summary>
        /// Removes all the journal items filtered by the specified type and value from the server
        /// </summary>
        /// <param name="filterType">Type of filter</param>
        /// <param name="filterValue">Value of the filter</param>
        [OperationContract]
        ErrorDataContract ClearJournalItems(JournalItemFilterType filterType, string filterValue);

        /// <summary>
        /// Acknowledges a list of Alerts
        /// </summary>
        [OperationContract]
        ErrorDataContract AcknowledgeAlerts(JournalEntryListDataContract alerts);

        /// <summary>
        /// Gets a chunk of camera image.
        /// </summary>
        /// <param name="cameraArchiveID">Camera archive Id.</param>
        /// <param name="offset">Index in the byte Array in which the chunk starts.</param>
        /// <param name="length">Length of the chunk.</param>
        /// <returns>The chunk of image.</returns>
        [OperationContract]
        ImageChunkDataContract GetArchiveImageChunk(string cameraArchiveID, int offset, int length);

        /// <summary>
        /// Subscribe with a callback to the history events
        /// </summary>
        [OperationContract]
        void SubscribeHistoryEvent();

        /// <summary>
        /// Unsubscribe from the history events
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [OperationDetails(OperationTimeoutInMilliseconds = 4999)]
        void UnsubscribeHistoryEvent();
    }
}
