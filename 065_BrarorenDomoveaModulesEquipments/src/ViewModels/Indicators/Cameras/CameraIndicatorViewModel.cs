/*
 * Maintains a periodically refreshed thumbnail and the connection settings for a camera indicator.
 * ApplyProperties copies device properties into the camera fields and asks for a refresh when any
 * of them change, and a dispatcher timer, started and stopped by Play and Stop, asks again every
 * five seconds. RefreshThumbnail fetches through ICameraWrapperService only when CanRefresh allows
 * it. It decodes the returned stream into a small frozen bitmap, then publishes the bitmap and a
 * ThumbnailState on the UI thread. IsBusy, the last call time and the thumbnail-requested flag are
 * shared by these paths and limit them to one fetch in flight and one start per period.
 */
using System.Windows.Media.Imaging;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using System.Windows.Threading;
using Braroren.Domovea.Modules.Equipments.Models;
using System;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Cameras
{
    /// <summary>
    /// Indicator viewmodel for a camera
    /// </summary>
    public class CameraIndicatorViewModel : DeviceIndicatorViewModelBase
    {
        /// <summary>
        /// Pixel size the thumbnail is decoded to in both width and height, which keeps the decoded
        /// bitmap small.
        /// </summary>
        private const int ThumbnailSize = 200;
        private readonly DispatcherTimer m_ThumbnailTimer;
        private ThumbnailState m_State;
        /// <summary>
        /// Set by reading Thumbnail or by activating the indicator, and cleared on deactivation.
        /// CanRefresh refuses to fetch while it is false.
        /// </summary>
        private bool m_IsThumbnailRequested;
        private string m_StillImageUrl;
        private string m_MotionImageUrl;
        /// <summary>
        /// Time the last fetch started; it is compared with m_RefreshPeriod to allow at most one
        /// start per five seconds.
        /// </summary>
        private DateTime m_LastRefreshCall;
        private readonly TimeSpan m_RefreshPeriod = TimeSpan.FromSeconds(5);
        private BitmapImage m_Thumbnail;

        private readonly ICameraWrapperService m_CameraWrapperService;

        #region ctors

        public CameraIndicatorViewModel( CameraItem info, ICameraWrapperService cameraWrapperService )
            : base( info.Urn, IndicatorType.Camera )
        {
            ThrowHelper.TryIfNullThrowArgumentNullException( cameraWrapperService, "cameraWrapperService" );

            m_CameraWrapperService = cameraWrapperService;
            // MinValue makes the first elapsed-time check pass, since any current time minus
            // MinValue exceeds five seconds.
            m_LastRefreshCall = DateTime.MinValue;

            State = ThumbnailState.Loading;

            // Ticks every refresh period at background priority on ThreadingHelper.Dispatcher.
            // Each tick only calls RefreshThumbnail, which CanRefresh may still turn down.
            m_ThumbnailTimer = new DispatcherTimer( m_RefreshPeriod, DispatcherPriority.Background, OnTimerTick, ThreadingHelper.Dispatcher );
        }

        #endregion

        protected ICameraWrapperService CameraService
        {
            get { return m_CameraWrapperService; }
        }

        #region Properties
        public BitmapImage Thumbnail 
        {
            get 
            { 
                // Hack to avoid to bind on the Thumbnail Property for refresh.
                // We know that if we call thumbnail, it is because we desire to refresh.
                m_IsThumbnailRequested = true;
                if( m_Thumbnail == null )
                {
                    bool tmp = this.IsBusy;
                }
                return m_Thumbnail;
            }
        }

        public ThumbnailState State
        {
            get
            {
                return m_State;
            }
            private set
            {
                if( m_State == value )
                {
                    return;
                }

                m_State = value;
                RaisePropertyChanged( ( ) => State );
            }
        }

        public string Login
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        public string IPAddress
        {
            get;
            set;
        }

        public string Port
        {
            get;
            set;
        }

        public string IsSIPDoorphone
        {
            get;
            set;
        }

        public string StillImageUrl
        {
            get
            {
                return m_StillImageUrl;
            }
            set
            {
                if( m_StillImageUrl == value )
                {
                    return;
                }

                m_StillImageUrl = value;
                RaisePropertyChanged( ( ) => StillImageUrl );
            }
        }

        public string MotionImageUrl
        {
            get
            {
                return m_MotionImageUrl;
            }
            set
            {
                if( m_MotionImageUrl == value )
                {
                    return;
                }

                m_MotionImageUrl = value;
                RaisePropertyChanged( ( ) => MotionImageUrl );
            }
        }

        /// <summary>
        /// These capabilities are fixed: the pan, tilt, zoom, preset and patrol flags return true
        /// and PresetNumber returns 0, whatever the device properties say.
        /// </summary>
        public bool PanEnabled
        {
            get
            {
                return true;
            }
        }

        public bool TiltEnabled
        {
            get
            {
                return true;
            }
        }

        public bool ZoomEnabled
        {
            get
            {
                return true;
            }
        }

        public bool PresetEnabled
        {
            get
            {
                return true;
            }
        }

        public bool PatrolEnabled
        {
            get
            {
                return true;
            }
        }

        public int PresetNumber
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Credentials count as needed whenever Login is non-empty; Password is not checked.
        /// </summary>
        public bool AuthenticateNeeded
        {
            get
            {
                return !string.IsNullOrEmpty( Login );
            }
        }

        public TimeSpan JumpDelay
        {
            get;
            set;
        }

        /// <summary>
        ///  Refresh the thumbnail. The thumbnail isn't refreshed more than once per refresh period
        /// </summary>
        private void RefreshThumbnail()
        {
            if( !CanRefresh() )
            {
                return;
            }

            var thumbUrl = StillImageUrl;

            //Specific handling for IP doorphone
            if (IsSIPDoorphone == "1")
            {
                // For a SIP doorphone, StillImageUrl is treated as a path and prefixed with an
                // http scheme, IPAddress, a colon and Port. Any other IsSIPDoorphone value,
                // including null, uses StillImageUrl as it stands.
                thumbUrl = "http://" + IPAddress + ":" + Port + StillImageUrl;
            }
            // Empty credentials become null, so the service receives no value rather than an empty
            // string; a null Login or Password stays null.
            var username = Login == string.Empty ? null : Login;
            var password = Password == string.Empty ? null : Password;

            // With no URL nothing is fetched and neither IsBusy nor the refresh time changes, so
            // State keeps its current value, which is Loading at first.
            if( !string.IsNullOrEmpty( thumbUrl ) )
            {
                // IsBusy is raised and the time stamped before the call, so timer ticks and
                // property changes that arrive meanwhile fail CanRefresh. Only the UI-thread
                // continuation below clears IsBusy.
                IsBusy = true;
                m_LastRefreshCall = DateTime.Now;

                CameraService.GetThumbnailAsync( thumbUrl, username, password, response =>
                {
                    BitmapImage thumb = null;
                    if( response.Result != null )
                    {
                        // The stream is disposed when this block ends. That works because the
                        // OnLoad cache option makes EndInit read the whole image up front.
                        using( var stream = response.Result )
                        {
                            // Using DecodePixel to avoid memory consumption (cause it's a thumbnail)
                            if( !response.IsFaulted && stream != null && stream.Length > 0 )
                            {
                                try
                                {
                                    thumb = new BitmapImage();
                                    thumb.BeginInit();
                                    thumb.DecodePixelWidth = ThumbnailSize;
                                    thumb.DecodePixelHeight = ThumbnailSize;
                                    thumb.CacheOption = BitmapCacheOption.OnLoad; //Cache the Bitmap in one operation at the begin rather then on UI needing
                                    thumb.StreamSource = stream;
                                    thumb.EndInit();
                                    // Freezing lets the bitmap be used on the UI thread even
                                    // though it was built inside this callback.
                                    if( thumb.CanFreeze )
                                        thumb.Freeze();
                                }
                                catch( Exception e )
                                {
                                    // A decoding failure is logged and leaves thumb null, so it
                                    // ends in the Error state just like a missing, faulted or
                                    // empty stream.
                                    Logger.Error( "Cannot display Thumbnail - " + e.Message );
                                    thumb = null;
                                }
                            }
                            else
                            {
                                Logger.Debug( "Cannot get Thumbnail" );
                            }
                        }
                    }

                    // Publishes the result on the UI thread: a null thumb gives Error, otherwise
                    // Ready. Raising Thumbnail makes bindings re-read the getter, which sets
                    // m_IsThumbnailRequested again so later timer ticks may refresh.
                    ThreadingHelper.ExecuteOnUiThread( ( ) =>
                    {
                        if (thumb == null)
                        {
                            State = ThumbnailState.Error;
                        }
                        else
                        {
                            State = ThumbnailState.Ready;
                        }
                        m_Thumbnail = thumb;
                        RaisePropertyChanged(() => Thumbnail);

                        //Enable a new Refresh
                        IsBusy = false;
                    }, true );
                }, true );
            }
        }

        /// <summary>
        /// Play and Stop only start and stop the timer; refreshes triggered by ApplyProperties or
        /// by activation happen regardless.
        /// </summary>
        public void Play()
        {
            m_ThumbnailTimer.Start();
        }

        public void Stop()
        {
            m_ThumbnailTimer.Stop();
        }

        private bool CanRefresh()
        {
            // All four conditions must hold: not busy, active, thumbnail requested, and at least
            // five seconds since the last start. For example, a call 3 seconds after the previous
            // start returns false even when idle.
            return !IsBusy && IsActive && m_IsThumbnailRequested && ( DateTime.Now - m_LastRefreshCall ) >= m_RefreshPeriod;
        }

        #endregion

        #region Public methods
        public override void Cleanup()
        {
            // Stopping the timer and detaching OnTimerTick drops the timer's reference to this
            // view model before the base cleanup runs.
            Stop();
            
            m_ThumbnailTimer.Tick -= OnTimerTick;
            m_Thumbnail = null;
            base.Cleanup();
        }

        public override void ApplyProperties( DeviceProperties properties )
        {
            // Base properties are applied first. Each recognised key below updates its field only
            // when the value differs, and any such change marks the thumbnail for refresh.
            base.ApplyProperties( properties );

            var refreshUrl = false;
            string propertyValue;
            if( properties.Properties.TryGetValue( "StillImageUrl", out propertyValue ) )
            {
                if( StillImageUrl != propertyValue )
                {
                    refreshUrl = true;
                    StillImageUrl = propertyValue; 
                }
            }

            if( properties.Properties.TryGetValue( "Login", out propertyValue ) )
            {
                // Login and Password are percent-decoded before comparison, so "a%40b" is compared
                // and stored as "a@b".
                string decodedLogin = Uri.UnescapeDataString( propertyValue );
                if( Login != decodedLogin )
                {
                    refreshUrl = true;
                    Login = decodedLogin;
                }
            }

            if( properties.Properties.TryGetValue( "Password", out propertyValue ) )
            {
                string decodedPassword = Uri.UnescapeDataString( propertyValue );
                if( Password != decodedPassword )
                {
                    refreshUrl = true;
                    Password = decodedPassword;
                }
            }

            if( properties.Properties.TryGetValue( "MotionImageUrl", out propertyValue ) )
            {
                if( MotionImageUrl != propertyValue )
                {
                    refreshUrl = true;
                    MotionImageUrl = propertyValue;
                }
            }

            // JumpDelay is deserialized every time the key is present and never triggers a
            // refresh.
            if( properties.Properties.TryGetValue( "JumpDelay", out propertyValue ) )
            {
                JumpDelay = Serializer.Deserialize<TimeSpan>( propertyValue );
            }

            // The address and doorphone flag are read under the keys "IpAddress" and
            // "IsSipDoorphone", whose casing differs from the property names they fill.
            if( properties.Properties.TryGetValue( "IpAddress", out propertyValue ) )
            {
                if (IPAddress != propertyValue) 
                {
                    refreshUrl = true;
                    IPAddress = propertyValue;
                }
            }

            if (properties.Properties.TryGetValue("Port", out propertyValue))
            {
                if (Port != propertyValue)
                {
                    refreshUrl = true;
                    Port = propertyValue;
                }
            }

            if (properties.Properties.TryGetValue("IsSipDoorphone", out propertyValue))
            {
                if (IsSIPDoorphone != propertyValue)
                {
                    refreshUrl = true;
                    IsSIPDoorphone = propertyValue;
                }
            }

            // A change only requests a refresh, and CanRefresh may still refuse it, for example
            // within five seconds of the previous fetch. In that case a later timer tick can pick
            // it up while the timer runs.
            if( refreshUrl )
            {
                RefreshThumbnail();
            }
        }

        #endregion


        private void OnTimerTick( object sender, EventArgs e )
        {
            RefreshThumbnail();
        }


        /// <summary>
        /// Activation sets the requested flag and deactivation clears it, and a refresh is
        /// attempted either way; after deactivation the cleared flag makes CanRefresh refuse it.
        /// </summary>
        protected override void OnIsActiveChanged( bool isActiveState )
        {
            base.OnIsActiveChanged( isActiveState );
            if( !isActiveState )
            {
                m_IsThumbnailRequested = false;
            }
            else
            {
                m_IsThumbnailRequested = true;
                
            }
            RefreshThumbnail();
        }

    }
}
