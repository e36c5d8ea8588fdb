using System.Windows;
using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Domovea.Business.Sizing
{
    /// <summary>
    /// Bindable size set for the current screen layout. Each setter raises a change notification
    /// only when the value actually changes, to avoid needless layout passes.
    /// </summary>
    public class AppSizeInfo : NotificationObject
    {
        #region Items

        private Size m_RenderSize;
        private Size m_ContainerSize;
        private Size m_ListItemSize;
        private Size m_RibbonItemSize;
        private Size m_MosaicItemSize;
        private Ratio m_AppSizeRatio;
        private bool m_IsFullScreen;
        private Size m_CameraPreviewItemSize;
        private Size m_ActionItemSize;
        private Size m_CameraArchiveItemSize;
        private double m_DashboardItemHeight;
        private Size m_DashboardClockSize;
        private Size m_MainMenuItemSize;
        private double m_MainMenuHeight;
        private Size m_PopUpDetailItemSize;

        #endregion Items

        #region Properties

        /// <summary>
        /// Gets or sets m_IsFullScreen : IsFullScreen
        /// </summary>
        /// <value>IsFullScreen</value>
        public bool IsFullScreen
        {
            get { return m_IsFullScreen; }

            set
            {
                // The same-value guard, used in every setter here, stops redundant PropertyChanged
                // events and feedback loops with bindings.
                if (m_IsFullScreen == value) { return; }

                m_IsFullScreen = value;
                this.RaisePropertyChanged(() => this.IsFullScreen);
            }
        }

        /// <summary>
        /// Gets or sets m_AppSizeRatio : AppSizeRatio
        /// </summary>
        /// <value>AppSizeRatio</value>
        public Ratio AppSizeRatio
        {
            get { return m_AppSizeRatio; }

            set
            {
                // Compares with the == operator, which for a reference type without an overload
                // means the same instance.
                if (m_AppSizeRatio == value) { return; }

                m_AppSizeRatio = value;
                this.RaisePropertyChanged(() => this.AppSizeRatio);
            }
        }

        /// <summary>
        /// Gets or sets m_RenderSize : RenderSize
        /// </summary>
        /// <value>RenderSize</value>
        public Size RenderSize
        {
            get { return m_RenderSize; }

            set
            {
                // Size equality compares both Width and Height exactly.
                if (m_RenderSize == value) { return; }

                m_RenderSize = value;
                this.RaisePropertyChanged(() => this.RenderSize);
            }
        }

        /// <summary>
        /// Domotic MODE
        /// Size of dashboard clock.
        /// </summary>
        public Size DashboardClockSize
        {
            get { return m_DashboardClockSize; }
            set
            {
                if (m_DashboardClockSize == value)
                {
                    return;
                }

                m_DashboardClockSize = value;
                this.RaisePropertyChanged(() => this.DashboardClockSize);
            }
        }

        /// <summary>
        /// Gets or sets m_ContainerSize : ContainerSize
        /// Available screen application size (without footer)
        /// </summary>
        /// <value>ContainerSize</value>
        public Size ContainerSize
        {
            get { return m_ContainerSize; }

            set
            {
                if (m_ContainerSize == value) { return; }

                m_ContainerSize = value;
                this.RaisePropertyChanged(() => this.ContainerSize);
            }
        }

        /// <summary>
        /// Gets or sets m_ListItemSize : ListItemSize
        /// List Size (spacing included) in mosaic, main view.
        /// </summary>
        /// <value>ListItemSize</value>
        public Size ListItemSize
        {
            get { return m_ListItemSize; }

            set
            {
                if (m_ListItemSize == value) { return; }

                m_ListItemSize = value;
                this.RaisePropertyChanged(() => this.ListItemSize);
            }
        }

        /// <summary>
        /// Gets or sets m_MosaicItemSize : MosaicItemSize
        /// WidgetItem Size (spacing included) in mosaic view.
        /// </summary>
        /// <value>MosaicItemSize</value>
        public Size MosaicItemSize
        {
            get { return m_MosaicItemSize; }

            set
            {
                if (m_MosaicItemSize == value) { return; }

                m_MosaicItemSize = value;
                this.RaisePropertyChanged(() => this.MosaicItemSize);
            }
        }

        /// <summary>
        /// Gets or sets m_CameraArchiveItemSize : CameraArchiveItemSize
        /// Archives playback item size MODE CAMERA.
        /// </summary>
        /// <value>CameraArchiveItemSize</value>
        public Size CameraArchiveItemSize
        {
            get { return m_CameraArchiveItemSize; }

            set
            {
                if (m_CameraArchiveItemSize == value) { return; }

                m_CameraArchiveItemSize = value;
                this.RaisePropertyChanged(() => this.CameraArchiveItemSize);
            }
        }

        /// <summary>
        /// Gets or sets m_DashboardItemHeight : DashboardItemHeight
        /// Dashboard item height - MODE MOSAIC.
        /// </summary>
        /// <value>DashboardItemHeight</value>
        public double DashboardItemHeight
        {
            get { return m_DashboardItemHeight; }

            set
            {
                // An exact double comparison: a NaN value never matches, so setting NaN always
                // notifies.
                if (m_DashboardItemHeight == value) { return; }

                m_DashboardItemHeight = value;
                this.RaisePropertyChanged(() => this.DashboardItemHeight);
            }
        }

        /// <summary>
        /// Gets or sets m_MainMenuItemSize : MainMenuItem
        /// Main menu item size
        /// </summary>
        /// <value>MainMenuItem</value>
        public Size MainMenuItem
        {
            get { return m_MainMenuItemSize; }

            set
            {
                if (m_MainMenuItemSize == value) { return; }

                m_MainMenuItemSize = value;
                this.RaisePropertyChanged(() => this.MainMenuItem);
            }
        }

        /// <summary>
        /// Gets or sets m_MainMenuHeight : MainMenuHeight
        /// Main menu total height
        /// </summary>
        /// <value>MainMenuHeight</value>
        public double MainMenuHeight
        {
            get { return m_MainMenuHeight; }

            set
            {
                if (m_MainMenuHeight == value) { return; }

                m_MainMenuHeight = value;
                this.RaisePropertyChanged(() => this.MainMenuHeight);
            }
        }

        /// <summary>
        /// Gets or sets m_CameraPreviewItemSize : CameraPreviewItemSize
        /// Size of camera preview item in ribbon on main view
        /// </summary>
        /// <value>CameraPreviewItemSize</value>
        public Size CameraPreviewItemSize
        {
            get { return m_CameraPreviewItemSize; }

            set
            {
                if (m_CameraPreviewItemSize == value) { return; }

                m_CameraPreviewItemSize = value;
                this.RaisePropertyChanged(() => this.CameraPreviewItemSize);
            }
        }

        /// <summary>
        /// Gets or sets m_RibbonItemSize : RibbonItemSize
        /// WidgetItem Size (spacing included) in mosaic view on main view
        /// </summary>
        /// <value>RibbonItemSize</value>
        public Size RibbonItemSize
        {
            get { return m_RibbonItemSize; }

            set
            {
                if (m_RibbonItemSize == value) { return; }

                m_RibbonItemSize = value;
                this.RaisePropertyChanged(() => this.RibbonItemSize);
            }
        }

        /// <summary>
        /// Gets or sets m_ActionItemSize : ActionItemSize
        /// Action item Size (spacing included) in mosaic view on popup
        /// </summary>
        /// <value>ActionItemSize</value>
        public Size ActionItemSize
        {
            get { return m_ActionItemSize; }

            set
            {
                if (m_ActionItemSize == value) { return; }

                m_ActionItemSize = value;
                this.RaisePropertyChanged(() => this.ActionItemSize);
            }
        }

        /// <summary>
        /// Gets or sets m_PopUpDetailItemSize : PopUpDetailItemSize
        /// PopUp infor detail item size.
        /// </summary>
        /// <value>PopUpDetailItemSize</value>
        public Size PopUpDetailItemSize
        {
            get { return m_PopUpDetailItemSize; }

            set
            {
                if (m_PopUpDetailItemSize == value) { return; }

                m_PopUpDetailItemSize = value;
                this.RaisePropertyChanged(() => this.PopUpDetailItemSize);
            }
        }

        #endregion Properties
    }
}
