/*
 * Sets up the main window and computes the layout sizes kept in AppSizeInfo, publishing them
 * through SizeChangedEvent. Initialize must run before SetFullScreen or ToggleFullScreen, because
 * it captures the main window they use. It fixes that window at 800x480 with no border, hooks its
 * SizeChanged event, and runs the first UpdateSize. After that, each window resize recomputes the
 * container, item and mosaic sizes and publishes the same AppSizeInfo instance again. On a final
 * CleanResourcesRequestEvent the service unsubscribes from that event.
 */
using System;
using System.Linq;
using System.Windows;
using Braroren.Domovea.Business.Sizing;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Sizing;
using Braroren.Domovea.Infrastructure.Events.Session;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;

namespace Braroren.Domovea.Communication.Sizing
{
    public class SizeService : BrarorenServiceBase, ISizeService
    {
        private const double MainMenuHeight = 48;
        private const double DashboardItemHeight = 56;
        private const double LargeItemRatio = 1.42;
        /// <summary>
        /// Scale factor for the mosaic fallback, so 773x388 becomes 927.6x465.6.
        /// </summary>
        private const double PopUpLargeItemRatio = 1.2;

        private static readonly Size LargeThresholdInPixels = new Size(1200, 800);

        private static readonly Size RubanItemSize = new Size(184, 194);
        private static readonly Size ListItemSize = new Size(376, 64);
        private static readonly Size CameraPreviewItemSize = new Size(376, 194);
        private static readonly Size CameraArchiveItemSize = new Size(184, 120);
        private static readonly Size ActionItemSize = new Size(90, 42);

        private static readonly Size DashboardClockSize = new Size(265, 125);

        private static readonly Size MainMenuItemSize = new Size(265, 125);
        
        /// <summary>
        /// Base mosaic tile; UpdateSize keeps it whenever two tiles fit across and down the
        /// container.
        /// </summary>
        private static readonly Size MosaicItemSize = new Size(773, 388);
        private static readonly Size DetailItemSize = new Size(773, 388);

        /// <summary>
        /// Stays null until Initialize runs, which is why it is not readonly.
        /// </summary>
        private Window m_MainWindow;
        private readonly ISettingsService m_SettingsService;
        private readonly IApplicationContextService m_ApplicationContextService;
        /// <summary>
        /// A single instance that UpdateSize changes in place; every SizeChangedEvent subscriber
        /// receives this same reference.
        /// </summary>
        private readonly AppSizeInfo m_AppSizeInfo = new AppSizeInfo();
        
        public SizeService(ISettingsService settingsService, IApplicationContextService applicationContextService)
        {
            AssertArgumentNotNull(settingsService, "settingsService", "SizeService.ctor");
            AssertArgumentNotNull(applicationContextService, "applicationContextService", "SizeService.ctor");

            m_SettingsService = settingsService;
            m_ApplicationContextService = applicationContextService;

            // subscribe to events
            EventAggregator.GetEvent<CleanResourcesRequestEvent>().Subscribe(OnCleanResourcesRequestEvent);
        }
        
        public AppSizeInfo AppSizeInfo
        {
            get { return m_AppSizeInfo; }
        }
        
        /// <summary>
        /// Reads Application.Current.MainWindow, so the main window must already exist when this is
        /// called.
        /// </summary>
        public void Initialize()
        {
            m_MainWindow = Application.Current.MainWindow;

            // Both arguments are equal, so the window starts at exactly 800x480, the same as its
            // minimum size.
            m_MainWindow.Width = Math.Max(800, 800);
            m_MainWindow.Height = Math.Max(480, 480);
            m_MainWindow.MinWidth = 800;
            m_MainWindow.MinHeight = 480;
            m_MainWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            m_MainWindow.ResizeMode = ResizeMode.NoResize;
            m_MainWindow.WindowStyle = WindowStyle.None;
            // TryFindResource returns null when the style key is missing, which leaves the window
            // without a style instead of throwing.
            m_MainWindow.Style = Application.Current.TryFindResource("DomotouchWindowStyle") as Style;

            m_MainWindow.SizeChanged += OnMainWindowSizeChanged;
            m_MainWindow.LocationChanged += OnMainWindowLocationChanged;

            // Before the first layout pass RenderSize can still be zero, in which case UpdateSize
            // returns early and the SizeChanged handler does the real work later.
            UpdateSize();
        }

