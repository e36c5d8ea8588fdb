// Stand-in for the Domotouch touch-panel API: a panel without hardware. Settings and power states are kept in memory,
// the audio devices keep their volume and mute state, and every power action is reported through the system
// manager's Event (nothing is switched off on this machine). Only the members 012 calls.
using System;
using System.ComponentModel;
using Braroren.Open.Client.SystemManagement.Common;
using Braroren.Open.Client.SystemManagement.Domotouch.Power;
using Braroren.Open.Client.SystemManagement.Domotouch.Settings;

namespace Braroren.Open.Client.SystemManagement.Domotouch
{
    /// <summary>The panel's system manager: its power, settings and touch screen parts.</summary>
    public class DomotouchSystemManager : SystemManager
    {
        private static DomotouchSystemManager s_Instance;

        protected DomotouchSystemManager()
            : base(false)
        {
            Power = new PowerManager();
            Settings = new SettingsManager();
            Touchscreen = new TouchscreenManager();
            Power.Action += action => RaiseEvent(new AManagerEventArgs(Power.ManagerId + "." + action));
        }

        public static DomotouchSystemManager DomotouchInstance
        {
            get { return s_Instance ?? (s_Instance = new DomotouchSystemManager()); }
        }

        public PowerManager Power { get; private set; }

        public SettingsManager Settings { get; private set; }

        public TouchscreenManager Touchscreen { get; private set; }

        public override void Init()
        {
            Power.Init();
            Settings.Init();
            Touchscreen.Init();
            base.Init();
        }
    }

    /// <summary>The panel's touch screen: no calibration tool on a panel without hardware.</summary>
    public class TouchscreenManager : AManager
    {
        public override string ManagerId
        {
            get { return "Touchscreen"; }
        }

        public bool IsCalibrationAvailable
        {
            get { return false; }
        }

        public bool InitCalibration(IntPtr windowHandle)
        {
            return false;
        }

        public bool LaunchCalibration()
        {
            return false;
        }
    }
}

namespace Braroren.Open.Client.SystemManagement.Domotouch.Settings
{
    public enum ELedBehaviours
    {
        AlwaysOff,
        AutomaticOnOff
    }

    public enum ESensorStatus
    {
        Off,
        On
    }

    /// <summary>Wake-up distances, named as 034's DetectionThreshold (mapped by name).</summary>
    public enum EProximityLevels
    {
        Level50Cm = 1,
        Level100Cm = 2,
        Level150Cm = 3,
        Level200Cm = 4
    }

    /// <summary>The panel settings, kept in memory.</summary>
    public class SettingsManager : AManager
    {
        public SettingsManager()
        {
            LedBehaviour = ELedBehaviours.AutomaticOnOff;
            LedValue = 100;
            AmbientLightSensorStatus = ESensorStatus.On;
            BrightnessPercentCurrentValue = 100;
            ProximitySensorStatus = ESensorStatus.On;
            ProximityLevelDisplayThreshold = EProximityLevels.Level100Cm;
        }

        public override string ManagerId
        {
            get { return "Settings"; }
        }

        public ELedBehaviours LedBehaviour { get; set; }

        public double LedValue { get; set; }

        public ESensorStatus AmbientLightSensorStatus { get; set; }

        public double BrightnessPercentCurrentValue { get; set; }

        public ESensorStatus ProximitySensorStatus { get; set; }

        public EProximityLevels ProximityLevelDisplayThreshold { get; set; }
    }
}

namespace Braroren.Open.Client.SystemManagement.Domotouch.Power
{
    /// <summary>Display and stand-by delays, named as 034's TimerDelay (mapped by name).</summary>
    public enum ETimerDelayValues
    {
        DelayNever = 0,
        Delay1Minute = 1,
        Delay2Minutes = 2,
        Delay3Minutes = 3,
        Delay5Minutes = 5,
        Delay10Minutes = 10,
        Delay15Minutes = 15,
        Delay20Minutes = 20,
        Delay25Minutes = 25,
        Delay30Minutes = 30,
        Delay45Minutes = 45,
        Delay1Hour = 60,
        Delay2Hours = 120,
        Delay3Hours = 180,
        Delay4Hours = 240,
        Delay5Hours = 300,
        Delay10Hours = 600
    }

    /// <summary>The panel's power part: the delays and wake-up timer in memory, each action reported by name.</summary>
    public class PowerManager : AManager
    {
        private TimeSpan m_WakeUpTimerValue;

        internal event Action<string> Action;

        public override string ManagerId
        {
            get { return "Power"; }
        }

        public ETimerDelayValues DisplayOffTimeOutDelay { get; set; }

        public ETimerDelayValues StandbyTimeOutDelay { get; set; }

        public bool WakeUpTimerIsEnabled { get; private set; }

        public TimeSpan WakeUpTimerValue
        {
            get { return m_WakeUpTimerValue; }
            set
            {
                m_WakeUpTimerValue = value;
                WakeUpTimerIsEnabled = value > TimeSpan.Zero;
            }
        }

        public void DisableWakeUpTimer()
        {
            WakeUpTimerIsEnabled = false;
        }

        public void DisplayOff()
        {
            Report("DisplayOff");
        }

        public void Hibernate()
        {
            Report("Hibernate");
        }

        public void StandBy()
        {
            Report("StandBy");
        }

        public void Shutdown()
        {
            Report("Shutdown");
        }

        private void Report(string action)
        {
            NotifyPropertyChanged(action);
            Action?.Invoke(action);
        }
    }
}

namespace Braroren.Open.Client.SystemManagement.Domotouch.Audio
{
    /// <summary>The panel's audio devices: line out, loudspeakers and microphone.</summary>
    public class AudioManager : AManager
    {
        public AudioManager()
        {
            Line = new AudioDevice(true);
            Loudspeakers = new AudioDevice(true);
            Microphone = new AudioDevice(false);
        }

        public override string ManagerId
        {
            get { return "Audio"; }
        }

        public AudioDevice Line { get; private set; }

        public AudioDevice Loudspeakers { get; private set; }

        public AudioDevice Microphone { get; private set; }

        public bool IsLineEnabled
        {
            get { return Initialized; }
        }

        public bool IsLoudspeakersEnabled
        {
            get { return Initialized; }
        }

        public bool IsMicrophoneEnabled
        {
            get { return Initialized; }
        }
    }

    /// <summary>One audio device: a volume from 0 to 100 and a mute state.</summary>
    public class AudioDevice : INotifyPropertyChanged
    {
        private const double VolumeStep = 5;

        private double m_Volume = 50;
        private bool m_VolumeMute;

        public AudioDevice(bool isRenderDevice)
        {
            IsRenderDevice = isRenderDevice;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsRenderDevice { get; private set; }

        public double Volume
        {
            get { return m_Volume; }
            set
            {
                m_Volume = Math.Max(0, Math.Min(100, value));
                OnPropertyChanged("Volume");
            }
        }

        public bool VolumeMute
        {
            get { return m_VolumeMute; }
            set
            {
                m_VolumeMute = value;
                OnPropertyChanged("VolumeMute");
            }
        }

        public void IncreaseVolume()
        {
            IncreaseVolume(VolumeStep);
        }

        public void IncreaseVolume(double incrementingValue)
        {
            Volume += incrementingValue;
        }

        public void DecreaseVolume()
        {
            DecreaseVolume(VolumeStep);
        }

        public void DecreaseVolume(double decrementingValue)
        {
            Volume -= decrementingValue;
        }

        /// <summary>Announces every property again (the named one, or all with an empty name).</summary>
        public void Refresh(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
