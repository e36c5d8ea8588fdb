/*
 * Manages IP camera devices and a disk archive of camera snapshots. CameraDeviceController
 * receives camera business objects and builds IPCamera or PTZCamera devices on thread-pool
 * threads, using model and template metadata. It routes the devices' camera actions either to
 * snapshot capture or to archive clearing. CameraArchiveUtils queues snapshot requests in a
 * bounded buffer that one low-priority background thread drains: it fetches each still image,
 * writes it as a timestamped JPG under Data\CameraArchives\<urn folder>, and records it in the
 * database. Archive removal runs on new threads that rename folders and then delete them. One disk
 * lock orders image writes, folder renames and image reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;

using log4net;

using Braroren.Open.Common.Enumerations;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using System.Collections;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.CameraDevices;
using Braroren.Framework.NetUtils.IPCameraUtils;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Engine.EngineMessage.JournalEngine;

namespace Braroren.Open.Server.Controllers.CameraDeviceController
{
    /// <summary>
    /// Holds the snapshot request queue, its worker thread and the archive folder logic; the folder
    /// root lives in a static field, so all instances share it.
    /// </summary>
    public class CameraArchiveUtils
    {
        // all filename and subfolders in <server>/Data/CameraArchives
        #region Constants

        // maximum camera snapshot requested in the buffer
        private const int MAX_CAMERA_REQUESTS = 20;

        /// <summary>
        /// Pending snapshot requests, guarded by its SyncRoot in both the producer and the worker;
        /// it holds at most MAX_CAMERA_REQUESTS (20) entries.
        /// </summary>
        protected List<CameraSnapshot> m_CameraUrnBuffer = new List<CameraSnapshot>();

        /// <summary>
        /// Get full snapshot of camera timeout
        /// </summary>
        private const int CAMERA_TIMEOUT = 3000;

        /// <summary>
        /// tread to get Snapshot to put in the archive
        /// </summary>
        protected Thread m_CameraSnapshotThread;

        #endregion Constants
        #region Fields

        /// <summary>
        /// Loggers of CameraArchiveUtils
        /// </summary>
        readonly ILog loggerCameraArchive = LogManager.GetLogger("Server.Core.Configuration.CameraArchive");

        /// <summary>
        /// state of the thread, true = run, false = stop.
        /// </summary>
        private bool m_Run = true;

        /// <summary>
        /// camera folder.
        /// </summary>
        private static string m_BasePath;
        /// <summary>
        /// Starts and ends with a backslash so it joins directly to the server directory and to a
        /// subfolder name, e.g. "C:\srv" becomes "C:\srv\Data\CameraArchives\" and then
        /// "C:\srv\Data\CameraArchives\cam_1".
        /// </summary>
        private static readonly string m_CameraArchivePath = "\\Data\\CameraArchives\\";

        /// <summary>
        /// object to hold disk like critical section locker
        /// </summary>
        private object m_DiskLocker = new object();
        #endregion Fields
        #region Methods

        /// <summary>
        /// Only computes the root path; folders are created on disk when the first snapshot is
        /// written.
        /// </summary>
        public CameraArchiveUtils(string serverDirectory)
        {
            // The static field is overwritten by each new instance, so the last constructed
            // instance sets the root for every instance.
            m_BasePath = serverDirectory + m_CameraArchivePath;
        }

        #region Public Methods

        /// <summary>
        /// queue job to get snapshot from camera and it to the archive
        /// </summary>
        /// <param name="cameraUrn"></param>
        /// <param name="notificationId"></param>
        public void AddSnapshotToArchive(string cameraUrn, Guid notificationId)
        {
            // Locks the same SyncRoot object the worker uses, so an add can never interleave with
            // the worker's copy-and-clear of the buffer.
            lock (((ICollection)m_CameraUrnBuffer).SyncRoot)
            {
                // When 20 requests are already pending, the 21st is dropped rather than queued; it
                // is logged at info level only and is not retried.
                if (m_CameraUrnBuffer.Count < MAX_CAMERA_REQUESTS)
                    m_CameraUrnBuffer.Add(new CameraSnapshot(cameraUrn, notificationId));
                else
                    if (loggerCameraArchive.IsInfoEnabled)
                        loggerCameraArchive.Info("CameraArchiveUtils MaxCamera requests reached");
            }

            try
            {
                // Join(0) returns at once, and is true when the earlier worker has ended. A new
                // worker therefore starts only when there is none yet or the last one has exited;
                // while one is alive, the request just waits in the buffer.
                if (m_CameraSnapshotThread == null || m_CameraSnapshotThread.Join(0))
                {
                    m_CameraSnapshotThread = new Thread(AddSnapshotToArchiveThread);
                    // A background thread does not keep the process alive at shutdown; lowest
                    // priority keeps image fetching behind other server work.
                    m_CameraSnapshotThread.IsBackground = true;
                    m_CameraSnapshotThread.Priority = ThreadPriority.Lowest;
                    m_CameraSnapshotThread.Name = "Camera Snapshot thread";
                    m_CameraSnapshotThread.Start();
                }
            }
            catch (Exception e)
            {
                // If the thread cannot be created or started, the request stays in the buffer and
                // the next call tries to start a worker again.
                this.loggerCameraArchive.Error("CameraArchiveUtils AddSnapshotToArchive", e);
            }
        }

        /// <summary>
        /// thread to get Snapshot to put in the archive
        /// </summary>
        private void AddSnapshotToArchiveThread()
        {
            // Batch swapped out of the shared buffer, so network and disk work run without holding
            // the buffer lock.
            List<CameraSnapshot> currentSnapshots;
            try
            {
                // Runs until StopCameraArchiveThread clears the flag. The flag is tested once per
                // pass, so a stop takes effect only after the current sleep or batch ends.
                while (m_Run)
                {
                    // Count is read without the lock; it only decides whether to sleep. An empty
                    // buffer is polled once per second.
                    if (m_CameraUrnBuffer.Count == 0)
                        Thread.Sleep(1000);
                    else
                    {
                        lock (((ICollection)m_CameraUrnBuffer).SyncRoot)
                        {
                            // Copying and then clearing under the lock hands the whole batch to
                            // this thread while producers can keep adding. Each fetch in the batch
                            // may wait up to CAMERA_TIMEOUT (3000 ms).
                            currentSnapshots = new List<CameraSnapshot>(m_CameraUrnBuffer);
                            m_CameraUrnBuffer.Clear();
                        }

                        // Items run in queue order, each inside its own try, so one failing camera
                        // does not stop the rest of the batch.
                        currentSnapshots.ForEach(cameraSnapshot =>
                            {
                                try
                                {
                                    // Get the camera from the DB
                                    CameraBOV4 camera = DALAccessor.Instance.DataLayer.GetCameraByUrn(cameraSnapshot.CameraUrn);
                                    // A URN with no camera in the database, or a camera without a
                                    // still image URL, is skipped with no log.
                                    if (camera != null && !string.IsNullOrEmpty(camera.StillImageURL))
                                    {
                                        // Taken before the HTTP fetch; the same value names the
                                        // file and goes into the database record.
                                        DateTime snapshotDate = DateTime.Now;

                                        // Get Camera Snapshot from IP camera
                                        string stillImageUrl = camera.StillImageURL;
                                        if (camera.IsSipDoorphone)
                                        {
                                            stillImageUrl = "http://" + camera.AddressIP + ":" + camera.Port + camera.StillImageURL;
                                        }


                                        // Fetches the image with the camera credentials and the
                                        // 3000 ms timeout. This code treats an empty array as a
                                        // timeout; a null result is neither saved nor logged.
                                        byte[] snapshot = CameraUtils.GetSnapShot(stillImageUrl, camera.Login, camera.Password, CAMERA_TIMEOUT);
                                        if (snapshot != null && snapshot.Length > 0)
                                        {
                                            string imagePath;
                                            string sCameraDir;

                                            // The disk lock keeps this write apart from archive
                                            // folder renames and image reads. The database record
                                            // is added only after the lock is released, and only
                                            // if the file exists.
                                            lock(m_DiskLocker)
                                            {
                                                // Save Snapshot in DISK
                                                Directory.CreateDirectory(m_BasePath);

                                                // Colons are not allowed in Windows folder names, so
                                                // "cam:1" becomes folder "cam_1"; the URN removal
                                                // uses the same mapping, so both reach the same
                                                // folder.
                                                sCameraDir = cameraSnapshot.CameraUrn.Replace(':', '_');
                                                // Subfolders are created by camera urn
                                                Directory.CreateDirectory(m_BasePath + sCameraDir);

                                                // The name is the local time down to the second, as
                                                // year_month_day-hour_minute_second, without an
                                                // extension yet.
                                                imagePath = m_BasePath + sCameraDir + "\\" + snapshotDate.ToString("yyyy_MM_dd-HH_mm_ss");
                                                // On a name clash the base name gets _0, _1 and so
                                                // on. "path" keeps the base, so suffixes do not pile
                                                // up: base.jpg taken, then base_0.jpg taken, gives
                                                // base_1.jpg.
                                                int i = 0;
                                                string path = imagePath;
                                                while (File.Exists(imagePath + ".jpg"))
                                                {
                                                    imagePath = path + "_" + i;
                                                    i += 1;
                                                }
                                                imagePath = imagePath + ".jpg";

                                                // FileMode.Create truncates any existing file;
                                                // FileShare.None keeps other readers out during the
                                                // write.
                                                using (FileStream fs = new FileStream(imagePath, FileMode.Create, FileAccess.Write, FileShare.None))
                                                    fs.Write(snapshot, 0, snapshot.Length);
                                            }
                                            // Record archive on DB
                                            if (!string.IsNullOrEmpty(imagePath) && File.Exists(imagePath))
                                                DALAccessor.Instance.DataLayer.AddCameraArchive(camera.Name, cameraSnapshot.CameraUrn, snapshotDate, imagePath, snapshot.Length, cameraSnapshot.NotificationId);
                                        }
                                        else if (snapshot != null && snapshot.Length == 0)
                                        {
                                            // The warning prints the camera's stored
                                            // StillImageURL, not the doorphone URL built above.
                                            if(loggerCameraArchive.IsWarnEnabled)
                                                loggerCameraArchive.Warn("Timeout (" + CAMERA_TIMEOUT + "ms) while retrieving full snapshot of camera " + camera.StillImageURL);
                                        }
                                    }
                                }
                                catch (Exception e)
                                {
                                    // Per-camera errors, including database and disk errors, are
                                    // logged as warnings and the loop goes on to the next request.
                                    if (loggerCameraArchive.IsWarnEnabled)
                                        loggerCameraArchive.Warn("CameraArchiveUtils AddSnapshotToArchiveThread", e);
                                }
                            });
                        if (currentSnapshots.Count > 0)
                            currentSnapshots.Clear();
                    }
                }
            }
            catch (Exception e)
            {
                // An exception escaping the per-item handling ends the loop and the thread; the
                // next AddSnapshotToArchive call then sees Join(0) true and starts a new worker.
                this.loggerCameraArchive.Error("CameraArchiveUtils AddSnapshotToArchiveThread", e);
            }
        }

        /// <summary>
        /// asynchronous remove all camera archives for a camera.
        /// </summary>
        /// <param name="cameraUrn"></param>
        public void RemoveAllCameraArchivesByUrn(string cameraUrn)
        {
            // A null or empty URN starts no thread and deletes nothing.
            if (!string.IsNullOrEmpty(cameraUrn))
            {
                // The thread is not marked as background, so it runs to completion even while the
                // process is shutting down.
                ThreadStart removeByUrnThread = new ThreadStart(() =>
                {
                    // The current tick count appended to the folder name gives a temporary name,
                    // e.g. "cam_1" is renamed to "cam_1" followed by the tick digits.
                    string suffix = System.DateTime.Now.Ticks.ToString();
                    try
                    {
                        //Replace ':' by '_'
                        cameraUrn = cameraUrn.Replace(':', '_');
                        // move folder so no interruption and delete
                        //move folder to temporary folder
                        lock (m_DiskLocker)
                        {
                            // Only the quick rename runs under the disk lock. A snapshot arriving
                            // afterwards creates a fresh folder with the original name, and the
                            // slow delete below acts on the renamed folder.
                            if (Directory.Exists(m_BasePath + cameraUrn))
                                Directory.Move(m_BasePath + cameraUrn, m_BasePath + cameraUrn + suffix);
                        }
                    }
                    catch (Exception ex)
                    {
                        loggerCameraArchive.Error("CameraArchiveUtils RemoveAllCameraArchivesByUrn Move action ", ex);
                        // If the rename fails, nothing is deleted and the folder keeps its
                        // original name.
                        return;
                    }

                    //delete files
                    try
                    {
                        // The recursive delete runs outside the lock; if it fails, the renamed
                        // folder stays on disk and the error is logged.
                        if (Directory.Exists(m_BasePath + cameraUrn + suffix))
                            Directory.Delete(m_BasePath + cameraUrn + suffix, true);
                    }
                    catch (Exception ex)
                    {
                        loggerCameraArchive.Error("CameraArchiveUtils RemoveAllCameraArchivesByUrn Delete action ", ex);
                    }
                });

                // The thread name is set before Start, so it carries the URN as passed in, before
                // the lambda replaces the colons.
                new Thread(removeByUrnThread) { Name = "Remove all camera archive with urn thread " + cameraUrn }.Start();
            }
        }

        /// <summary>
        /// asynchronous remove all camera archive
        /// </summary>
        public void RemoveAllCameraArchives()
        {
            // Uses the same rename-then-delete scheme as the URN removal, applied to every camera
            // subfolder of the archive root.
            ThreadStart removeAllThread = new ThreadStart(() =>
            {
                string suffix = System.DateTime.Now.Ticks.ToString();
                List<string> deleteList = new List<string>();
                try
                {
                    lock (m_DiskLocker)
                    {
                        // Without an archive root there is nothing to move and nothing is deleted.
                        if (Directory.Exists(m_BasePath))
                        {
                            // Only subfolders are handled; files lying directly in the archive
                            // root stay.
                            string[] folders = Directory.GetDirectories(m_BasePath);
                            for (int i = 0; i < folders.Length; i++)
                            {
                                string iFolder = folders[i] + suffix;
                                try
                                {
                                    // The folders are renamed one by one while the disk lock is
                                    // held, so no snapshot is written during the whole renaming
                                    // pass.
                                    Directory.Move(folders[i], iFolder);
                                }
                                catch (Exception ex)
                                {
                                    loggerCameraArchive.Error("CameraArchiveUtils RemoveAllCameraArchives move folder " + m_BasePath + folders[i], ex);
                                    // A failed rename returns from the whole thread: folders
                                    // already renamed in this pass keep their tick-suffixed names,
                                    // and none of them are deleted.
                                    return;
                                }
                                deleteList.Add(iFolder);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    loggerCameraArchive.Error("CameraArchiveUtils RemoveAllCameraArchives move action ", ex);
                    return;
                }

                // Deletes run outside the lock, each in its own try, so one folder that cannot be
                // deleted does not stop the others.
                deleteList.ForEach(folder =>
                {
                    try
                    {
                        if (Directory.Exists(folder))
                            Directory.Delete(folder, true);
                    }
                    catch (Exception ex)
                    {
                        loggerCameraArchive.Error("CameraArchiveUtils RemoveAllCameraArchives move delete " + folder, ex);
                    }
                });
            });

            // Foreground thread, like the URN removal, so it finishes even if the server is
            // stopping.
            new Thread(removeAllThread) { Name = "Remove all camera archive thread" }.Start();
        }

        /// <summary>
        /// get the camera snapshot build from the DB Archive by id
        /// </summary>
        /// <param name="cameraArchiveID"></param>
        /// <returns></returns>
        public byte[] GetCameraArchive(int cameraArchiveID)
        {
            try
            {
                string path = null;
                // The database supplies the file path stored for this archive ID.
                path = DALAccessor.Instance.DataLayer.GetCameraImage(cameraArchiveID);
                // Reading under the disk lock keeps it from running while the worker writes a
                // file.
                lock (m_DiskLocker)
                {
                    // A record whose file is gone is removed from the database, so stale entries
                    // are purged the first time they are requested; the caller gets null.
                    if (File.Exists(path))
                    {
                        try
                        {
                            // The array is sized from the file length. The loop handles partial
                            // reads; if the stream ends early, the rest of the array stays zero
                            // and it is still returned at full length.
                            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                            {
                                byte[] bytes = new byte[fs.Length];
                                int numBytesToRead = bytes.Length;
                                int index = 0;
                                while (numBytesToRead > 0)
                                {
                                    int bytesRead = fs.Read(bytes, index, numBytesToRead);
                                    if (bytesRead == 0)
                                        break;
                                    index += bytesRead;
                                    numBytesToRead -= bytesRead;
                                }
                                return bytes;
                            }
                        }
                        catch (Exception e)
                        {
                            // A read error is logged and the method falls through to return null.
                            loggerCameraArchive.Error("Image.FromFile path: " + path, e);
                        }
                    }
                    else
                        DALAccessor.Instance.DataLayer.RemoveCameraArchive(new List<int>(1) { cameraArchiveID });
                }
            }
            catch (Exception e)
            {
                loggerCameraArchive.Error("CameraArchive GetCameraArchive", e);
            }
            // Null means a missing file, a read error or a database error.
            return null;
        }
        #endregion Public Methods

        #region Private Methods
        /// <summary>
        /// stop the thread
        /// </summary>
        internal void StopCameraArchiveThread()
        {
            // Only clears the flag; it does not wait. Once the worker has exited, a later
            // AddSnapshotToArchive still queues, and a new worker starts but stops at once, so
            // queued requests are not processed.
            m_Run = false;
        }
        #endregion Private Methods
 
        
        #endregion Methods
    }
    /// <summary>
    /// holds information for snpashot capture and registration
    /// </summary>
    public class CameraSnapshot
    {
        #region Fields

        /// <summary>
        /// Camera URN used to look up the camera and to name its archive folder.
        /// </summary>
        private string m_CameraUrn;

        /// <summary>
        /// Stored with the archive record; snapshots triggered by a camera action carry Guid.Empty.
        /// </summary>
        private Guid m_NotificationId;

        #endregion Fields

        #region Properties
        /// <summary>
        /// No check is made here; a null URN fails inside the worker and is logged as a warning
        /// there.
        /// </summary>
        public string CameraUrn
        {
            get
            {
                return m_CameraUrn;
            }
            set
            {
                m_CameraUrn = value;
            }
        }
        public Guid NotificationId
        {
            get
            {
                return m_NotificationId;
            }
            set
            {
                m_NotificationId = value;
            }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Both values are copied as given; nothing is checked.
        /// </summary>
        public CameraSnapshot(string cameraUrn, Guid notificationId)
        {
            m_CameraUrn = cameraUrn;
            m_NotificationId = notificationId;
        }
        #endregion Methods
    }

    /// <summary>
    /// Controller for IP cameras: it builds devices from camera business objects off the calling
    /// thread and owns the snapshot archive.
    /// </summary>
    public class CameraDeviceController : ADeviceController,IDisposable
    {
        #region Fields
        private const string CONTROLLERNAMESPACE = "Braroren.Open.Server.Controllers.CameraDeviceController";
        
        /// <summary>
        /// Logger of CameraDeviceController Class
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.Camera");

        /// <summary>
        /// state
        /// </summary>
        bool m_IsRunning;

        /// <summary>
        /// archive object
        /// </summary>
        private CameraArchiveUtils m_CameraArchive;

        /// <summary>
        /// object disposed ?
        /// </summary>
        private bool m_Disposed;

        #endregion Fields

        #region Methods

        #region Public Methods

        /// <summary>
        /// The archive root sits under the folder of the executing assembly's first module, i.e.
        /// "&lt;that folder&gt;\Data\CameraArchives\".
        /// </summary>
        public CameraDeviceController()
        {
            string serverDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            m_CameraArchive = new CameraArchiveUtils(serverDirectory);
        }

        /// <summary>
        /// Camera device types are fixed in this file, so no assemblies are loaded here.
        /// </summary>
        protected override void LoadDeviceAssemblies()
        {
        }
        #endregion Public Methods

        #region Overrided Mathods

        /// <summary>
        /// Indicate the type of the controller
        /// </summary>
        public override FieldBusType Type
        {
            get
            {
                // Cameras are reached over the network, so this controller reports the IP field
                // bus type.
                return FieldBusType.IP;
            }
        }

        public override void AddDeviceBO(AObjectBO newDevice)
        {
            // Objects that are not CameraBO are ignored with no log.
            if (newDevice is CameraBO)
            {
                // Creation runs on a thread-pool thread, so this returns, and logs "Added", before
                // the device exists. A CameraBO that is not a CameraBOV4 is queued but creates
                // nothing.
                ThreadPool.QueueUserWorkItem(CreateDevice, newDevice);

                if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " " + "CameraDeviceController DeviceBO Added : " + newDevice.Name);
            }
        }

        public override void ChangeDeviceBO(AObjectBO device, IBasicDevice basicDevice)
        {
            // Null arguments or a non-camera object are ignored.
            if (device != null && device is CameraBO && basicDevice != null)
            {
                // Business object and device are packed into one CameraUpdate, because the pool
                // callback takes a single state object.
                ThreadPool.QueueUserWorkItem(UpdateDevice, new CameraUpdate(device, basicDevice));

                if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " " + "CameraDeviceController DeviceBO Changed : " + device.Name + " " + basicDevice.Urn);
            }
        }

        /// <summary>
        /// Only logs; it neither unregisters the device nor touches its archive folders.
        /// </summary>
        public override void RemoveDeviceBO(IBasicDevice basicDevice)
        {
            if (basicDevice != null)
            {
                if (logger.IsDebugEnabled) logger.Debug(DateTime.Now + " " + "CameraDeviceController DeviceBO Remove : " + basicDevice.Urn);
            }
        }

        /// <summary>
        /// Create the device specified in the specified business object
        /// </summary>
        /// <param name="dev"></param>
        protected override void CreateDevice(object dev)
        {
            // Thread-pool entry point: it checks the state object and passes it on as a CameraBO.
            if (dev is CameraBO)
                CreateDevice((CameraBO)dev);
        }

        /// <summary>
        /// Create the device specified in the specified business object
        /// </summary>
        /// <param name="device"></param>
        public override void CreateDevice(AObjectBO device)
        {
            try
            {
                // Only CameraBOV4 objects are built. If the model ID or the template ID is missing
                // from the XML metadata, nothing is created and nothing is logged.
                if (device != null && device is CameraBOV4)
                {
                    CameraBOV4 camera = (CameraBOV4)device;
                    IBasicDevice basicDevice = null;

                    // Try to find the camera model in the metadata
                    if (XmlDeviceSerializer.CameraModels.ContainsKey(camera.CameraModelID))
                    {
                        // Try to find the camera template in the metadata
                        CameraModel model = XmlDeviceSerializer.CameraModels[camera.CameraModelID];
                        if (XmlDeviceSerializer.CameraTemplates.ContainsKey(model.CameraTemplateID))
                        {
                            CameraTemplate template = XmlDeviceSerializer.CameraTemplates[model.CameraTemplateID];
                            // Set device type
                            switch (template.CameraType)
                            {
                                // BaseType follows the template type; any other template type
                                // leaves BaseType unchanged.
                                case CameraModelType.Basic:
                                    camera.BaseType = "IPCamera";
                                    break;
                                case CameraModelType.Ptz:
                                    camera.BaseType = "PTZCamera";
                                    break;
                            }

                            // Create device
                            if (string.IsNullOrEmpty(camera.Urn))
                            {
                                // With no URN the camera is new: the device built from the
                                // business object alone provides the URN, which is copied back and
                                // saved as a new CameraBOV4.
                                switch (template.CameraType)
                                {
                                    case CameraModelType.Basic:
                                        basicDevice = new IPCamera(camera);
                                        break;
                                    case CameraModelType.Ptz:
                                        basicDevice = new PTZCamera(camera);
                                        break;
                                }   
    
                                // A template type other than Basic or Ptz gives no
                                // device, so nothing is saved or registered.
                                if (basicDevice != null)
                                {
                                    (camera).Urn = basicDevice.Urn;
                                    // save in DB
                                    DALAccessor.Instance.DataLayer.SetCamera(new CameraBOV4(camera));
                                }
                            }
                            else
                            {
                                // With a URN the camera already exists: the device is rebuilt with
                                // its stored ID and URN, and nothing is saved.
                                switch (template.CameraType)
                                {
                                    case CameraModelType.Basic:
                                        basicDevice = new IPCamera(camera.ID, camera.Urn, camera);
                                        break;
                                    case CameraModelType.Ptz:
                                        basicDevice = new PTZCamera(camera.ID, camera.Urn, camera);
                                        break;
                                }
                            }

                            // Devices offering the still image service get their camera actions
                            // routed to CameraDeviceController_CameraActionEvent before the base
                            // class's AfterDeviceCreated handles the new device.
                            if (basicDevice != null)
                            {
                                // Try to register to Camera action from IP camera with still image service
                                if (basicDevice is IStillImageService)
                                {
                                    ((IStillImageService)basicDevice).CameraActionEvent += new Action<string, CameraAction>(CameraDeviceController_CameraActionEvent);
                                }
                                AfterDeviceCreated(basicDevice, device);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error while looking up, building or saving is logged, and the device is
                // neither registered nor saved.
                logger.Error("CameraDeviceController CreateDevice", ex);
            }
        }

        protected override void UpdateDevice(object deviceUpdate)
        {
            // Anything other than a CameraUpdate, including null, is ignored.
            if (deviceUpdate != null && deviceUpdate is CameraUpdate)
            {
                CameraUpdate cameraUpdate = (CameraUpdate)deviceUpdate;
                UpdateDevice(cameraUpdate.CameraBO, cameraUpdate.BasicDevice);
            }
        }

        /// <summary>
        /// Update the device specified in the specified business object
        /// </summary>
        /// <param name="deviceBO"></param>
        /// <param name="basicDevice"></param>
        public override void UpdateDevice(AObjectBO deviceBO, IBasicDevice basicDevice)
        {
            try
            {
                // A null argument or a business object that is not CameraBOV4 makes this a no-op
                // with no event.
                if (deviceBO != null && basicDevice != null && deviceBO is CameraBOV4)
                {
                    // Camera bo update
                    if (basicDevice is IPCamera)
                        ((IPCamera)basicDevice).Camera = (CameraBOV4)deviceBO;
                    else if (basicDevice is PTZCamera)
                        ((PTZCamera)basicDevice).Camera = (CameraBOV4)deviceBO;

                    // Fired for every device type that passes the check above, even when neither
                    // camera branch assigned the new business object.
                    FireDeviceUpdatedEvent(basicDevice, deviceBO);
                }
            }
            catch (Exception ex)
            {
                logger.Error("CameraDeviceController UpdateDevice", ex);
            }
        }

        /// <summary>
        /// Start the current device controller
        /// </summary>
        public override void Start()
        {
            if (logger.IsInfoEnabled) logger.Info("CameraDeviceController DeviceEngine Start");
            // Only sets the flag that Ping reports; no device or thread is started.
            m_IsRunning = true;
        }

        /// <summary>
        /// Stop the current device controller
        /// </summary>
        public override void Stop()
        {
            if (logger.IsInfoEnabled) logger.Info("CameraDeviceController DeviceEngine Stop");
            
            // Clears the base class device dictionary under its SyncRoot. The archive worker keeps
            // running; only Dispose stops it.
            lock (((ICollection)m_DeviceDictionnary).SyncRoot)
            {
                m_DeviceDictionnary.Clear();
            }
            m_IsRunning = false;
        }

        /// <summary>
        /// Check if the connection is active
        /// </summary>
        public override bool Ping()
        {
            // Reports the Start/Stop flag; no camera is contacted.
            return m_IsRunning;
        }

        /// <summary>
        /// No connection step: cameras are reached per request.
        /// </summary>
        public override void Connect(Dictionary<string, object> parameters)
        {
            
        }

        public override void Disconnect()
        {
        }

        /// <summary>
        /// Reset the controller.
        /// </summary>
        public override void ResetController()
        {
        }

        /// <summary>
        /// Restart the controller.
        /// </summary>
        public override void RestartController()
        {
        }

        /// <summary>
        /// Ask the state of the controller.
        /// </summary>
        /// <returns>State of the controller.</returns>
        public override FieldBusConnectionState GetControllerState()
        {
            // Reports Connected whether or not Start has been called.
            return FieldBusConnectionState.Connected;
        }

        /// <summary>
        /// Field bus messages are ignored by this controller.
        /// </summary>
        public override void TreatFieldBusMessage(IGatewayMessage fieldBusMessage)
        {

        }
        #endregion Overrided Mathods

        #region SnapShot managment

        /// <summary>
        /// Get a snapshot of the Video stream for the given camera
        /// </summary>
        /// <param name="cameraID">Id of the camera</param>
        /// <returns>Video stream of the stream</returns>
        public Stream VideoCameraGetCameraImage(int cameraID)
        {
            // Always returns null.
            return null;
        }

        #endregion SnapShot managment
        
        #region Web Service Methods
        #endregion Web Service Methods

        #region Other Methods
        public byte[] GetArchiveImage(string cameraArchiveID)
        {
            byte[] bytes = null;
            if (logger.IsDebugEnabled) logger.Debug("IHistory GetArchiveImage");

            try
            {
                // The ID arrives as text; int.Parse throws on non-numeric or out-of-range text,
                // which is caught below, so the caller gets null.
                bytes = m_CameraArchive.GetCameraArchive(int.Parse(cameraArchiveID));
            }
            catch (Exception ex)
            {
                logger.Error("CameraDeviceController GetArchiveImage", ex);
            }
            return bytes;
        }

        /// <summary>
        /// Take a snapshot
        /// </summary>
        /// <param name="cameraUrn"></param>
        /// <param name="notificationId"></param>
        public void TakeCameraSnapshot(string cameraUrn, Guid notificationId)
        {
            if (logger.IsDebugEnabled) logger.Debug("CameraDeviceController TakeCameraSnapshot");
            // Only queues the request; the image is fetched and saved later on the archive thread.
            m_CameraArchive.AddSnapshotToArchive(cameraUrn, notificationId);
        }

        /// <summary>
        /// Clear Camera Archives
        /// </summary>
        /// <param name="filterType"></param>
        /// <param name="filterValue"></param>
        public void ClearCameraArchives(CameraArchiveFilterType filterType, string filterValue)
        {
            // Each handled case sets this, even when the database call returns false, so a journal
            // event is posted for every attempt that does not throw.
            bool bComputeJournal = false;
            if (logger.IsDebugEnabled) logger.Debug("CameraDeviceController ClearCameraArchives");
            try
            {
                switch (filterType)
                {
                    //Removes all camera archives
                    case CameraArchiveFilterType.All:
                        // Files are removed only when the database clear reports success, and then
                        // on a separate thread.
                        bool bAllCamArchivesRemoved = DALAccessor.Instance.DataLayer.ClearCameraArchives();
                        bComputeJournal = true;
                        // Remove associated files in a separate thread
                        if (bAllCamArchivesRemoved)
                            m_CameraArchive.RemoveAllCameraArchives();

                        break;

                    case CameraArchiveFilterType.ArchiveID:
                        // Removes the database record only; the image file stays in the archive
                        // folder. Non-numeric text throws and is logged below, with no journal
                        // event.
                        DALAccessor.Instance.DataLayer.RemoveCameraArchive(new List<int>(1) { int.Parse(filterValue) });
                        bComputeJournal = true;
                        break;

                    case CameraArchiveFilterType.CameraID:
                        // Clear from DB
                        bool bCamArchivesByUrnCleared = DALAccessor.Instance.DataLayer.ClearCameraArchivesByCameraUrn(filterValue);
                        bComputeJournal = true;
                        // Remove associated files in a separate thread
                        if (bCamArchivesByUrnCleared)
                            m_CameraArchive.RemoveAllCameraArchivesByUrn(filterValue);

                        break;


                    case CameraArchiveFilterType.Date:
                        // Loads every archive record and keeps those whose date, formatted as
                        // year/month/day, equals the filter text. "/" in a .NET format string is
                        // the current culture's date separator, so the match depends on that
                        // culture.
                        List<CameraArchiveBOV4> selectedCameraArchives = new List<CameraArchiveBOV4>();

                        // Get archive list
                        List<CameraArchiveBOV4> int_list = DALAccessor.Instance.DataLayer.GetCameraArchives();

                        // Find archives that match desired date
                        selectedCameraArchives = int_list.FindAll(archive => archive.Date.ToString("yyyy/MM/dd") == filterValue);

                        //Copy camera IDs into an int list
                        List<int> list_CamArchId = new List<int>(selectedCameraArchives.Count);
                        for (int j = 0; j < selectedCameraArchives.Count; j++)
                        {
                            // Only the IDs are needed for the removal; as with ArchiveID, the
                            // files on disk are kept.
                            list_CamArchId.Add(selectedCameraArchives[j].ID);
                        }


                        // Remove archives from DB
                        DALAccessor.Instance.DataLayer.RemoveCameraArchive(list_CamArchId);
                        bComputeJournal = true;

                        break;

                    case CameraArchiveFilterType.MATCHING_ALARM_AUDIT_ID:
                    case CameraArchiveFilterType.MATCHING_ALARM_JOURNAL_ID:
                        // These filter types are recognized but nothing is removed, and no journal
                        // event is posted.
                        logger.Error("CameraDeviceController ClearCameraArchives - unsupported filter type");
                        break;

                    default:
                        logger.Error("CameraDeviceController ClearCameraArchives - unknown filter type");
                        break;
                }

                if (bComputeJournal)
                {
                    // The name of group ID 0, or an empty string if it does not exist, is sent as
                    // the source of the journal event.
                    GroupBO controllerGroup = DALAccessor.Instance.DataLayer.GetGroupByID(0);
                    string controllerGroupName = controllerGroup == null ? string.Empty : controllerGroup.Name;

                    // Post journal event
                    FireGatewayMessage(new AddEventActionMessage(JournalItemType.System, DateTime.Now, JournalCategory.Camera, Severity.Informational, controllerGroupName, string.Empty, JournalTypeID.ClearCameraArchive, string.Empty, AlertState.Inactive));
                }
            }
            catch (Exception e)
            {
                // An exception in any step ends the method here; if it happens before the journal
                // step, no event is posted.
                logger.Error("CameraDeviceController ClearCameraArchives", e);
            }
        }
        #endregion Other Methods
 
        #region Events

        /// <summary>
        /// occur when camera fire an event
        /// </summary>
        /// <param name="cameraUrn"></param>
        /// <param name="cameraAction"></param>
        private void CameraDeviceController_CameraActionEvent(string cameraUrn, CameraAction cameraAction)
        {
            // Logged at info level for every action, including actions that are otherwise ignored.
            if (logger.IsInfoEnabled) logger.Info("Camera action : " + cameraAction + " on " + cameraUrn);
            switch (cameraAction)
            {
                case CameraAction.TakeSnapshot:
                    // Camera-triggered snapshots carry Guid.Empty, because no notification exists
                    // for them.
                    TakeCameraSnapshot(cameraUrn, Guid.Empty);                   
                    break;
                case CameraAction.CleanArchives:
                    // Clears database records and files for the camera that raised the action,
                    // using its URN as the CameraID filter.
                    ClearCameraArchives(CameraArchiveFilterType.CameraID, cameraUrn);
                    break;
            }
        }
        #endregion Events
        #endregion Methods

        #region IDisposable Members

        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);

        }

        /// <summary>
        /// Only the explicit path (disposing true) stops the archive thread; a second call does
        /// nothing because of the flag.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // The idea here is that Dispose(Boolean) knows whether it is 
            // being called to do explicit cleanup (the Boolean is true) 
            // versus being called due to a garbage collection (the Boolean
            // is false). This distinction is useful because, when being 
            // disposed explicitly, the Dispose(Boolean) method can safely 
            // execute code using reference type fields that refer to other
            // objects knowing for sure that these other objects have not been 
            // finalized or disposed of yet. When the Boolean is false, 
            // the Dispose(Boolean) method should not execute code that 
            // refer to reference type fields because those objects may 
            // have already been finalized."

            // Check to see if Dispose has already been called.
            if (!this.m_Disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    // Stops only the snapshot loop; removal threads already running carry on.
                    if (m_CameraArchive != null)
                        m_CameraArchive.StopCameraArchiveThread();
                }
            }
            // Set after either path, so later calls skip the cleanup.
            m_Disposed = true;
        }

        #endregion IDisposable Members
    }

    /// <summary>
    /// Carry device update information
    /// </summary>
    public class CameraUpdate
    {
        #region Fields

        /// <summary>
        /// Business object handed over from ChangeDeviceBO to the pool callback.
        /// </summary>
        private AObjectBO m_CameraBO;
        private IBasicDevice m_BasicDevice;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Read-only; the value is fixed when the object is built.
        /// </summary>
        public AObjectBO CameraBO
        {
            get 
            { 
                return m_CameraBO; 
            }
        }
        public IBasicDevice BasicDevice
        {
            get 
            { 
                return m_BasicDevice; 
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Both values are stored as given; ChangeDeviceBO has already checked them for null.
        /// </summary>
        public CameraUpdate(AObjectBO cameraBO, IBasicDevice basicDevice)
        {
            m_CameraBO = cameraBO;
            m_BasicDevice = basicDevice;
        }

        /// <summary>
        /// Leaves both properties null; UpdateDevice then does nothing, because it checks for null.
        /// </summary>
        public CameraUpdate()
        {
        }
        #endregion Methods
    }
}
