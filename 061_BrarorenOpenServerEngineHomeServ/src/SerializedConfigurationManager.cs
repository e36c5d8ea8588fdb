#region Imports

using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using log4net;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Open.Common.Enumerations;
using System.Threading;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Framework.IO.Compression;

using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Framework.NetUtils.Ephemeride;
using System.Collections;
using Braroren.Framework.NetUtils.IPCameraUtils;
using System.Linq;

#endregion

namespace Braroren.Open.Server.Engine.HomeServer
{
	#region HomeServerDevice Class

	public partial class HomeServerDevice : ASubscriber, IHomeServerDevice, IHomeServer, IConfigurationService, IMonitoringService, ISchedulingService,
		IExtendedHistoryService, IHistoryService, IBasicDevice, IMetaDataService, IDisposable, IResourceConfigurationService, IProfileConfigurationService,
		IDeviceService, ISecurityDeviceService, INotifyAutomationPropertyChanged, INotifyServerPropertiesChanged, IEngine, IHomeServerConfiguration,
		IContainerConfigurationService, IDatabaseConfigurationService, IHouseConfigurationService, IKnxDevicesConfigurationService,
		INotificationConfigurationService, ISequenceConfigurationService, ISettingsConfigurationServiceV2, ISettingsConfigurationService,
		IVideoCamerasConfigurationService, IX10DevicesConfigurationService, IEasyDataConfigurationService, ISystemConfigurationService,
		ISystemConfigurationServiceV3, IExtendedSystemConfigurationService, IMeasuringConfigurationService, IETSInstallationService
	{
        #region Nested types

        /// <summary>
		/// The class used to store in an archive with their associated resource info the concerned resources
		/// </summary>
		private sealed partial class AddResourceToArchiveDelegate
		{
			public HomeServerDevice homeServer;
			public Stream archive;
			public byte[] buffer;

            /// <summary>
			/// Method used to store the resource and its information in a buffer
			/// </summary>
			/// <param name="resource">The resource to store in a buffer</param>
			public void AddResourceToArchive(ResourceBO resource)
			{
				// Resources without a path add nothing to the archive and raise no error.
				if (!string.IsNullOrEmpty(resource.Path))
				{
					// Icons and backgrounds live in different subfolders of the server directory;
					// resource.Path is relative to the folder chosen by the resource type.
					string filePath = (resource.Type == ResourceType.eBackground ? homeServer.m_Core.HomeAutomationServerDirectory + homeServer.m_backgroundPath : homeServer.m_Core.HomeAutomationServerDirectory + homeServer.m_iconPath) + resource.Path;
					FileStream fs = null;
					try
					{
						// FileShare.None keeps other writers and readers off the file while its
						// bytes are copied, so the length written in the header matches the bytes
						// that follow.
						fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None);
						// Growing the capacity once, to the exact size of this record, avoids
						// repeated buffer doubling while the file is copied in chunks. For
						// example, a 1000-byte archive and a 500-byte file give 1000 + 16 + 4 +
						// 500 = 1520 bytes.
						if (archive is MemoryStream)
						{
							lock (archive)
							{
								((MemoryStream)archive).Capacity = (int)archive.Length + Marshal.SizeOf(typeof(Guid)) + 4 + (int)fs.Length;
							}
						}
						lock (archive)
						{
							// Each record is laid out as a 16-byte GUID, then a 4-byte Int32 file
							// length, then the raw file bytes. A reader depends on this order to
							// split the archive, so the two header writes must stay together and
							// stay first.
							archive.Write(resource.GUID.ToByteArray(), 0, Marshal.SizeOf(typeof(Guid)));
							// The length is cast to Int32, so the format holds only files smaller
							// than 2 GB.
							archive.Write(BitConverter.GetBytes((Int32)fs.Length), 0, 4);
						}
						int iSouceBytesRead;
						// The copy loop is driven by the file position rather than the read count,
						// so it ends once the whole file has been consumed.
						while (fs.Position < fs.Length)
						{
							iSouceBytesRead = fs.Read(buffer, 0, buffer.Length);
							lock (archive)
							{
								archive.Write(buffer, 0, iSouceBytesRead);
							}
						}
					}
					catch(FileNotFoundException e)
					{
						loggerDatabase.Error("Unable to save resource into archive. File " +filePath+ " has not been found", e);
						// Both handlers only log with the file path and rethrow, so the caller
						// still sees the failure. The finally block closes the file on every path.
						throw;
					}
					catch (Exception e)
					{
						loggerDatabase.Error("Unable to save resource into archive (file " + filePath + ")", e);
						throw;
					}
					finally
					{
						if (fs != null)
						{
							fs.Close();
						}
					}
				}
			}
		}

