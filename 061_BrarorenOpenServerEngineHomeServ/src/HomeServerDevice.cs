using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing;
using System.Diagnostics.Eventing.Reader;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;


using log4net;
using Braroren.Framework.Messaging;
using Braroren.Framework.Serialization;

using Braroren.Open.Common.Enumerations;

using Braroren.Open.Server.Devices.AbstractDevices;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;

using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;

using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
#if FieldBus
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Server.Devices.BasicDevices.ADevices;
using Braroren.Open.Server.Controllers.Factories;
#endif
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Common.DataBaseArchive;

using Braroren.Framework.NetUtils.IPCameraUtils;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Framework.IO.Compression;

namespace Braroren.Open.Server.Engine.HomeServer
{
	public partial class HomeServerDevice : ASubscriber, 
		IHomeServerDevice, 
        IHomeServer,
        IConfigurationService,
        IMonitoringService,
        ISchedulingService,
        IExtendedHistoryService,
        IHistoryService,
        IBasicDevice,
        IMetaDataService,
        IDisposable,
        IResourceConfigurationService,
        IProfileConfigurationService,
        IDeviceService,
        ISecurityDeviceService,

        INotifyAutomationPropertyChanged,
        INotifyServerPropertiesChanged,

        IEngine,
        IHomeServerConfiguration,
        IContainerConfigurationService,
        IDatabaseConfigurationService,
        IHouseConfigurationService,
        IKnxDevicesConfigurationService,
        INotificationConfigurationService,
        ISequenceConfigurationService,
        ISettingsConfigurationServiceV2,
        ISettingsConfigurationService,
        IVideoCamerasConfigurationService,
        IX10DevicesConfigurationService,
        IEasyDataConfigurationService,
        ISystemConfigurationService,
        ISystemConfigurationServiceV3,
        IExtendedSystemConfigurationService,
        IMeasuringConfigurationService,
        IETSInstallationService


