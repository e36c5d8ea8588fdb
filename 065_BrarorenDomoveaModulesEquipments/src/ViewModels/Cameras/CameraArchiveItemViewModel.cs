/*
 * Presents one camera archive entry: it wraps a CameraArchiveInfo, deserializes its creation date
 * once, takes a file name from its resource URL, and exposes cached date and time strings plus
 * thumbnail and full-size images fetched on demand. Reading an image property starts an
 * asynchronous fetch through the cached resource service, and the callback assigns the result
 * through a protected setter that raises a change notification. Commands open the details view,
 * open the camera view, show or close a fullscreen popup whose key is held in a field, or delete
 * the archive after an optional confirmation. IsBusy disables three of the commands while a
 * deletion runs, and deactivation drops the images through Cleanup.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Infrastructure;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Cameras
{
    public class CameraArchiveItemViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// Static, so all instances share one serializer; here it only turns the stored creation
        /// date back into a DateTime.
        /// </summary>
        private static readonly GenericSerializer Serializer = new GenericSerializer();

        private readonly CameraArchiveInfo m_ArchiveInfos;

        /// <summary>
        /// Set once in the constructor; the date and time strings are formatted from it.
        /// </summary>
        private readonly DateTime m_CreationDate;

        /// <summary>
        /// A null value means the string must be formatted again; UpdateCulture and UpdateTime
        /// reset both fields to null.
        /// </summary>
        private string m_ShortTimeString;
        private string m_ShortDateString;

        /// <summary>
        /// A value means the fullscreen popup is open. It also lets the full-size image load while
        /// the item is not active.
        /// </summary>
        private Guid? m_DisplayFullscreenArchivePopUpKey;

        private ImageSource m_FullSizeImageSource;
        private ImageSource m_ThumbnailImageSource;
        /// <summary>
        /// These flags stop a second request while one is pending. Each callback clears its flag
        /// whether or not the fetch succeeded.
        /// </summary>
        private bool m_IsLoadingFullSizeImage;
        private bool m_IsLoadingThumbnailImage;
        
        private readonly string m_ArchiveFileName;

        private DelegateCommand m_ShowDetailsCommand;
        private DelegateCommand m_DeleteArchiveCommand;
        private DelegateCommand m_ShowCameraCommand;
        private DelegateCommand m_ToggleFullScreenCommand;

        private readonly ICameraWrapperService m_CameraWrapperService;
        private readonly ICachedResourceService m_CachedResourceService;
        private readonly IClockService m_ClockService;

        #endregion

        #region Constructors

        /// <summary>
        /// Every argument must be non-null; sessionWrapperService is checked but never stored.
        /// </summary>
        public CameraArchiveItemViewModel(CameraArchiveInfo archiveInfo, 
                                          ISessionWrapperService sessionWrapperService,
                                          ICameraWrapperService cameraWrapperService,
                                          ICachedResourceService cachedResourceService,
                                          IClockService clockService)
        {
            if (archiveInfo == null)
            {
                throw new ArgumentNullException("archiveInfo");
            }

            if (sessionWrapperService == null)
            {
                throw new ArgumentNullException("sessionWrapperService");
            }

            if (cameraWrapperService == null)
            {
                throw new ArgumentNullException("cameraWrapperService");
            }

            if (cachedResourceService == null)
            {
                throw new ArgumentNullException("cachedResourceService");
            }

            if (clockService == null)
            {
                throw new ArgumentNullException("clockService");
            }

            m_ArchiveInfos = archiveInfo;
            m_CameraWrapperService = cameraWrapperService;
            m_CachedResourceService = cachedResourceService;
            m_ClockService = clockService;

            m_CreationDate = Serializer.Deserialize<DateTime>(archiveInfo.CreationDate);
            
            // Keeps the part after the last backslash, so "a\b\clip.jpg" gives "clip.jpg"; a URL
            // without a backslash is kept whole.
            m_ArchiveFileName = ArchiveInfos.ResourceUrl.Split('\\').LastOrDefault();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Write-only, so code outside this class can set or clear the popup key, which changes
        /// whether FullSizeImage may load.
        /// </summary>
        public Guid? DisplayFullscreenArchivePopUpKey
        {
            set { m_DisplayFullscreenArchivePopUpKey = value; }
        }

        public CameraArchiveInfo ArchiveInfos
        {
            get { return m_ArchiveInfos; }
        }

        public DateTime CreationDate
        {
            get { return m_CreationDate; }
        }

        public string ArchiveName
        {
            get { return ArchiveInfos.ResourceName; }
        }

        public string ShortDateString
        {
            // Formatted on the first read and then cached until UpdateCulture or UpdateTime clears
            // it.
            get { return m_ShortDateString ?? (m_ShortDateString = m_ClockService.GetFormatedSmartDate(m_CreationDate)); }
        }

        public string ShortTimeString
        {
            // The pattern gives a 24-hour time with seconds, such as "14:05:09".
            get { return m_ShortTimeString ?? (m_ShortTimeString = m_ClockService.GetFormatedDateString(m_CreationDate, "{0:HH:mm:ss}")); }
        }
        
        public string ArchiveFileName
        {
            get { return m_ArchiveFileName; }
        }

        /// <summary>
        /// Reading this has a side effect: the first read starts a fetch and returns null. When the
        /// callback assigns the image, the change notification makes bindings read again. The field
        /// is then set, so no new fetch starts.
        /// </summary>
        public ImageSource ThumbnailImage
        {
            get
            {
                LoadThumbnailImage();

                return m_ThumbnailImageSource;
            }
            protected set
            {
                if (Equals(m_ThumbnailImageSource, value))
                {
                    return;
                }

                m_ThumbnailImageSource = value;

                RaisePropertyChanged(() => ThumbnailImage);
            }
        }

        /// <summary>
        /// Same pattern as ThumbnailImage, but the getter fetches only while the item is active or
        /// the popup is open; otherwise it returns null and sends no request.
        /// </summary>
        public ImageSource FullSizeImage
        {
            get
            {
                LoadFullSizeImage();
                return m_FullSizeImageSource;
            }
            protected set
            {
                if (Equals(m_FullSizeImageSource, value))
                {
                    return;
                }

                m_FullSizeImageSource = value;

                RaisePropertyChanged(() => FullSizeImage);
            }
        }
        
        #endregion

        #region Commands

        public DelegateCommand ShowDetailsCommand
        {
            // Each command is created on first use and cached, so OnIsBusyChanged raises
            // CanExecuteChanged on the instance that bindings hold.
            get { return m_ShowDetailsCommand ?? (m_ShowDetailsCommand = new DelegateCommand(ShowDetails, CanShowDetails)); }
        }

        public DelegateCommand DeleteArchiveCommand
        {
            get { return m_DeleteArchiveCommand ?? (m_DeleteArchiveCommand = new DelegateCommand(DeleteArchive, CanDeleteArchive)); }
        }

        public DelegateCommand ToggleFullScreenCommand
        {
            get { return m_ToggleFullScreenCommand ?? (m_ToggleFullScreenCommand = new DelegateCommand(ToggleFullScreen, CanToggleFullScreen)); }
        }

        public DelegateCommand ShowCameraCommand
        {
            // No can-execute predicate, so this command stays enabled while IsBusy is true.
            get { return m_ShowCameraCommand ?? (m_ShowCameraCommand = new DelegateCommand(ShowCamera)); }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Clearing both fields lets the images be fetched again on the next read. Only
        /// FullSizeImage raises a notification here.
        /// </summary>
        public override void Cleanup()
        {
            m_FullSizeImageSource = null;
            m_ThumbnailImageSource = null;

            RaisePropertyChanged(() => FullSizeImage);

            base.Cleanup();
        }

        public override string ToString()
        {
            // The date and time strings are joined with no separator between them.
            return string.Format("{0} - {1} - {2}{3}", ArchiveInfos.CameraURN, ArchiveName, ShortDateString, ShortTimeString);
        }

        /// <summary>
        /// The culture argument is not used. Clearing the caches and raising the notifications
        /// makes bindings read again, which formats both strings anew through the clock service.
        /// </summary>
        public void UpdateCulture(System.Globalization.CultureInfo culture)
        {
            m_ShortDateString = null;
            m_ShortTimeString = null;

            RaisePropertyChanged(() => ShortDateString);
            RaisePropertyChanged(() => ShortTimeString);
        }

        /// <summary>
        /// Fires when a system time is synchronized to server time.
        /// </summary>
        public void UpdateTime(DateTime newDateTime)
        {
            // newDateTime is not used and the creation date stays the same; only the display
            // strings are rebuilt.
            m_ShortDateString = null;
            m_ShortTimeString = null;
        
            RaisePropertyChanged(() => ShortDateString);
            RaisePropertyChanged(() => ShortTimeString);
        }

        #endregion

        #region Protected methods

        protected void LoadThumbnailImage()
        {
            if (m_ThumbnailImageSource == null && !m_IsLoadingThumbnailImage)
            {
                m_IsLoadingThumbnailImage = true;
                // The thumbnail is requested at 158 by 120.
                m_CachedResourceService.GetCameraArchiveResourceAsync(ArchiveInfos.CameraURN, 
                                                                      m_ArchiveFileName, 
                                                                      new Size(158, 120), 
                                                                      response =>
                                                                        {
                                                                            // On a fault or a null result the field stays null,
                                                                            // so a later read of ThumbnailImage retries once the
                                                                            // flag is cleared.
                                                                            if (!response.IsFaulted && response.Result != null)
                                                                            {
                                                                                ThumbnailImage = response.Result;
                                                                            }

                                                                            m_IsLoadingThumbnailImage = false;
                                                                        },
                                                                      true);
            }
        }
        
        protected void LoadFullSizeImage()
        {
            if (m_FullSizeImageSource == null && !m_IsLoadingFullSizeImage)
            {
                // This keeps inactive list items from fetching full-size images unless the
                // fullscreen popup needs one.
                if ((IsActive || m_DisplayFullscreenArchivePopUpKey.HasValue))
                {
                    m_IsLoadingFullSizeImage = true;
                    // Unlike the thumbnail request, this call passes no size.
                    m_CachedResourceService.GetCameraArchiveResourceAsync(ArchiveInfos.CameraURN,
                                                                          m_ArchiveFileName,
                                                                          response =>
                                                                            {
                                                                                if (!response.IsFaulted && response.Result != null)
                                                                                {
                                                                                    FullSizeImage = response.Result;
                                                                                }

                                                                                m_IsLoadingFullSizeImage = false;
                                                                            },
                                                                          true);
                }
            }
        }

        #endregion

        #region Private methods

        private bool CanShowDetails()
        {
            return !IsBusy;
        }

        private void ShowDetails()
        {
            // The parent list supplies the selected cameras and the period filter that go into the
            // navigation query.
            var parentViewModel = ServiceLocator.Current.GetInstance<CameraArchiveManagerViewModel>();

            if (parentViewModel != null)
            {
                // Camera URNs are joined with "|": "A" and "B" give "A|B".
                string cameraUrnString = string.Join("|", parentViewModel.GetSelectedCameras());

                // The archive id tells the details view which entry to show, and the cameras and
                // filter mode describe the list around it.
                string viewNavigation = String.Format("CameraArchiveDetailsView?cameraUrns={0}&cameraPeriodFilterMode={1}&archiveId={2}",
                                                      cameraUrnString,
                                                      parentViewModel.PeriodFilters.PeriodFilterMode,
                                                      ArchiveInfos.Id);

                NavigationService.SendNavigationRequest("MainRegion", new Uri(viewNavigation, UriKind.Relative));
            }
        }

        private bool CanDeleteArchive()
        {
            return !IsBusy;
        }
        
        private void DeleteArchive()
        {
            // The fullscreen popup is closed and its key cleared before the deletion, with or
            // without confirmation.
            if (m_DisplayFullscreenArchivePopUpKey.HasValue)
            {
                DialogBoxService.CloseDialogById(m_DisplayFullscreenArchivePopUpKey.Value);
                m_DisplayFullscreenArchivePopUpKey = null;
            }

            // The current profile's setting decides whether the user must confirm first.
            if (ServiceLocator.Current.GetInstance<IProfileWrapperService>().CurrentProfile.IsConfirmationsEnabled)
            {
                DialogBoxService.ShowOkCancel(DevicesResources.CameraArchiveRemoveConfirmationTitle,
                                              DevicesResources.CameraArchiveRemoveConfirmation,
                                              result =>
                                                {
                                                    if (result == CustomDialogResult.OK)
                                                    {
                                                        // Setting IsBusy disables the delete, details and
                                                        // fullscreen commands through OnIsBusyChanged. The
                                                        // callback clears it whatever the response.
                                                        IsBusy = true;
                                                        m_CameraWrapperService.DeleteCameraArchiveAsync(ArchiveInfos, response =>
                                                        {
                                                            IsBusy = false;
                                                        }, true);
                                                    }
                                                });
            }
            else
            {
                // Same deletion as the confirmed path, started at once.
                IsBusy = true;
                m_CameraWrapperService.DeleteCameraArchiveAsync(ArchiveInfos, response =>
                {
                    IsBusy = false;
                }, true);
            }
        }

        private bool CanToggleFullScreen()
        {
            return !IsBusy;
        }

        private void ToggleFullScreen()
        {
            // An open popup means this call closes it; otherwise it opens one.
            if (m_DisplayFullscreenArchivePopUpKey.HasValue)
            {
                DialogBoxService.CloseDialogById(m_DisplayFullscreenArchivePopUpKey.Value);
                m_DisplayFullscreenArchivePopUpKey = null;
            }
            else
            {
                // The popup receives this view model. Its close callback clears the key, so the
                // key is also reset when the popup closes elsewhere.
                m_DisplayFullscreenArchivePopUpKey = DialogBoxService.ShowDialog("CameraArchiveFullscreenPopupView",
                                                                                 DialogType.WithoutButton,
                                                                                 string.Empty,
                                                                                 this,
                                                                                 () => m_DisplayFullscreenArchivePopUpKey = null);
            }
        }


        private void ShowCamera()
        {
            // Any open popup is closed before leaving for the camera view.
            if (m_DisplayFullscreenArchivePopUpKey.HasValue)
            {
                DialogBoxService.CloseDialogById(m_DisplayFullscreenArchivePopUpKey.Value);
                m_DisplayFullscreenArchivePopUpKey = null;
            }
            // The group id is left empty and the camera URN is passed as the equipment id.
            var addressString = string.Format("EquipmentDetailsView?equipmentViewMode=Cameras&Categories=Camera&groupId={0}&equipmentId={1}", string.Empty, ArchiveInfos.CameraURN);
            NavigationService.SendNavigationRequest("MainRegion", new Uri(addressString, UriKind.Relative), false);
        }

        #endregion

        #region Overrides

        protected override void OnIsBusyChanged()
        {
            // Only these three commands depend on IsBusy; ShowCameraCommand has no predicate.
            DeleteArchiveCommand.RaiseCanExecuteChanged();
            ShowDetailsCommand.RaiseCanExecuteChanged();
            ToggleFullScreenCommand.RaiseCanExecuteChanged();
        }

        protected override void OnIsActiveChanged(bool isActiveState)
        {
            base.OnIsActiveChanged(isActiveState);

            // On deactivation Cleanup drops both images. On activation the notification makes
            // bindings read FullSizeImage, and the fetch can start now that IsActive is true.
            if (!isActiveState)
            {
                Cleanup();
            }
            else
            {
                // Workaround to let the view update its binding and the zoom directive
                RaisePropertyChanged(() => FullSizeImage);
            }
        }

        #endregion
    }
}