        /// <summary>
		/// The class used to find a resource through its unique identifier
		/// </summary>
		private sealed class FindResourceByIdentifier
		{
            /// <summary>
			/// The resource identifier
			/// </summary>
			public Guid resourceIdentifier;

            /// <summary>
			/// Method to compare the resource identifier to the one given in parameter
			/// </summary>
			/// <param name="r">The resource to check</param>
			/// <returns>true if the identifiers are equals, false otherwise</returns>
			public bool FindResourceByIdentifierPredicate(ResourceBO r)
			{
				// This predicate matches on the GUID alone; other fields of the resource play no
				// part.
				return (r.GUID == resourceIdentifier);
			}
		}

        /// <summary>
		/// The class used to compute the archive size
		/// </summary>
		private sealed class ArchiveSizeComputing
		{
            /// <summary>
			/// The archive size
			/// </summary>
			public float size;

            /// <summary>
			/// Method to add the resource size to the archive size
			/// </summary>
			/// <param name="res">The resource to retrive the size</param>
			public void ArchiveSizeComputingAction(ResourceBO res)
			{
				size += res.Hash;
			}
		}

        /// <summary>
		/// The class used to store the camera presets related to a camera when the camera has to be set
		/// </summary>
		private sealed class StoreCameraPresetsDelegate
		{
            /// <summary>
			/// The camera
			/// </summary>
			public CameraBOV4 cameraBO;

            /// <summary>
			/// Method used to remove a preset that is no longer part of the camera presets
			/// </summary>
			/// <param name="newPreset">The preset to check</param>
			public void StoreCameraPresets(CameraPresetBO newPreset)
			{
				// we have to delete the preset if it has been deleted in the new set
				if (cameraBO.Presets.Find(delegate(CameraPresetBO oldPreset)
				{
					// Presets are matched by ID only. A preset in the given set whose ID is
					// missing from cameraBO.Presets is removed from the database.
					return newPreset.ID == oldPreset.ID;
				}) == null)
				{
                    DALAccessor.Instance.DataLayer.RemoveCameraPreset(newPreset.ID);
				}
			}

            /// <summary>
			/// Copies the name, order and preview image of the matching camera preset into the given preset
			/// </summary>
			/// <param name="preset">The preset to complete</param>
			/// <returns>The completed preset</returns>
			public CameraPresetBO FindInCameraBO(CameraPresetBO preset)
			{
				// When no preset in the camera has a matching ID, the preset is returned
				// unchanged.
				CameraPresetBO cameraPreset = cameraBO.Presets.Find(delegate(CameraPresetBO camPreset)
				{
					return camPreset.ID == preset.ID;
				});
				if (cameraPreset != null)
				{
					preset.PresetName = cameraPreset.PresetName;
					preset.Order = cameraPreset.Order;
					preset.PreviewImage = cameraPreset.PreviewImage;
				}
				return preset;
			}
		}

        /// <summary>
		/// The class used to store the presets when the method GetCameraPresets is called
		/// </summary>
		private sealed class StoreCameraPresetsDelegate2
		{
            /// <summary>
			/// The enclosing camera presets scope
			/// </summary>
			public StoreCameraPresetsDelegate parentScope;