	{
		//
		// Public Members
		//

		public const string ENGINEID = "HomeServer";
		private const int MAX_NUMBER_OF_DEVICES = 500;
		public const string DEFAULTMSGTITLE = "domovea";
		private const int DEFAULT_NUMBER_OF_INSTANCES = 5;
		private const int MAX_INSTANCE_OFFSET = 24;
		private const int MAX_NUMBER_OF_SEQUENCES = 50;

        //
        // Private members
        //
        private const string WINDOWS_CURRENT_VERSION_REG_KEY_PATH = @"HKEY_LOCAL_MACHINE\Software\Microsoft\Windows NT\CurrentVersion";
        private const string WINDOWS_CURRENT_VERSION_REG_KEY = "CurrentVersion";
        private const string WINDOWS_CURRENT_MAJOR_VERSION_NUMBER_REG_KEY = "CurrentMajorVersionNumber";
        private const string WINDOWS_CURRENT_MINOR_VERSION_NUMBER_REG_KEY = "CurrentMinorVersionNumber";
        private const string WINDOWS_CURRENT_BUILD_REG_KEY = "CurrentBuild";
        
        private const string TIMEZONEINFORMATION = "TimeZoneInformation";
        private const string SUMMERTIME = "SummerTime";
        private const string YEAR = "year";
        private const string START = "start";
        private const string END = "end";
        private const string DELTA = "delta";

        private const int MAX_NUMBER_OF_CAMERA = 10;
        private const string DEFAULT_CAMERA_ICON = "Pic_Video";
        private const string DEFAULT_CAMERA_IP = "127.0.0.1";
        private const int DEFAULT_CAMERA_PORT = 80;

#pragma warning disable 0067
// The event 'HomeServer.HomeServerDevice.PropertyChanged' is never used
		private PropertyChangedEventHandler m_PropertyChanged;
#pragma warning restore 0067

#pragma warning disable 0067
// The event 'HomeServer.HomeServerDevice.StartTimer' is never used
		private StartTimerEventHandler m_StartTimer;
#pragma warning restore 0067
#pragma warning disable 0067
// The event 'HomeServer.HomeServerDevice.CancelTimer' is never used
		private CancelTimerEventHandler m_CancelTimer;
#pragma warning restore 0067

#pragma warning disable 0067
// The event 'HomeServer.HomeServerDevice.m_AddJournalMessageRequested' is never used
		private Action<JournalItemData> m_AddJournalMessageRequested;
#pragma warning restore 0067

#pragma warning disable 0067
// The event 'HomeServer.HomeServerDevice.DevicePropertyChange' is never used
        private Action<ChangeActionEvent, DevicePropertyBO> m_DevicePropertyChange;
#pragma warning restore 0067

#pragma warning disable 0067
// The event 'HomeServer.HomeServerDevice.MeasureHistoryChange' is never used
        private Action<ChangeActionEvent, MeasureHistoryBO> m_MeasureHistoryChange;
#pragma warning restore 0067

#pragma warning disable 0067
// The event 'HomeServer.HomeServerDevice.m_SubscriptionChange' is never used
        private Action<ChangeActionEvent, SubscriptionBOV2> m_SubscriptionChange;
#pragma warning restore 0067

#pragma warning disable 0067
// The event 'HomeServer.HomeServerDevice.EnergyGatheringChange' is never used
        private Action<ChangeActionEvent, EnergyGatheringBO> m_EnergyGatheringChange;
#pragma warning restore 0067

#pragma warning disable 0067
// The event 'HomeServer.HomeServerDevice.TariffChange' is never used
        private Action<ChangeActionEvent, TariffBO> m_TariffChange;
#pragma warning restore 0067

#pragma warning disable 0067
// The event 'HomeServer.HomeServerDevice.m_MeasureHistoryRemoved' is never used
        private Action<Int32, DateTime> m_MeasureHistoryRemoved;
#pragma warning restore 0067

#pragma warning disable 0067
// The event 'HomeServer.HomeServerDevice.m_HistoryItemDataChanged' is never used
        private Action<Int32, String, HistoryItemType, Byte[]> m_HistoryItemDataChanged;
#pragma warning restore 0067

#pragma warning disable 0067
// The event 'HomeServer.HomeServerDevice.m_PopulateMetadataDone' is never used
        private Action<Boolean> m_PopulateMetadataDone;
#pragma warning restore 0067

        private string m_Urn;
		
		private string m_FriendlyName;


		private ServerBOV4 m_ServerInformationData;

#pragma warning disable 0067
		// The event 'HomeServer.HomeServerDevice.ServerPropertiesChange' is never used
		private Action<ServerPropertiesData> ServerPropertiesChange;
#pragma warning restore 0067

#pragma warning disable 0067
		// The event 'HomeServer.HomeServerDevice.DevicePropertiesChange' is never used
        private Action<IDeviceProperties> DevicePropertiesChange;
#pragma warning restore 0067

#pragma warning disable 0067
		// The event 'HomeServer.HomeServerDevice.AutomationPropertiesChange' is never used
		private Action<AutomationProperties> AutomationPropertiesChange;
#pragma warning restore 0067

#pragma warning disable 0067
		// The event 'HomeServer.HomeServerDevice.ListOfDevicePropertiesChange' is never used
		private Action<List<IDeviceProperties>> ListOfDevicePropertiesChange;
#pragma warning restore 0067

#pragma warning disable 0067
		// The event 'HomeServer.HomeServerDevice.SecurityStatusChange' is never used
		private Action<SecurityStatusDataContract> SecurityStatusChange;
#pragma warning restore 0067

        public bool m_IsRunning = false;

		private SerializedConfigurationManager m_SerializedConfigurationManager;

#pragma warning disable 0067
		// The event 'HomeServer.HomeServerDevice.ConfigurationVersionsChange' is never used
		private Action<ConfigurationVersions> ConfigurationVersionsChange;
#pragma warning restore 0067

        private ManualResetEvent m_restoreOperationCompleted = new ManualResetEvent(false);

        private Object m_backupLock = new Object();
        
        private Boolean m_importExportProcessing = false;
        private ExportStatusData m_exportResult;
        private DateTime m_importExportProcessingStartDate;

        private Stream m_exportArchive;
        private MemoryStream m_importArchive;

        private Guid m_SessionId;
        private Object m_SessionLock = new Object();
        private Stream m_Archive;
        private Thread m_ArchiveCreationThread;
        private bool m_SessionAbort;
        private Timer m_RollbackTimer;

        public Action<Object> EndSession;

        private DataAccessor m_DataAccessor;

        private Boolean m_ExportDataFailed = false;
        private bool m_LocalExportDone = false;

        private Thread m_GetPortalArchiveThread;
        private ExportStatusData m_ExportResult;

        private AllCameraArchivesClearedEventHandler m_AllCameraArchivesCleared;

        // data Service
        private Action<string> m_AllCameraArchivesClearedByUrn;

        Braroren.Framework.Serialization.GenericSerialization.InvariantCultureStringSerializer m_Serializer = new Braroren.Framework.Serialization.GenericSerialization.InvariantCultureStringSerializer();

        private HouseStatusChangeEventHandler m_HouseStatusChange;
        private ServerContentChangeEventHandler m_ServerContentChange;
        private ServerNotificationEventHandler m_ServerNotification;
        private ServerExtendedNotificationEventHandler m_ServerExtendedNotification;
        private FieldBusConnectionStateChangeEventHandler m_FieldBusConnectionStateChange;
        private ServiceClosingEventHandler m_ServiceClosing;
        private ExtendedNotificationResponseEventHandler m_ExtendedNotificationResponse;
        private ExtendedNotificationDoneEventHandler ExtendedNotificationDone;
        private Action<ChangeActionEvent, ProfileItem> ProfileItemChange;

        public string m_backgroundPath = @"\Data\Resources\Backgrounds\";
        public string m_iconPath = @"\Data\Resources\Icons\";

        private FireSequenceStartTimeEventHandler m_FireSequenceStartTime;
        private FireTriggerDoneEventHandler FireTriggerDone;
        private SequenceStatusChangeEventHandler m_SequenceStatusChange;
        private SequenceModeChangeEventHandler m_SequenceModeChange;
        private TriggerExceptionChangeEventHandler m_TriggerExceptionChange;
        private TriggerChangeEventHandler TriggerChange;
        private TriggerAddedEventHandler m_SequenceTriggerAdded;
        private TriggerAddedEventHandler m_HouseStatusTriggerAdded;
        private Action<Instance> InstanceChange;
        private Action<ChangeActionEvent, SchedulationDefinition> SchedulationDefinitionChange;

        private string m_OsVersionPC;
        private string m_SummerTimePeriods;

		#region IETSInstallationService Members

		public Common.BusinessLayer.BusinessObjects.ETSInstallationBO GetETSInstallation()
		{
			try
			{
				return DALAccessor.Instance.DataLayer.GetETSInstallation();
			}
			catch (Exception ex)
			{
				m_Logger.Error("HomeServerConfiguration GetETSInstallation", ex);
				throw ex;
			}
		}
		public Common.BusinessLayer.BusinessObjects.ETSInstallationBO AddETSInstallation(string name, int fileType, byte[] etsDatabase)
		{
			try
			{
				return DALAccessor.Instance.DataLayer.AddETSInstallation(name, fileType, etsDatabase);
			}
			catch (Exception ex)
			{
				m_Logger.Error("HomeServerConfiguration AddETSInstallation", ex);
				throw ex;
			}
		}
		public void SetETSInstallation(Common.BusinessLayer.BusinessObjects.ETSInstallationBO etsInstallation)
		{
			try
			{
                DALAccessor.Instance.DataLayer.SetETSInstallation(etsInstallation);
			}
			catch (Exception ex)
			{
				m_Logger.Error("HomeServerConfiguration SetETSInstallation", ex);
				throw ex;
			}
		}
		public void RemoveETSInstallation()
		{
			try
			{
                DALAccessor.Instance.DataLayer.RemoveETSInstallation();
			}
			catch (Exception ex)
			{
				m_Logger.Error("HomeServerConfiguration RemoveETSInstallation", ex);
				throw ex;
			}
		}

		#endregion

        #region IMeasuringConfigurationService Members

        #region DeviceProperty
        /// <summary>
        /// Get device properties
        /// </summary>
        /// <returns></returns>
        public List<DevicePropertyBO> GetDeviceProperties(bool addData)
        {
            List<DevicePropertyBO> objList = null;
            try
            {
                objList = DALAccessor.Instance.DataLayer.GetDeviceProperties(addData);
            }
            catch (Exception ex)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetDeviceProperties", ex);
                throw ex;
            }
            return objList;
        }