        public void SetFullScreen(bool fullscreen)
        {
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                if (fullscreen)
                {
                    m_MainWindow.WindowStyle = WindowStyle.None;
                    m_MainWindow.WindowState = WindowState.Maximized;
                    // Pins explicit Width and Height to the window's current actual size after
                    // maximizing.
                    m_MainWindow.Width = m_MainWindow.ActualWidth;
                    m_MainWindow.Height = m_MainWindow.ActualHeight;
                    AppSizeInfo.IsFullScreen = true;
                }
                else
                {
                    // In windowed mode GetDetailContainerSize subtracts a further 28 by 10 for the
                    // border.
                    m_MainWindow.WindowStyle = WindowStyle.SingleBorderWindow;
                    m_MainWindow.WindowState = WindowState.Normal;
                    AppSizeInfo.IsFullScreen = false;
                }

                UpdateSize();
            }, true);
        }

        public void ToggleFullScreen()
        {
            // A borderless window switches to windowed, any other switches to full screen; because
            // Initialize sets None, the first toggle leaves full screen.
            SetFullScreen(m_MainWindow.WindowStyle != WindowStyle.None);
        }

        #region Computation
        private Size GetDetailContainerSize()
        {
            // Fixed margins are removed from the render size, so 800x480 without a border gives
            // 720x407, and with a border 710x379.
            double width = AppSizeInfo.RenderSize.Width - 80;
            double height = AppSizeInfo.RenderSize.Height - 73;

            if (Application.Current.MainWindow.WindowStyle != WindowStyle.None)
            {
                height -= 28;
                width -= 10;
            }

            return new Size(width, height);
        }
        private Ratio GetRatio(Size size)
        {
            // Returns FourThree whatever size is passed in.
            return Ratio.FourThree;
        }
        #endregion

        #region Methods
        private void UpdateSize()
        {
            // Reads the size from Application.Current.MainWindow rather than from m_MainWindow.
            AppSizeInfo.RenderSize = Application.Current.MainWindow.RenderSize;
            // Skips the update and the event while the window has no measured size yet, so
            // subscribers never receive a zero-sized layout.
            if (AppSizeInfo.RenderSize.Width <= 0 || AppSizeInfo.RenderSize.Height <= 0)
            {
                return;
            }

            AppSizeInfo.ContainerSize = GetDetailContainerSize();

            // With this flag false, every choice below takes the base size, the fixed 258.56 clock
            // height and the 48 menu height.
            bool isLargerScreen = false;

            AppSizeInfo.RibbonItemSize = isLargerScreen ? new Size(RubanItemSize.Width * LargeItemRatio, RubanItemSize.Height * LargeItemRatio) : RubanItemSize;
            AppSizeInfo.ListItemSize = isLargerScreen ? new Size(ListItemSize.Width * LargeItemRatio, ListItemSize.Height * LargeItemRatio) : ListItemSize;
            AppSizeInfo.CameraPreviewItemSize = isLargerScreen ? new Size(CameraPreviewItemSize.Width * LargeItemRatio, CameraPreviewItemSize.Height * LargeItemRatio) : CameraPreviewItemSize;
            AppSizeInfo.CameraArchiveItemSize = isLargerScreen ? new Size(CameraArchiveItemSize.Width * LargeItemRatio, CameraArchiveItemSize.Height * LargeItemRatio) : CameraArchiveItemSize;
            AppSizeInfo.ActionItemSize = isLargerScreen ? new Size(ActionItemSize.Width * LargeItemRatio, ActionItemSize.Height * LargeItemRatio) : ActionItemSize;
            AppSizeInfo.DashboardItemHeight = DashboardItemHeight;
            AppSizeInfo.DashboardClockSize = isLargerScreen ? new Size(DashboardClockSize.Width * LargeItemRatio, 258.56) : DashboardClockSize;
            AppSizeInfo.MainMenuItem = isLargerScreen ? new Size(MainMenuItemSize.Width * LargeItemRatio, MainMenuItemSize.Height * LargeItemRatio) : MainMenuItemSize;
            AppSizeInfo.MainMenuHeight = isLargerScreen ? 68.16 : MainMenuHeight;

            // Two base tiles need 1546x776. If they do not fit, a single enlarged tile is tried,
            // for example a 1000x600 container gets 927.6x465.6. When neither fits, as with
            // 720x407, the base size is used.
            if (MosaicItemSize.Width * 2 <= AppSizeInfo.ContainerSize.Width && MosaicItemSize.Height * 2 <= AppSizeInfo.ContainerSize.Height)
            {
                AppSizeInfo.MosaicItemSize = MosaicItemSize;
            }
            else
            {
                var mosaicItemSize = new Size(MosaicItemSize.Width * PopUpLargeItemRatio, MosaicItemSize.Height * PopUpLargeItemRatio);
                if (mosaicItemSize.Width <= AppSizeInfo.ContainerSize.Width && mosaicItemSize.Height <= AppSizeInfo.ContainerSize.Height)
                {
                    AppSizeInfo.MosaicItemSize = mosaicItemSize;
                }
                else
                {
                    AppSizeInfo.MosaicItemSize = MosaicItemSize;
                }
            }

            AppSizeInfo.PopUpDetailItemSize = isLargerScreen ? new Size(DetailItemSize.Width * PopUpLargeItemRatio, DetailItemSize.Height * PopUpLargeItemRatio) : DetailItemSize;
            AppSizeInfo.AppSizeRatio = GetRatio(AppSizeInfo.RenderSize);

            // Publishes on every successful recompute, including repeated ones with unchanged
            // values.
            EventAggregator.GetEvent<SizeChangedEvent>().Publish(AppSizeInfo);
        }
        #endregion
        
        private void CleanupService()
        {
            EventAggregator.GetEvent<CleanResourcesRequestEvent>().Unsubscribe(OnCleanResourcesRequestEvent);
        }

        /// <summary>
        /// The two update helpers have empty bodies, so the settings save is the only effect.
        /// </summary>
        public void SaveSizeAndPosition()
        {
            UpdateApplicationSize(false);
            UpdateApplicationLocation(false);
            m_SettingsService.Save();
        }
        private void UpdateApplicationSize(bool isStartupMode)
        {
        }
        private void UpdateApplicationLocation(bool isStartupMode)
        {
        }

        #region Event Handler
        /// <summary>
        /// Non-final cleaning requests are ignored; only the final one unsubscribes.
        /// </summary>
        private void OnCleanResourcesRequestEvent(bool isFinalCleaning)
        {
            if (isFinalCleaning)
            {
                CleanupService();
            }
        }
        /// <summary>
        /// Also runs after SetFullScreen changes the window state, which is when the container size
        /// changes.
        /// </summary>
        private void OnMainWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            UpdateSize();
        }
        private void OnMainWindowLocationChanged(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