            /// <summary>
			/// The preset list
			/// </summary>
			public List<CameraPresetBO> presetList;

            /// <summary>
			/// Method used to store the camera presets with a preset object
			/// </summary>
			/// <param name="newPreset">The preset to store</param>
			public void StoreCameraPresets2(CameraPresetBO newPreset)
			{
				// we have to add the preset if it is not in the list
				if (presetList.Find(delegate(CameraPresetBO oldPreset)
				{
					// This is the reverse of StoreCameraPresets: a preset whose ID is absent from
					// presetList is added to the database, while one already present is left
					// untouched.
					return newPreset.ID == oldPreset.ID;
				}) == null)
				{
					List<CameraPresetBO> presets = new List<CameraPresetBO>(1);
					presets.Add(newPreset);
                    DALAccessor.Instance.DataLayer.AddCameraPreset(presets[0]);
				}
			}
		}

        #endregion
    } // HomeServerDevice class

	#endregion

    #region SerializedConfigurationManager Class

	/// <summary>
	/// Gère la sérialisation de la configuration de la maison et ses versions.
	/// </summary>
	internal class SerializedConfigurationManager
	{
        #region Constants

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.Configuration");

		private static int DELAY_BEFORE_GENERATE = 5000;

		#endregion


		#region Fields
        /// <summary>
        /// The thread handling xml files updates, on client request
        /// </summary>
        private Thread m_ThreadUpdate;
        private AutoResetEvent m_BuildConfigurationEvent;
		private List<ConfigurationSection> m_ConfigurationSections = new List<ConfigurationSection>();
		private Dictionary<object, ChangeActionEvent> m_ElementsToRefresh = new Dictionary<object, ChangeActionEvent>();
		private DateTime m_LastUpdate = DateTime.Now;
        private bool m_StopThread;
		#endregion


        #region Events

        internal event Action<ConfigurationVersions> ConfigurationVersionsChanged;

		#endregion
		#region Metier

        #region internal methods
        /// <summary>
		/// Constructeur pour l'objet SerializedConfigurationManager 
        /// Initialisation du sérialiseur et de l'événement de génération.
        /// </summary>
        public SerializedConfigurationManager()
        {
            m_BOSerializer = new BOSerializer();
            m_BuildConfigurationEvent = new AutoResetEvent(false);
        }

		/// <summary>
		/// Refreshes the configuration according to DELAY_BEFORE_GENERATE and m_LastUpdate time.
		/// </summary>
		private void RefreshConfiguration()
		{
			try
			{
				while (!m_StopThread)
				{
					Dictionary<object, ChangeActionEvent> objectsToRefresh = null;
					// This is a debounce. The rebuild waits until DELAY_BEFORE_GENERATE (5000 ms)
					// has passed since the last UpdateConfiguration call, so a burst of changes
					// produces a single rebuild.
					if ((DateTime.Now - m_LastUpdate).TotalMilliseconds < DELAY_BEFORE_GENERATE)
					{
						Thread.Sleep(DELAY_BEFORE_GENERATE);
					}
					else
					{
						lock(((ICollection)m_ElementsToRefresh).SyncRoot)
						{
							if (m_ElementsToRefresh.Count == 0)
							{
								// The event is reset only while the lock is held and the queue is
								// empty. A Set from UpdateConfiguration after this point still
								// wakes the WaitOne below.
								m_BuildConfigurationEvent.Reset();
							}
							else
							{
								// The pending changes are copied and cleared under the lock, so
								// updates that arrive during the rebuild are queued for the next
								// pass and are not lost.
								objectsToRefresh = new Dictionary<object, ChangeActionEvent>(m_ElementsToRefresh);
								m_ElementsToRefresh.Clear();
							}
						}

						if (objectsToRefresh == null || objectsToRefresh.Count == 0)
						{
							// When nothing is pending, the version is recomputed and subscribers
							// are notified before the thread parks. This runs once after each
							// rebuild.
							ComputeCurrentHouseConfigurationVersion();
							if (ConfigurationVersionsChanged!=null)
							{
								ConfigurationVersionsChanged(BuildConfigurationVersions());
							}
							// The thread blocks here until UpdateConfiguration or Stop sets the
							// event. After waking it loops again, so the debounce check runs
							// before any work is done.
							m_BuildConfigurationEvent.WaitOne();
						}
						
						if (objectsToRefresh != null && objectsToRefresh.Count > 0)
						{
							// Every section is rebuilt from the database, whatever elements were
							// queued. The queued keys and change kinds only signal that a rebuild
							// is needed.
							lock (((ICollection)m_ConfigurationSections).SyncRoot)
							{
								List<ConfigurationSection> previousSections = new List<ConfigurationSection>(m_ConfigurationSections);
								m_ConfigurationSections.Clear();
								try
								{
									InitializeConfigurationSections();
								}
								catch
								{
									m_ConfigurationSections.Clear();
									m_ConfigurationSections.AddRange(previousSections);
									throw;
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
                // Any exception ends the thread. The next UpdateConfiguration call sees it has
                // finished and starts a new one.
                logger.Info("An error occured during the xml configuration update", e);
			}
		}

		/// <summary>
		/// Returns the house configuration requested
		/// </summary>
		/// <param name="houseConfigRequest">The object containing the request information</param>
		/// <returns>The result that may contain the house configuration, compressed or not</returns>
		internal HouseConfigurationResult GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest)
		{
			HouseConfigurationResult houseConfigResult = null;
			List<ConfigurationSection> requestedElementsHouse;
			lock (((ICollection)m_ConfigurationSections).SyncRoot)
			{
				requestedElementsHouse = m_ConfigurationSections.FindAll(delegate(ConfigurationSection section)
				{
					// A section is included only when all of its flag bits are present in the
					// request. For example, a request for eDevices | eCamera returns exactly those
					// two sections.
					return (short)(houseConfigRequest.ElementTypes & section.ElementType) == (short)section.ElementType;
				});
			}

			//create the xml house config
			string houseConfig = null;
			if (requestedElementsHouse != null)
			{
				Dictionary<ElementTypeFlags, XElement> desiredElements = new Dictionary<ElementTypeFlags, XElement>();
				Dictionary<ElementTypeFlags, string> elementsVersion = new Dictionary<ElementTypeFlags, string>();
				requestedElementsHouse.ForEach(delegate(ConfigurationSection section)
				{
					desiredElements.Add(section.ElementType, section.Xml);
					elementsVersion.Add(section.ElementType, section.Version);
				});
				houseConfig = m_BOSerializer.BuildHouseConfiguration(m_CurrentConfigurationVersion, elementsVersion, desiredElements);

				if (houseConfig != null)
				{
					byte[] uncompressedData = Encoding.UTF8.GetBytes(houseConfig);

					HouseConfigurationResponse houseConfigurationResponse = null;
					if (!houseConfigRequest.Compressed)
					{
						// The response records whether the payload is zipped, so the client can
						// decide whether to decompress it.
						houseConfigurationResponse = new HouseConfigurationResponse(uncompressedData, false, m_CurrentConfigurationVersion);
					}
					else
					{
						//Compress the content
						byte[] compressedresponseData = DataZipper.ZipData(uncompressedData);
						houseConfigurationResponse = new HouseConfigurationResponse(compressedresponseData, true, m_CurrentConfigurationVersion);
					}
					// Result code 0 marks success. -38 is returned when no configuration text
					// could be built.
					houseConfigResult = new HouseConfigurationResult(houseConfigurationResponse, new Result(0, null));
				}
				else
				{
					houseConfigResult = new HouseConfigurationResult(null, new Result(-38, null));
				}
			}
			else
			{
				houseConfigResult = new HouseConfigurationResult(null, new Result(-38, null));
			}
			return houseConfigResult;
		}

		/// <summary>
		/// Initialize the configuration sections needed for serialization purpose
		/// </summary>
		internal void InitializeConfigurationSections()
		{
            if (logger.IsInfoEnabled)
                logger.Info("InitializeConfigurationSections");
			HouseConfigurationBO houseconfiguration = DALAccessor.Instance.DataLayer.GetHouseConfiguration(ElementTypeFlags.eDevices |
																																							  ElementTypeFlags.eCamera |
																																							  ElementTypeFlags.eGroups |
																																							  ElementTypeFlags.eHouseStatuses |
																																							  ElementTypeFlags.eSequences |
																																							  ElementTypeFlags.eServerSetting |
																																							  ElementTypeFlags.eEngineConfigurationData |
                                                                                                                                                              ElementTypeFlags.eTariffProfil |
																																							  ElementTypeFlags.eTimeProgram, PublicationScope.eFromServer);
			// Sections are serialized with the client serializer and are held in memory until the
			// next rebuild.
			Dictionary<ElementTypeFlags, XElement> xmlSerializedConfigurationSections = m_BOSerializer.SerializeSections(SerializerType.XmlSerializerExtended, houseconfiguration);
			lock (((ICollection)m_ConfigurationSections).SyncRoot)
			{
				foreach (ElementTypeFlags elementType in xmlSerializedConfigurationSections.Keys)
				{
					ConfigurationSection section = new ConfigurationSection(elementType, xmlSerializedConfigurationSections[elementType]);
					m_ConfigurationSections.Add(section);
				}
			}
			// The overall version is recomputed immediately so that it always matches the sections
			// just loaded.
			ComputeCurrentHouseConfigurationVersion();
		}

		/// <summary>
		/// Récupére les versions de chaque sections qui a été sérializé
		/// </summary>
		internal ConfigurationVersions GetConfigurationVersions()
		{
            if (logger.IsInfoEnabled)
                logger.Info("GetConfigurationVersions");
			return BuildConfigurationVersions();
		}

		internal void UpdateConfiguration(object elementToUpdate, ChangeActionEvent kindOfModification)
		{
            if (logger.IsInfoEnabled)
                logger.Info("UpdateConfiguration called " + elementToUpdate + " " + kindOfModification);
			lock (((ICollection)m_ElementsToRefresh).SyncRoot)
			{
				// A second change to the same object keeps the first recorded change kind. Only
				// the presence of an entry matters to the refresh thread.
				if (!m_ElementsToRefresh.ContainsKey(elementToUpdate))
				{
					m_ElementsToRefresh.Add(elementToUpdate, kindOfModification);
				}
			}

			// Each call pushes back the debounce window of the refresh thread.
			m_LastUpdate = DateTime.Now;

			// Join(0) returns true once the thread has ended, so a new low-priority background
			// thread is started only when none is running.
			if (m_ThreadUpdate == null || m_ThreadUpdate.Join(0))
			{
                if (logger.IsInfoEnabled)
					logger.Info("UpdateConfiguration New data to update the timer is stopped");
                m_ThreadUpdate = new Thread(RefreshConfiguration);
                m_ThreadUpdate.Name = "Thread used to refresh the xml configuration";
                m_ThreadUpdate.IsBackground = true;
                m_ThreadUpdate.Priority = ThreadPriority.Lowest;
                m_ThreadUpdate.Start();
			}

			// Setting the event wakes the refresh thread if it is parked waiting for changes.
			m_BuildConfigurationEvent.Set();
		}

        /// <summary>
        /// Demande l'arrêt du thread de rafraîchissement de la configuration
        /// </summary>
        internal void Stop()
        {
            // The flag ends the loop at its next check. Setting the event releases a thread
            // blocked in WaitOne, but a thread in Thread.Sleep can still take up to 5 s to exit.
            m_StopThread = true;
            if (m_BuildConfigurationEvent != null)
                m_BuildConfigurationEvent.Set();
        }
		#endregion

        #region private methods

        /// <summary>
		/// Computes the configuration version currently in place without taken into account the time zone and server settings elements
		/// </summary>
		private void ComputeCurrentHouseConfigurationVersion()
		{
            if (logger.IsInfoEnabled)
                logger.Info("ComputeCurrentHouseConfigurationVersion called");
			
            StringBuilder sBuilder = new StringBuilder();
			lock (((ICollection)m_ConfigurationSections).SyncRoot)
			{
				// Sorting first makes the hash independent of the order in which sections were
				// added, so the same section versions always produce the same overall version.
				m_ConfigurationSections.Sort();
                m_ConfigurationSections.ForEach(delegate (ConfigurationSection section)
				{
					sBuilder.Append(section.Version);
				});
			}
			MD5 md5 = MD5.Create();
			// The concatenated versions are hashed as UTF-16 bytes. The MD5 result is written as
			// 32 uppercase hex characters without dashes.
			byte[] bytesOfSectionsVersion = Encoding.Unicode.GetBytes(sBuilder.ToString());
			byte[] hash = md5.ComputeHash(bytesOfSectionsVersion);
            m_CurrentConfigurationVersion = BitConverter.ToString(hash).Replace("-", String.Empty);
            if (logger.IsInfoEnabled)
                logger.Info("ComputeCurrentHouseConfigurationVersion version number " + m_CurrentConfigurationVersion);
		}

		/// <summary>
		/// Builds the configuration version object
		/// </summary>
		/// <returns>The version object</returns>
		private ConfigurationVersions BuildConfigurationVersions()
		{
            if (logger.IsInfoEnabled)
                logger.Info("BuildConfigurationVersions called");
			ConfigurationVersions versions = new ConfigurationVersions();
			
            lock (((ICollection)m_ConfigurationSections).SyncRoot)
			{
				m_ConfigurationSections.ForEach(delegate(ConfigurationSection section)
				{
					// Each section type fills its own field. Types not listed here are still part
					// of AllVersion.
					if (section.ElementType == ElementTypeFlags.eCamera)
					{
						versions.CamerasVersion = section.Version;
					}
					else if (section.ElementType == ElementTypeFlags.eDevices)
					{
						versions.DevicesVersion = section.Version;
					}
					else if (section.ElementType == ElementTypeFlags.eGroups)
					{
						versions.GroupsVersion = section.Version;
					}
					else if (section.ElementType == ElementTypeFlags.eHouseStatuses)
					{
						versions.HouseStatusesVersion = section.Version;
					}
					else if (section.ElementType == ElementTypeFlags.eSequences)
					{
						versions.SequencesVersion = section.Version;
					}
                    else if (section.ElementType == ElementTypeFlags.eServerSetting)
                    {
                        versions.ServerSettingsVersion = section.Version;
                    }
                    else if (section.ElementType == ElementTypeFlags.eEngineConfigurationData)
                    {
                        versions.ProfilesVersion = section.Version;
                    }
                    else if (section.ElementType == ElementTypeFlags.eTariffProfil)
                    {
                        versions.TariffsVersion = section.Version;
                    }
					else if (section.ElementType == ElementTypeFlags.eTimeProgram)
					{
						versions.TimeProgramsVersion = section.Version;
					}
				});
			}
			versions.AllVersion = m_CurrentConfigurationVersion;
			return versions;
		}

		#endregion
		#endregion
		#region member
		private String m_CurrentConfigurationVersion;
		private BOSerializer m_BOSerializer;		
		#endregion
	} // Class SerializedConfigurationManager

	#endregion
}
