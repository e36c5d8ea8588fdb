using System;
using System.Linq;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using System.IO;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
	/// <summary>
	/// Defines the contract of the monitoring service server side implementation. CallbackContract defines the clients side callback implementation..
	/// </summary>
	[ServiceContract(SessionMode = SessionMode.Required, CallbackContract=typeof(IMonitoringCallbackContract))]
	public interface IMonitoringServiceContract
	{
		/// <summary>
		/// Gets the actual houseStatusValue.
		/// </summary>
		/// <returns>return the status</returns>
		[OperationContract]
		HouseStatusValueDataContract GetHouseStatus();

		/// <summary>
		/// Sets the actual houseStatusValue.
		/// </summary>
		/// <param name="houseStatusValue">Status as int: 0 = safe away, 1 = perimeter, 2 = safe at home.</param>
		/// <returns>return the status</returns>
		[OperationContract]
		ErrorDataContract SetHouseStatus(int houseStatusValue);

		/// <summary>
		/// get container items from the configuration
		/// </summary>
		/// <param name="filterType">type of the container, like room or favorites # avoid to use 'type' as it is reserviert by silverlight</param>
        /// <param name="filterValue">container name to search for, if parameter is null or empty the container name won't be used for search or favorite id when filter type is favorites</param>
		/// <returns>container list of the requested type</returns>
		[OperationContract]
		ContainerListDataContract GetContainerItems(ContainerType filterType, string filterValue);

		/// <summary>
		/// get devices that fithers to the filter definition
		/// </summary>
		/// <param name="filterType">filter criteria send by the client see <see cref="ItemFilterType"/></param>
        /// <param name="filterValue">filter values are applicable for some filter types like group a/b or devices of a special room</param>
		[OperationContract]
		DeviceListDataContract GetDevices(ItemFilterType filterType, string filterValue);

		/// <summary>
		/// get all favorites
		/// </summary>
		/// <returns>list of all favorite containers</returns>
		[OperationContract]
		FavoritesContainerListDataContract GetFavorites();

		/// <summary>
		/// get items for some favorites container
		/// </summary>
        /// <param name="favoritesContainerID">favorites container ID as defined within the configuration and our proprietary configuration GUI</param>
        /// <returns>list of all items within the favorites container</returns>
		[OperationContract]
        FavoritesListDataContract GetFavoritesItems(string favoritesContainerID);

		/// <summary>
		/// take a snapshot with the specified camera
		/// </summary>
		/// <param name="cameraID">the cameras id as defined within the configuration</param>
		/// <returns>error object, if the execution fails</returns>
		[OperationContract]
		ErrorDataContract TakeCameraSnapshot(string cameraID);

		/// <summary>
		/// get the current state of the FieldBus connection
		/// </summary>
		/// <returns>the FieldBus connection state</returns>
		[OperationContract]
		FieldBusConnectionStateDataContract GetFieldBusConnectionState();

		/// <summary>
		/// send the clients response to an extended notification
		/// </summary>
		/// <param name="notificationId">Notification ID</param>
		/// <param name="responseButton">the button chosen by the client</param>
		/// <returns>error object, if the execution fails</returns>
		[OperationContract]
		ErrorDataContract SendExtendedNotificationResponse(Guid notificationId, NotificationButton responseButton);

		/// <summary>
		/// Start an asynchronous GetCameraSnapshot operation.
		/// </summary>
		/// <param name="cameraID">cameraID to get the snapshot from</param>
		/// <param name="callback"><see cref="System.AsyncCallback"/></param>
		/// <param name="state"><see cref="System.Object"/></param>
		/// <returns><see cref="System.IAsyncResult"/></returns>
		[OperationContract(AsyncPattern = true)]
		IAsyncResult BeginGetCameraSnapshot(string cameraID, AsyncCallback callback, object state);

		/// <summary>
		/// Complete an asynchronous GetCameraSnapshot operation.
		/// </summary>
		/// <param name="result"><see cref="System.IAsyncResult"/></param>
		/// <returns>The <see cref="Stream"/></returns>
		Stream EndGetCameraSnapshot(IAsyncResult result);

		/// <summary>
		/// get the camera snapshow for a specified camera by its cameraId.
        /// The timeout value for this operation is set extrem to 20000 ms because of the possiblility to use this operation within a udp tunnel were we may need some more time to get the snapshot.
		/// </summary>
		/// <param name="cameraID">the cameras id as defined within the configuration</param>
		/// <param name="offset">offset to specify the offset in bytes for the requested chunk</param>
		/// <param name="length">length to specify the chunk length in bytes</param>
		/// <returns>ImageChunkDataContract</returns>
		[OperationContract(), OperationDetails(OperationTimeoutInMilliseconds = 20000)]
		ImageChunkDataContract GetCameraSnapshotChunk(string cameraID, int offset, int length);

		/// <summary>
		/// Subscribe this service client to data change events <see cref="IMonitoringCallbackContract"/>
		/// </summary>
		[OperationContract]
		void SubscribeMonitoringEvent();

		/// <summary>
		/// Unsubscribe this service client from data change events <see cref="IMonitoringCallbackContract"/>
		/// </summary>
		[OperationContract(IsOneWay = true), OperationDetails(OperationTimeoutInMilliseconds = 5000 - 1)]
		void UnsubscribeMonitoringEvent();

		/// <summary>
		/// receive the current date and time for the server
		/// </summary>
		/// <returns>the current DateTime object for the server in UTC format</returns>
		[OperationContract]
		DateTimeDataContract GetCurrentServerDateTime();

		/// <summary>
		/// get all defined light profiles
		/// </summary>
		/// <returns>list of all defined light profiles</returns>
		[OperationContract]
		ProfileListDataContract GetAllProfiles();

		/// <summary>
		/// Reserved for IMM use
		/// </summary>
		[OperationContract]
		ProfilesListNameDataContract GetProfilesList();

		/// <summary>
		/// Reserved for IMM use
		/// </summary>
		[OperationContract]
		ProfileDataContract GetDefaultProfile();

		/// <summary>
		/// Reserved for IMM use
		/// </summary>
		[OperationContract]
		ProfileDataContract GetProfileByID(int id);

		/// <summary>
		/// Reserved for IMM use
		/// </summary>
		/// <param name="profileID">The light profile ID for which retrieve priorities</param>
		/// <returns>Priorities for the given profile id</returns>
		[OperationContract]
		ProfilePrioritiesDataContract GetProfilePriorities(int profileID);

		/// <summary>
		/// Reserved for IMM use
		/// </summary>
		[OperationContract]
		ShortcutListDataContract GetAllShortcuts();

		/// <summary>
		/// Reserved for IMM use
		/// </summary>
		[OperationContract]
		GroupListDataContract GetAllGroups();

		/// <summary>
		/// Reserved for IMM use
		/// </summary>
		[OperationContract]
		GroupDataContract GetGroupByID(int id);

		/// <summary>
		/// Reserved for IMM use
		/// </summary>
		[OperationContract]
		GroupListDataContract GetGroupsByParentID(int parentID);

		/// <summary>
		/// Reserved for IMM use
		/// </summary>
		[OperationContract]
		DeviceListDataContract GetGroupDevices(int groupID);

		/// <summary>
		/// Reserved for IMM use
		/// </summary>
		[OperationContract]
		SequenceListDataContract GetGroupSequences(int groupID);

		/// <summary>
		/// Reserved for IMM use
		/// </summary>
		[OperationContract]
		CameraListDataContract GetGroupCameras(int groupID);

		/// <summary>
		/// Reserved for IMM use
		/// </summary>
		[OperationContract]
		ShortcutListDataContract GetGroupShortcuts(int groupID);

		/// <summary>
		/// Returns an entire resource metadata from its identifier.
		/// </summary>
		/// <param name="resourceID">Resource identifier.</param>
		/// <returns>Resource descriptor (Resource info and data is null).</returns>
		[OperationContract]
		ResourceDataContract GetResourceByID(int resourceID);

        /// <summary>
        /// Returns an entire resource metadata from its identifier.
        /// </summary>
        /// <param name="resourceGuid">Resource Guid.</param>
        /// <returns>Resource descriptor (Resource info and data is null).</returns>
        [OperationContract]
        ResourceDataContract GetResourceByGuid(Guid resourceGuid);

		/// <summary>
		/// Returns the list of all resources.
		/// </summary>
		/// <returns>Resource list.</returns>
		[OperationContract]
		ResourceListDataContract GetResources();

		/// <summary>
		/// Returns the list of resource which corresponds to the desired type.
		/// </summary>
		/// <param name="type">Resource type.</param>
		/// <returns>Resource list</returns>
		[OperationContract]
		ResourceListDataContract GetResourcesByType(ResourceType type);

		/// <summary>
		/// Streams a resource data.
		/// </summary>
		/// <param name="resourceID">Resource identifier.</param>
		/// <returns>Resource wrapper.</returns>
		[OperationContract]
		ResourceStreamDataContract GetResourceStream(int resourceID);

		/// <summary>
		/// Gets the house status list
		/// </summary>
		/// <returns>The house status list</returns>
		[OperationContract]
		HouseStatusListDataContract GetHouseStatusList();

		/// <summary>
		/// Gets the house status data
		/// </summary>
		/// <param name="HouseStatusInstanceID">the ID of the requested HouseStatusInstance</param>
		/// <returns>The house status data</returns>
		[OperationContract]
		HouseStatusDataContract GetHouseStatusInstanceByID(int HouseStatusInstanceID);
		
	}
}