        /// <summary>
        /// Get device property by deviceUrn
        /// </summary>
        /// <returns></returns>
        public List<DevicePropertyBO> GetDevicePropertiesByDeviceUrn(String deviceUrn, bool addData)
        {
            List<DevicePropertyBO> objList = null;
            try
            {
                objList = DALAccessor.Instance.DataLayer.GetDevicePropertiesByDeviceUrn(deviceUrn, addData);
            }
            catch (Exception ex)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetDevicePropertiesByDeviceUrn", ex);
                throw ex;
            }
            return objList;
        }

        /// <summary>
        /// Get  device property
        /// </summary>
        /// <param name="devicePropertyId"></param>
        /// <returns></returns>
        public DevicePropertyBO GetDeviceProperty(int devicePropertyId, bool addData)
        {
            DevicePropertyBO mObj = null;
            try
            {
                mObj = DALAccessor.Instance.DataLayer.GetDeviceProperty(devicePropertyId, addData);
            }
            catch (Exception ex)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetDeviceProperty", ex);
                throw ex;
            }
            return mObj;
        }

        public DevicePropertyBO GetDevicePropertyByName(String deviceUrn, string propertyName, bool addData)
        {
            DevicePropertyBO mObj = null;
            try
            {
                mObj = DALAccessor.Instance.DataLayer.GetDevicePropertiesByName(deviceUrn, propertyName, addData);
            }
            catch (Exception ex)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetDeviceProperty", ex);
                throw ex;
            }
            return mObj;
        }

        /// <summary>
        /// Add a given device property
        /// </summary>
        /// <param name="deviceUrn"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyDataType"></param>
        /// <returns></returns>
        public DevicePropertyBO AddDeviceProperty(String deviceUrn, string propertyName, MeasureDataType MeasureDataType)
        {
            DevicePropertyBO mObj = null;
            try
            {
                mObj = DALAccessor.Instance.DataLayer.AddDeviceProperty(deviceUrn, propertyName, MeasureDataType);
            }
            catch (Exception ex)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration AddDeviceProperty", ex);
                throw ex;
            }
            return mObj;
        }

        public DevicePropertyBO AddDeviceMeasuringProperty(String deviceUrn, string propertyName, MeasureDataType MeasureDataType)
        {
            DevicePropertyBO property = GetDevicePropertyByName(deviceUrn, propertyName, true);

            try
            {
                if (property == null)
                {
                    property = AddDeviceProperty(deviceUrn, propertyName, MeasureDataType);

                    property.MeasureCreationDate = DateTime.Now;

                    if (property != null)
                        SetDevicePropertyMeasuringPart(property, true);
                }
                else
                {
                    if (property.MeasureType == MeasureType.NONE)
                    {
                        property.MeasureCreationDate = DateTime.Now;
                        SetDevicePropertyMeasuringPart(property, true);
                    }
                }
            }
            catch (Exception ex)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration AddDeviceMeasuringProperty", ex);
                throw ex;
            }

            return property;
        }

        /// <summary>
        /// Add a given device property
        /// </summary>
        /// <param name="deviceUrn"></param>
        /// <param name="propertyName"></param>
        /// <param name="propertyDataType"></param>
        /// <returns></returns>
        public DevicePropertyBO AddDeviceProperty(String name,
            MeasureDataType propertyDataType,
            String deviceUrn,
            int subscriptionId,
            bool isSchedulationEnabled,
            int currentYear,
            byte[] schedulationDefinition,
            DateTime measureCreationDate,
            MeasureType measureType,
            TimeSpan measurePeriodicity,
            int measureMaxSize,
            bool measureEnabled,
            TimeSpan measureGarbagePeriodicity,
            DateTime measureLastGarbage,
            byte[] measureReferenceModes,
            MeasureSavePolicy measureSavePolicy,
            int usageid,
            int energygatheringid)
        {
            DevicePropertyBO mObj = null;
            try
            {
                mObj = DALAccessor.Instance.DataLayer.AddDeviceProperty(name,
                                                                                        propertyDataType,
                                                                                        deviceUrn,
                                                                                        subscriptionId,
                                                                                        isSchedulationEnabled,
                                                                                        currentYear,
                                                                                        schedulationDefinition,
                                                                                        measureCreationDate,
                                                                                        measureType,
                                                                                        measurePeriodicity,
                                                                                        measureMaxSize,
                                                                                        measureEnabled,
                                                                                        measureGarbagePeriodicity,
                                                                                        measureLastGarbage,
                                                                                        measureReferenceModes,
                                                                                        measureSavePolicy,
                                                                                        usageid,
                                                                                        energygatheringid);
            }
            catch (Exception ex)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration AddDeviceProperty", ex);
                throw ex;
            }
            return mObj;
        }

        public void SetDeviceProperty(DevicePropertyBO deviceProperty, bool ignoreByteArrays)
        {

            try
            {
                DALAccessor.Instance.DataLayer.SetDeviceProperty(deviceProperty, ignoreByteArrays);
            }
            catch (Exception ex)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration deviceProperty", ex);
                throw ex;
            }

        }

        public void SetDevicePropertySchedulingPart(DevicePropertyBO deviceProperty, bool ignoreByteArrays)
        {

            try
            {
                DALAccessor.Instance.DataLayer.SetDevicePropertySchedulingPart(deviceProperty, ignoreByteArrays);
            }
            catch (Exception ex)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration SetDevicePropertySchedulingPart", ex);
                throw ex;
            }

        }

        public void SetDevicePropertyMeasuringPart(DevicePropertyBO deviceProperty, bool ignoreByteArrays)
        {
            try
            {
                DALAccessor.Instance.DataLayer.SetDevicePropertyMeasuringPart(deviceProperty, ignoreByteArrays);
            }
            catch (Exception ex)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration SetDevicePropertyMeasuringPart", ex);
                throw ex;
            }
        }

        public void RemoveDeviceProperties(List<int> devicePropertiesId)
        {
            try
            {
                DALAccessor.Instance.DataLayer.RemoveDeviceProperties(devicePropertiesId);
            }
            catch (Exception ex)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration RemoveDeviceProperties", ex);
                throw ex;
            }
        }
        #endregion

        #region Measuring Schedulation

        public byte[] GetDevicePropertySchedulation(int devicePropertyId)
        {
            byte[] schedulation = null;

            try
            {
                schedulation = DALAccessor.Instance.DataLayer.GetDevicePropertySchedulation(devicePropertyId);
            }
            catch (Exception ex)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetDevicePropertySchedulation", ex);
                throw ex;
            }

            return schedulation;
        }

        public void SetDevicePropertySchedulation(int devicePropertyId, byte[] schedulation)
        {
            try
            {
                DALAccessor.Instance.DataLayer.SetDevicePropertySchedulation(devicePropertyId, schedulation);
            }
            catch (Exception ex)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration SetDevicePropertySchedulation", ex);
                throw ex;
            }
        }
        #endregion
        #endregion
	}
}
