/*
 * Routes resource transfer requests to three managers by the runtime type of each request, relays
 * the managers' added, updated and deleted notifications, and periodically closes open transfers
 * that have grown too old. It also serves resource lists that merge default icons, read from
 * folders under the assembly directory at construction, with custom icons and backgrounds read
 * from the data layer. Custom resources are removed from the data layer first, and their files are
 * then deleted on a background thread. Forwarding of manager notifications and the cleaning timer
 * exist only between Start and Stop.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using System.IO;
using log4net;
using System.Linq;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.BusinessObjects.ResourceTransferEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;

namespace Braroren.Open.Server.Engine.ResourceTransferEngine
{
    /// <summary>
    /// Lookups that route by type take the first manager in the list whose SupportedTypes contains
    /// the request's runtime type, so the order in which the constructor adds managers decides
    /// which one wins when two claim the same type.
    /// </summary>
    public class ResourceTransferEngine : IResourceTransferEngine, IEngine
    {

        #region events

        /// <summary>
        /// Raised with the same list a manager passed to its own event, but only between Start and
        /// Stop, because the forwarding handlers are attached in Start and removed in Stop.
        /// </summary>
        public event Action<List<AResourceInfo>> ResourceAdded;

        public event Action<List<AResourceInfo>> ResourceUpdated;

        public event Action<List<AResourceInfo>> ResourceDeleted;

        #endregion

        #region fields

        public const string ENGINEID = "ResourceTransferEngine";

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.ResourceTransferEngine");

        //hardcoded paths for default resources
        readonly string RESOURCES_SEQUENCE_PATH = Path.Combine("Data", "DefaultResources", "Sequences");
        /// <summary>
        /// These paths are relative: GetResources resolves them against the executing assembly's
        /// directory to read files, but stores the relative form in each ResourceBO path.
        /// </summary>
        readonly string RESOURCES_GROUP_PATH = Path.Combine("Data", "DefaultResources", "Groups");
        readonly string RESOURCES_DEVICE_PATH = Path.Combine("Data", "DefaultResources", "Devices");

        /// <summary>
        /// ConvertResource prefixes a custom resource's stored path with one of these folders, and
        /// RemoveResources joins the same prefix to the assembly directory before deleting the
        /// file.
        /// </summary>
        readonly string RESOURCES_CUSTOM_ICON_PATH = Path.Combine("Data", "Resources", "Icons");
        readonly string RESOURCES_CUSTOM_BACKGROUND_PATH = Path.Combine("Data", "Resources", "Backgrounds");

        internal const string RESOURCES_BASE_FOLDER = "Data";

        /// <summary>
        /// Set by Start and Stop and returned by IsRunning.
        /// </summary>
        private bool m_IsRunning = false;
        private List<IResourceManager> m_Managers = new List<IResourceManager>();
        /// <summary>
        /// These lists are filled once in the constructor and never reloaded, so files added to the
        /// default folders later are not seen. GetAllResources copies their elements into a new
        /// list, so callers receive these same ResourceBO instances.
        /// </summary>
        private readonly List<ResourceBO> m_SequenceIconResources;
        private readonly List<ResourceBO> m_GroupIconResources;
        private readonly List<ResourceBO> m_DeviceIconResources;
        /// <summary>
        /// Created by Start and disposed by Stop. Stop calls Dispose on it directly, so Stop
        /// expects Start to have run first.
        /// </summary>
        private Timer m_CleaningProcessTimer = null;
        /// <summary>
        /// 180000 ms is three minutes, and this value serves both as the timer period and as the
        /// age limit for open transfers.
        /// </summary>
        private const int CLEANING_PROCESS_TIMER_INTERVAL = 180000;
        #endregion

        #region constructor

        /// <summary>
        /// Construction reads the three default icon folders from disk.
        /// </summary>
        public ResourceTransferEngine()
        {
            m_Managers.Add(new CameraArchiveResourceManager());
            m_Managers.Add(new CustomResourceManager());
            m_Managers.Add(new CameraPresetResourceManager());
            m_DeviceIconResources = GetResources(RESOURCES_DEVICE_PATH, ResourceType.Icon, ResourceKind.Device);
            m_GroupIconResources = GetResources(RESOURCES_GROUP_PATH, ResourceType.Icon, ResourceKind.Group);
            m_SequenceIconResources = GetResources(RESOURCES_SEQUENCE_PATH, ResourceType.Icon, ResourceKind.Sequence);
        }

        #endregion

        #region private

        /// <summary>
        /// Runs on a timer thread and asks each manager for its open transfers; a null list is
        /// skipped by the ?. operator. Each transfer that is too old is closed through its own
        /// manager, with a ResourceState built from its TransferType, false and the transfer
        /// itself. Example: a transfer created 200000 ms before a tick is closed, while one created
        /// 179000 ms before waits for the next tick. Because the period equals the age limit, a
        /// transfer can stay open for almost 360000 ms.
        /// </summary>
        private void OnTimedEvent_CleaningProcess(object state)
        {
            m_Managers.ForEach(m =>
            {
                m.GetOpenResources()?.ForEach(r =>
                {
                    // The age is measured in milliseconds and compared with the interval constant,
                    // so an open transfer is closed once it is older than one timer period.
                    if ((DateTime.Now - r.CreationTimestamp).TotalMilliseconds > CLEANING_PROCESS_TIMER_INTERVAL)
                    {
                        m.CloseResource(new ResourceState(r.TransferType, false, r));
                    }
                });
            });
            
        }

        #endregion

        #region IEngine

        /// <summary>
        /// Always reports true.
        /// </summary>
        public bool Check()
        {
            return true;
        }

        /// <summary>
        /// The timer's due time is 0, so the first cleaning pass runs at once on a pool thread,
        /// possibly before the subscriptions below are made. Each Start adds one handler per event
        /// per manager, so two Starts without a Stop would forward every notification twice.
        /// </summary>
        public void Start()
        {
            m_IsRunning = true;
            
            if (logger.IsInfoEnabled)
            {
                logger.Info("ResourceTransferEngine started");
            }

            m_CleaningProcessTimer = new Timer(
                this.OnTimedEvent_CleaningProcess,
                null,
                0,
                CLEANING_PROCESS_TIMER_INTERVAL);

            m_Managers.ForEach(manager =>
            {
                manager.ResourceAdded += OnResourceAdded;
                manager.ResourceDeleted += OnResourceDeleted;
                manager.ResourceUpdated += OnResourceUpdated;
            });
        }

        /// <summary>
        /// Disposing the timer stops further ticks, though a pass that is already running may still
        /// finish. Detaching the handlers afterwards means later manager notifications no longer
        /// reach this engine's events.
        /// </summary>
        public void Stop()
        {
            m_IsRunning = false;
            if (logger.IsInfoEnabled)
            {
                logger.Info("ResourceTransferEngine stopped");
            }

            m_CleaningProcessTimer.Dispose();

            m_Managers.ForEach(manager =>
            {
                manager.ResourceAdded -= OnResourceAdded;
                manager.ResourceDeleted -= OnResourceDeleted;
                manager.ResourceUpdated -= OnResourceUpdated;
            });
        }

        /// <summary>
        /// Needs a prior Start because Stop disposes the timer. The new timer runs its first
        /// cleaning pass immediately.
        /// </summary>
        public void Restart()
        {
            Stop();
            Start();
        }

        public string Description
        {
            get
            {
                return "Resource transfer Engine, used to manage resource transfers";
            }
        }

        public bool IsRunning
        {
            get
            {
                return m_IsRunning;
            }
        }

        #endregion

        #region IResourceTransferEngine

        /// <summary>
        /// Routes by the runtime type of the ResourceInfo held in the state's resource. When no
        /// manager supports that type, the call does nothing and reports nothing.
        /// </summary>
        void IResourceTransferEngine.CloseResource(ResourceState resourceState)
        {
            Type resourceType = resourceState.Resource.ResourceInfo.GetType();

            var manager = m_Managers.Find(m => m.SupportedTypes.Contains(resourceType));
            if (manager != null)
            {
                manager.CloseResource(resourceState);
            }
        }

        /// <summary>
        /// When no manager supports the runtime type, the method returns a result with error code
        /// -2 and null data instead of throwing.
        /// </summary>
        ResourceResult IResourceTransferEngine.CreateResource(AResourceInfo resourceInfo)
        {
            var manager = m_Managers.Find(m => m.SupportedTypes.Contains(resourceInfo.GetType()));
            if (manager != null)
            {
                return manager.CreateResource(resourceInfo);
            }
            else
            {
                return new ResourceResult(new Result(-2, null), null);
            }
        }

        /// <summary>
        /// Each manager receives, in one call, only the items whose runtime type it supports; an
        /// item no manager supports is ignored, and an item two managers support goes to both. The
        /// result starts as code 0 with a null ResultSet. Every failing manager overwrites
        /// ErrorCode while their entries accumulate. Example: manager one returns 5 with two
        /// entries and manager three returns 7 with none, so the result is 7 with two entries.
        /// </summary>
        Result IResourceTransferEngine.DeleteResources(List<AResourceInfo> resourcesInfo)
        {
            Result result = new Result(0, null);

            m_Managers.ForEach(m =>
            {
                List<AResourceInfo> selectedResources = resourcesInfo.FindAll(r => m.SupportedTypes.Contains(r.GetType()));
                if (selectedResources.Count > 0)
                {
                    var managerResult = m.DeleteResources(selectedResources);
                    if (managerResult.ErrorCode != 0)
                    {
                        result.ErrorCode = managerResult.ErrorCode;
                        if (result.ResultSet == null)
                        {
                            result.ResultSet = new List<ResultData>();
                        }
                        if (managerResult.ResultSet != null)
                        {
                            result.ResultSet.AddRange(managerResult.ResultSet);
                        }
                    }
                }
            });

            return result;
        }

        /// <summary>
        /// Finds each manager by its exact class, so this relies on the constructor having added
        /// all three. Entries are added in the order archive, custom, preset.
        /// </summary>
        ServerCapabilities IResourceTransferEngine.GetCapabilities()
        {
            ServerCapabilities result =  new ServerCapabilities();

            result.Capabilities.Add(m_Managers.Find(m => m.GetType() == typeof(CameraArchiveResourceManager)).GetCapabilities());
            result.Capabilities.Add(m_Managers.Find(m => m.GetType() == typeof(CustomResourceManager)).GetCapabilities());
            result.Capabilities.Add(m_Managers.Find(m => m.GetType() == typeof(CameraPresetResourceManager)).GetCapabilities());

            return result;
        }

        /// <summary>
        /// Uses the same first-match routing as CreateResource, including the -2 result when no
        /// manager matches.
        /// </summary>
        ResourceResult IResourceTransferEngine.GetResources(AResourceInfo resourceInfo)
        {
            Type resourceType = resourceInfo.GetType();

            var manager = m_Managers.Find(m => m.SupportedTypes.Contains(resourceType));
            if (manager != null)
            {
                return manager.GetResources(resourceInfo);
            }
            else
            {
                return new ResourceResult(new Result(-2, null), null);
            }
        }

        /// <summary>
        /// Unlike the other routes, this matches each criterion's ResourceType against
        /// SupportedServerResourceTypes. The result is replaced for every matched criterion, so
        /// only the last match is returned. Example: if criteria A and B both match, B's result
        /// comes back. An empty list, or one where nothing matches, returns the initial -2 result
        /// with null data.
        /// </summary>
        ResourceInfoResult IResourceTransferEngine.GetResourcesInfo(List<ResourceCriteria> resourcesCriteria)
        {
            ResourceInfoResult result = new ResourceInfoResult(null, new Result(-2, null));

            foreach (ResourceCriteria resourceCriteria in resourcesCriteria)
            {
                var manager = m_Managers.Find(m => m.SupportedServerResourceTypes.Contains(resourceCriteria.ResourceType));
                if (manager != null)
                {
                    result = manager.GetResourceInfo(resourceCriteria);
                }
            }

            return result;
        }

        /// <summary>
        /// Splits and merges exactly as DeleteResources does, grouping metadata items by their
        /// runtime type.
        /// </summary>
        Result IResourceTransferEngine.SetResourcesMetadata(List<AResourceMetadata> resourcesMetadata)
        {
            Result result = new Result(0, null);

            m_Managers.ForEach(m =>
            {
                List<AResourceMetadata> selectedResources = resourcesMetadata.FindAll(r => m.SupportedTypes.Contains(r.GetType()));
                if (selectedResources.Count > 0)
                {
                    var managerResult = m.SetResourcesMetadata(selectedResources);
                    if (managerResult.ErrorCode != 0)
                    {
                        result.ErrorCode = managerResult.ErrorCode;
                        if (result.ResultSet == null)
                        {
                            result.ResultSet = new List<ResultData>();
                        }
                        if (managerResult.ResultSet != null)
                        {
                            result.ResultSet.AddRange(managerResult.ResultSet);
                        }
                    }
                }
            });
            return result;
        }


        #region Events handling

        /// <summary>
        /// Relays a manager's notification unchanged and skips raising when nothing is subscribed.
        /// Subscribers run synchronously on the thread the manager raised on.
        /// </summary>
        private void OnResourceAdded(List<AResourceInfo> resourcesInfo)
        {
            if (ResourceAdded != null)
            {
                ResourceAdded(resourcesInfo);
            }
        }

        private void OnResourceUpdated(List<AResourceInfo> resourcesInfo)
        {
            if (ResourceUpdated != null)
            {
                ResourceUpdated(resourcesInfo);
            }

        }

        private void OnResourceDeleted(List<AResourceInfo> resourcesInfo)
        {
            if (ResourceDeleted != null)
            {
                ResourceDeleted(resourcesInfo);
            }
        }


        #endregion

        /// <summary>
        /// Get Resources from path. Set default type and kind for loaded resources.
        /// </summary>
        private List<ResourceBO> GetResources(string path, ResourceType type, ResourceKind kind)
        {
            // Uses the directory of this assembly's first module, so the default folders are found
            // next to the binary rather than in the working directory.
            string assemblyLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
            List<ResourceBO> resources = new List<ResourceBO>();
            string resourcesPath = Path.Combine(assemblyLocation, path);

            // A missing folder yields an empty list rather than an exception.
            if (!Directory.Exists(resourcesPath))
            {
                return resources;
            }

            // Only files directly in the folder are read. Each file is named without its
            // extension, so "a.png" and "a.svg" would both be named "a". On Windows, Path.Combine
            // joins with backslashes, and GetFormattedPath turns the result into a form such as
            // Data/DefaultResources/Devices/a.png.
            string[] strResources = Directory.GetFiles(resourcesPath);
            foreach (string strResource in strResources)
            {
                ResourceBO iconItem = new ResourceBO()
                {
                    Name = Path.GetFileNameWithoutExtension(strResource),
                    Path = GetFormattedPath(Path.Combine(path, Path.GetFileName(strResource))),
                    Type = type,
                    Kind = kind
                };
                resources.Add(iconItem);
            }
            return resources;
        }

        /// <summary>
        /// Get all resources (default & custom). <br />
        /// Kind.All - Both Sequence and Group and Device types of resources depending on type. <br />
        /// Type.All - Both Icon and Background types of resources. (If Kind is neither All nor User, only Icon and All types return the default icons.) <br />
        /// </summary>
        /// <param name="type">Result set type.</param>
        /// <param name="kind">Result set kind.</param>
        public List<ResourceBO> GetAllResources(ResourceType type, ResourceKind kind)
        {
            List<ResourceBO> resources = new List<ResourceBO>();
            // User returns custom resources of the given type only. Device, Group and Sequence
            // return their default icons only for Icon or All, so Background with these kinds
            // gives an empty list. Any other kind, including All, returns all three default icon
            // lists followed by the custom ones. Example: Background with All returns only custom
            // backgrounds.
            switch (kind)
            {
                case ResourceKind.User:
                    resources.AddRange(GetCustomResources(type));
                    break;
                case ResourceKind.Device:
                    if (type == ResourceType.Icon || type == ResourceType.All)
                    {
                        resources.AddRange(m_DeviceIconResources);
                    }
                    break;
                case ResourceKind.Group:
                    if (type == ResourceType.Icon || type == ResourceType.All)
                    {
                        resources.AddRange(m_GroupIconResources);
                    }
                    break;
                case ResourceKind.Sequence:
                    if (type == ResourceType.Icon || type == ResourceType.All)
                    {
                        resources.AddRange(m_SequenceIconResources);
                    }
                    break;
                default:
                    if (type == ResourceType.Icon || type == ResourceType.All)
                    {
                        resources.AddRange(m_DeviceIconResources);
                        resources.AddRange(m_GroupIconResources);
                        resources.AddRange(m_SequenceIconResources);
                    }
                    resources.AddRange(GetCustomResources(type));
                    break;
            }

            return resources;
        }

        /// <summary>
        /// Icon and Background query the data layer by type, and All fetches every record. Any
        /// other type leaves the list empty, so an empty list is returned.
        /// </summary>
        private List<ResourceBO> GetCustomResources(ResourceType type)
        {

            var bos = new List<Common.BusinessLayer.BusinessObjects.ResourceBO>();
            switch (type)
            {
                case ResourceType.Icon:
                case ResourceType.Background:
                    bos = DALAccessor.Instance.DataLayer.GetResourcesByType(type);
                    break;
                case ResourceType.All:
                    bos = DALAccessor.Instance.DataLayer.GetResources();
                    break;
            }
            
            return ConvertResources(bos);
        }

        /// <summary>
        /// A null list from the data layer comes back as null. Otherwise each item is converted in
        /// order.
        /// </summary>
        private List<ResourceBO> ConvertResources(List<Common.BusinessLayer.BusinessObjects.ResourceBO> items)
        {
            if (items == null)
            {
                return null;
            }

            else return items.ConvertAll(new Converter<Common.BusinessLayer.BusinessObjects.ResourceBO, ResourceBO>(ConvertResource));
        }

        /// <summary>
        /// Converted items always get Kind User. The folder is the icon folder for Icon and the
        /// background folder for every other type, so an Icon stored as "x.png" becomes
        /// Data/Resources/Icons/x.png.
        /// </summary>
        private ResourceBO ConvertResource(Common.BusinessLayer.BusinessObjects.ResourceBO item)
        {
            var resource = new ResourceBO()
            {
                Id = item.ID,
                Name = item.Name,
                Kind = ResourceKind.User,
                Type = item.Type,
                Path = GetFormattedPath(Path.Combine(item.Type == ResourceType.Icon ? RESOURCES_CUSTOM_ICON_PATH : RESOURCES_CUSTOM_BACKGROUND_PATH, item.Path))
            };
            return resource;
        }

        /// <summary>
        /// Get all resources (default and custom). <br />
        /// </summary>
        public List<ResourceBO> GetAllResources()
        {
            return GetAllResources(ResourceType.All, ResourceKind.All);
        }

        /// <summary>
        /// Get all resources (default and custom). <br />
        /// </summary>
        /// <param name="type">Result set type.</param>
        public List<ResourceBO> GetAllResources(ResourceType type)
        {
            return GetAllResources(type, ResourceKind.All);
        }

        /// <summary>
        /// Get all resources (default and custom). <br />
        /// </summary>
        /// <param name="kind">Result set kind.</param>
        public List<ResourceBO> GetAllResources(ResourceKind kind)
        {
            return GetAllResources(ResourceType.All, kind);
        }

        /// <summary>
        /// Collects every ID the data layer holds, for icons and backgrounds alike, and removes
        /// them through the same path that RemoveResourcesByIds uses.
        /// </summary>
        public void RemoveAllResources()
        {
            List<int> ids = DALAccessor.Instance.DataLayer.GetResources().Select(resource => resource.ID).ToList();
            RemoveResources(ids);
        }

        /// <summary>
        /// A null or empty list returns before the data layer is touched.
        /// </summary>
        public void RemoveResourcesByIds(List<int> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return;
            }

            RemoveResources(ids);
        }

        /// <summary>
        /// Records are removed from the data layer synchronously, and the removed records drive the
        /// file deletion. The deletion then runs on a low-priority background thread, so this
        /// method returns before the files are gone, and process exit can cut the deletion short.
        /// Data layer exceptions are logged and rethrown. A failure on one file is logged and does
        /// not stop the deletion of the others.
        /// </summary>
        private void RemoveResources(List<int> ids)
        {
            try
            {
                List<Common.BusinessLayer.BusinessObjects.ResourceBO> resources = DALAccessor.Instance.DataLayer.RemoveResources(ids);
                string root = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                Thread t = new Thread(() =>
                {
                    string path = string.Empty;
                    resources.ForEach(resource =>
                    {
                        try
                        {
                            switch (resource.Type)
                            {
                                case ResourceType.Icon:
                                    {
                                        path = Path.Combine(root, Path.Combine(RESOURCES_CUSTOM_ICON_PATH, resource.Path));
                                        break;
                                    }
                                case ResourceType.Background:
                                    {
                                        path = Path.Combine(root, Path.Combine(RESOURCES_CUSTOM_BACKGROUND_PATH, resource.Path));
                                        break;
                                    }
                            }
                            if (File.Exists(path))
                            {
                                File.Delete(path);
                            }
                        }
                        catch (Exception ex)
                        {
                            logger.Error("RemoveResources - Error deleting resources on filesystem.", ex);
                        }
                    });
                })
                {
                    Name = "Delete resources on filesystem",
                    IsBackground = true,
                    Priority = ThreadPriority.Lowest
                };
                t.Start();
            }
            catch (Exception e)
            {
                logger.Error("Resource Transfer Engine RemoveResource", e);
                throw e;
            }
        }

        /// <summary>
        /// Replaces backslashes with forward slashes in the path.
        /// </summary>
        private string GetFormattedPath(string path)
        {
            // Only backslashes change, so paths that already use forward slashes pass through
            // untouched.
            return path.Replace("\\", "/");
        }

        #endregion
    }
}
