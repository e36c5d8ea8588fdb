#region Using Directives

using System.Windows.Media;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;

#endregion

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Cameras
{
	/// <summary>
	/// View model used to display a camera preset
	/// </summary>
	public class PresetViewModel : BrarorenViewModelBase
	{
		#region Private fields

		/// <summary>
		/// Camera preset id
		/// </summary>
		private readonly int m_Id;

		/// <summary>
		/// Camera preset order
		/// </summary>
		private readonly int m_Order;

		/// <summary>
		/// Camera preset friendly name
		/// </summary>
		private readonly string m_FriendlyName;

		/// <summary>
		/// Camera uniform resource name
		/// </summary>
		private readonly string m_CameraUrn;

	    /// <summary>
        /// Indicates if the thumbnail is being loaded
        /// </summary>
        private bool m_IsLoadingThumbnail;

        /// <summary>
        /// Camera preset thumbnail
        /// </summary>
        private ImageSource m_Thumbnail;

	    /// <summary>
        /// Goto preset command
	    /// </summary>
        private DelegateCommand m_GotoPresetCommand;

	    /// <summary>
	    /// Cached resource service
	    /// </summary>
	    private ICachedResourceService m_CachedResourceService;

        /// <summary>
        /// Camera service used to communicate with the server
        /// </summary>
        private ICameraWrapperService m_CameraService;
		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id">Camera preset id</param>
		/// <param name="order">Camera preset order</param>
		/// <param name="friendlyName">Camera preset name</param>
		/// <param name="cameraUrn">Camera urn</param>
		public PresetViewModel(int id, int order, string friendlyName, string cameraUrn)
		{
			m_Id = id;
			m_Order = order;
			m_FriendlyName = friendlyName;
			m_CameraUrn = cameraUrn;
		}

		#endregion

		#region Properties

        /// <summary>
        /// GotoPresetCommand
        /// 
        /// <remarks>
        /// Moves the camera to the preset
        /// </remarks>
        /// </summary>
        public DelegateCommand GotoPresetCommand
        {
            // Built on first access and reused afterwards, so a binding always sees the same
            // command instance.
            get { return m_GotoPresetCommand ?? (m_GotoPresetCommand = new DelegateCommand(GotoPreset)); }
        }

        /// <summary>
        /// Camera service used to communicate with the server
        /// </summary>
        protected ICameraWrapperService CameraService
        {
            // Resolved on first use and not in the constructor, so a preset can be built before
            // the service locator is configured.
            get { return m_CameraService ?? (m_CameraService = ServiceLocator.Current.GetInstance<ICameraWrapperService>()); }
        }

	    /// <summary>
	    /// Resource service
	    /// </summary>
	    protected ICachedResourceService ResourceService
	    {
            get { return m_CachedResourceService ?? (m_CachedResourceService = ServiceLocator.Current.GetInstance<ICachedResourceService>()); }
	    }

	    /// <summary>
		/// Thumbnail
		/// </summary>
		public ImageSource Thumbnail
		{
            get
            {
                // A null thumbnail starts a load; the binding gets null now and the real image
                // arrives through the property change raised by the callback.
                if (m_Thumbnail == null)
                {
                    LoadThumbnail();
                }

                return m_Thumbnail;
            }
		}

		/// <summary>
		/// Friendly name
		/// </summary>
		public string FriendlyName
		{
			get { return m_FriendlyName; }
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		public override void Cleanup()
		{
			// Call base cleanup
			base.Cleanup();

			// Release data
			m_Thumbnail = null;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Do the goto preset action
		/// </summary>
		private void GotoPreset()
        {
            // Uses the camera urn and preset id kept from construction; the order and friendly
            // name play no part in moving the camera.
            CameraService.GoToPreset(m_CameraUrn, m_Id);
		}

        /// <summary>
        /// Loads the thumbnail
        /// </summary>
        protected void LoadThumbnail()
        {
            // Both checks keep repeated reads of Thumbnail from starting more than one request
            // while one is still pending.
            if ((m_Thumbnail == null) && (!m_IsLoadingThumbnail))
            {
                m_IsLoadingThumbnail = true;
                // The request is asynchronous, so m_Thumbnail stays null until
                // OnLoadThumbnailCompletedCallback runs.
                ResourceService.GetCameraPresetResourceAsync(m_CameraUrn, m_Id, OnLoadThumbnailCompletedCallback, false);
            }
        }

        /// <summary>
        /// Callback for the time consuming LoadThumbnail action
        /// </summary>
        /// <param name="response">Async service response operation</param>
        private void OnLoadThumbnailCompletedCallback(GenericAsyncServiceResult<ImageSource> response)
        {
            // On fault or null result the method returns before clearing m_IsLoadingThumbnail, so
            // LoadThumbnail starts no new request for this preset after that.
            if ((response.IsFaulted) || (response.Result == null))
            {
                return;
            }

            // A frozen copy can be read from any thread, which the callback thread may need when
            // the image is handed to the UI.
            m_Thumbnail = response.Result.GetAsFrozen() as ImageSource;
            m_IsLoadingThumbnail = false;
            // Raised after the flag is cleared so a binding that reads Thumbnail again finds the
            // image and does not start another load.
            RaisePropertyChanged(() => Thumbnail);
        }

		#endregion
	}
}
