/*
 * Keeps a list of WAV ring tones and plays the chosen one in an endless loop through a WPF
 * MediaPlayer. The list holds a mute entry plus every file under the RingTones folder beside the
 * entry assembly. The constructor configures the watcher, scans the folder, then restores the
 * saved choice from settings, falling back to the first list entry. Watcher callbacks later add,
 * remove or rename entries under the list's SyncRoot lock and report changes through
 * RaiseUpdateRingToneCollection. Assigning CurrentRingTone persists it to the "RingTone" setting,
 * and starting or stopping playback is marshalled to the UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Media;
using Braroren.Domovea.Business.Sip;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using CommonServiceLocator;

namespace Braroren.Domovea.Communication.SipRingTone
{
    public class RingToneService : IRingToneService
    {
        #region Vars

        private const string RINGTONE_EXTENSION_FILE = "wav";
        private const string RINGTONES_DIRECTORY = @"\RingTones\";
        private const string RINGTONE_FILTER = @"*.wav";
        /// <summary>
        /// Relative URI used by the mute entry; URI ring tones skip the file existence check that
        /// path ring tones need.
        /// </summary>
        private static readonly Uri m_UriMuteSound = new Uri(@"/mute.wav", UriKind.Relative);

        private readonly string m_Path;
        /// <summary>
        /// Created with the field and configured once by SetDefaultValueToWatch from the
        /// constructor.
        /// </summary>
        private FileSystemWatcher m_RingToneWatcher = new FileSystemWatcher();
        private RingTone m_CurrentRingTone;
        private ILoggerService m_LoggerService;
        private MediaPlayer m_MediaPlayer;
        private List<RingTone> m_AllRingTones = new List<RingTone>();

        #endregion

        #region Properties

        public RingTone CurrentRingTone
        {
            get
            {
                return m_CurrentRingTone;
            }
            set
            {
                // && binds tighter than ||, so this reads value != null && ((file exists && not
                // URI) || URI); an invalid value is silently ignored and the previous selection
                // kept.
                if (value != null && (File.Exists(value.RingTonePath) && !value.IsRingToneUri || value.IsRingToneUri))
                {
                    m_CurrentRingTone = value;
                    // Every accepted assignment, including the one in the constructor, rewrites
                    // and saves the setting.
                    WriteRingToneInConfFile(m_CurrentRingTone);
                }
            }
        }

        public List<RingTone> AllRingTones
        {
            get
            {
                return m_AllRingTones;
            }
        }

        private ILoggerService LoggerService
        {
            get
            {
                // Resolved once and cached, whereas SettingsService is fetched from the locator on
                // every access.
                return m_LoggerService ?? (m_LoggerService = ServiceLocator.Current.GetInstance<ILoggerService>());
            }
        }

        private ISettingsService SettingsService
        {
            get
            {
                return ServiceLocator.Current.GetInstance<ISettingsService>();
            }
        }

        public bool IsInit { get; private set; }

        #endregion

        #region Constructors

        public RingToneService()
        {
            IsInit = false;
            m_Path = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

            // RINGTONES_DIRECTORY carries both separators, so "<exe dir>" becomes "<exe
            // dir>\RingTones\".
            m_Path = m_Path + RINGTONES_DIRECTORY;

            // The watcher is armed before the scan, so a file appearing meanwhile may be reported
            // twice; AddRingTone's path check drops the duplicate.
            SetDefaultValueToWatch(m_Path);
            FindRingTones();

            string valueSavedInConfFile = ReadRingToneInConfFile();

            // Compares against both forms WriteRingToneInConfFile can store: the file path or the
            // URI's original string.
            CurrentRingTone = AllRingTones.FirstOrDefault(x => (x.RingTonePath == valueSavedInConfFile) || (x.RingToneUri != null && x.RingToneUri.OriginalString == valueSavedInConfFile));

            ////if RingTone is not change, ring tone at index 0 is selected
            if (CurrentRingTone == null)
            {
                RingTone firstInList = AllRingTones.FirstOrDefault();
                // The first entry is normally the mute entry, since FindRingTones adds it before
                // any file.
                CurrentRingTone = firstInList ?? new RingTone(string.Empty);
            }
        }

        #endregion

        #region PlayLoop

        private void PlayLoop(string filename)
        {
            PlayLoop(new Uri(filename));
        }

        private void PlayLoop(Uri uri)
        {
            var timeline = new MediaTimeline(uri);
            // Forever repetition makes the sound loop until Stop calls the clock controller.
            timeline.RepeatBehavior = System.Windows.Media.Animation.RepeatBehavior.Forever;
            MediaClock clock = timeline.CreateClock();

            if (m_MediaPlayer == null)
            {
                m_MediaPlayer = new MediaPlayer();
            }

            // Each call replaces the player's clock, so starting again drops the previous loop
            // rather than layering sounds.
            m_MediaPlayer.Clock = clock;
        }

        private void Stop()
        {
            if (m_MediaPlayer == null)
            {
                m_MediaPlayer = new MediaPlayer();
            }

            // Nothing to stop if no ring tone was ever started, because the clock is only set by
            // PlayLoop.
            if (m_MediaPlayer.Clock != null && m_MediaPlayer.Clock.Controller != null)
            {
                m_MediaPlayer.Clock.Controller.Stop();
            }
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Call this method only one time on application initialization.
        /// </summary>
        /// <param name="path"></param>
        private void SetDefaultValueToWatch(string path)
        {
            m_RingToneWatcher.Path = path;

            // Matches the AllDirectories search in FindRingTones so nested files are tracked as
            // well.
            m_RingToneWatcher.IncludeSubdirectories = true;

            m_RingToneWatcher.EnableRaisingEvents = true;

            m_RingToneWatcher.Filter = RINGTONE_FILTER;

            // These handlers run on thread pool threads, which is why every list change takes the
            // SyncRoot lock.
            m_RingToneWatcher.Created += OnRingToneCreated;
            m_RingToneWatcher.Deleted += OnRingToneDeleted;
            m_RingToneWatcher.Renamed += OnRingToneRenamed;
        }

        private void FindRingTones()
        {
            AddRingToneNone();

            ////get only ringtone with "wav" extension file
            IEnumerable<string> files = Directory.GetFiles(m_Path, "*.*", SearchOption.AllDirectories).Where(s => s.EndsWith(RINGTONE_EXTENSION_FILE, StringComparison.OrdinalIgnoreCase));
            // AddRingTone takes the same lock again; Monitor locks are reentrant so the nesting
            // does not block.
            lock (((ICollection)AllRingTones).SyncRoot)
            {
                foreach (string item in files)
                {
                    // During construction RaiseUpdateRingToneCollection has no subscribers yet, so
                    // these additions raise no event.
                    AddRingTone(item);
                }
            }
        }

        private void WriteRingToneInConfFile(RingTone ringTone)
        {
            // URI ring tones are saved by their original string so the constructor can match them
            // back.
            string pathToWrite = ringTone.IsRingToneUri ? ringTone.RingToneUri.OriginalString : ringTone.RingTonePath;
            SettingsService.SetValue("RingTone", pathToWrite, true);
            SettingsService.Save();
        }

        private string ReadRingToneInConfFile()
        {
            var res = string.Empty;

            res = SettingsService.GetValue("RingTone", res, true);
            return res;
        }

        private void PlaySoundSystemAsRingTone(uint again = 1)
        {
            ThreadingHelper.ExecuteAsyncAction(() =>
            {
                // Post-decrement runs the body exactly "again" times: with 5, five exclamations
                // 500 ms apart, about 2.5 seconds, off the caller's thread.
                while (again-- > 0)
                {
                     System.Media.SystemSounds.Exclamation.Play();
                     Thread.Sleep(500);
                }
            }, null);
        }
        #endregion

        #region IRingToneService Members

        public void StopSelectedRingtone()
        {
            ThreadingHelper.ExecuteOnUiThread(() =>
                                                  {
                                                      Stop();
                                                  });

        }

        public void StartRingtone()
        {
            StartRingtone(CurrentRingTone);
        }

        public void StartRingtone(RingTone ringTone)
        {
            try
            {
                // Same acceptance test as the CurrentRingTone setter; a path ring tone whose file
                // is gone is skipped without logging.
                if (ringTone != null && (File.Exists(ringTone.RingTonePath) && !ringTone.IsRingToneUri || ringTone.IsRingToneUri))
                {
                    ThreadingHelper.ExecuteOnUiThread(() =>
                        {
                            if (ringTone.IsRingToneUri)
                            {
                                PlayLoop(ringTone.RingToneUri);
                            }
                            else
                            {
                                PlayLoop(ringTone.RingTonePath);
                            }
                        });

                }
            }
            catch (Exception)
            {
                LoggerService.Error("Impossible to play ringtone. Please check the ringTone's path");
                PlaySoundSystemAsRingTone(5);
            }
        }

        public void StopRingtone()
        {
            try
            {
                ThreadingHelper.ExecuteOnUiThread(() =>
                                                      {
                                                          Stop();
                                                      });
            }
            catch (Exception ex)
            {
                LoggerService.Error("Impossible to stop ringtone. " + ex.Message);
            }
        }

        public void SaveSelectedAsCurrent(RingTone selectedRingTone)
        {
            // Goes through the setter, so an invalid selection is ignored and a valid one is
            // persisted.
            CurrentRingTone = selectedRingTone;
        }

        /// <summary>
        /// Raised inside the SyncRoot lock, so handlers run while the lock is held and, for watcher
        /// events, on a thread pool thread.
        /// </summary>
        public event RaiseUpdateRingToneCollectionEvent RaiseUpdateRingToneCollection;

        #endregion

        #region File_Creation

        private void AddRingToneNone()
        {
            // The title is passed as a delegate reading the localized resource rather than as a
            // fixed string.
            var ringToneNone = new RingTone(() => OthersResources.NoneF, m_UriMuteSound);
            lock (((ICollection)AllRingTones).SyncRoot)
            {
                m_AllRingTones.Add(ringToneNone);
                if (RaiseUpdateRingToneCollection != null)
                {
                    RaiseUpdateRingToneCollection(ObservableCollectionAction.Add, ringToneNone);
                }
            }
        }
        private void AddRingTone(string fullPath)
        {
            if (!File.Exists(fullPath))
            {
                LoggerService.Error("Unable to find its file.");
                return;
            }

            lock (((ICollection)AllRingTones).SyncRoot)
            {
                // Duplicate detection is an exact, case-sensitive string comparison of full paths.
                if (m_AllRingTones.Exists(x => x.RingTonePath == fullPath))
                {
                    LoggerService.Error("Its rintgone already exists.");
                }
                else
                {
                    var ringTone = new RingTone(fullPath);
                    m_AllRingTones.Add(ringTone);
                    if (RaiseUpdateRingToneCollection != null)
                    {
                        RaiseUpdateRingToneCollection(ObservableCollectionAction.Add, ringTone);
                    }
                }
            }

            LoggerService.Info("Add " + fullPath + " to Ringtones.");
        }
        #endregion

        #region File_Deletion
        private void DeleteRingTone(string fullPath)
        {
            lock (((ICollection)AllRingTones).SyncRoot)
            {
                RingTone ringTone = AllRingTones.FirstOrDefault(x => x.RingTonePath == fullPath);
                if (ringTone != null)
                {
                    m_AllRingTones.Remove(ringTone);

                    // If the removed entry was selected, the setter selects and persists the first
                    // remaining entry before listeners hear of the removal.
                    if (CurrentRingTone.Equals(ringTone))
                    {
                        ////if the ring tone is change, ring tone at index 0 is selected
                        RingTone firstInList = AllRingTones.FirstOrDefault();
                        CurrentRingTone = firstInList ?? new RingTone(string.Empty);
                    }

                    if (RaiseUpdateRingToneCollection != null)
                    {
                        // Raised only when an entry was actually removed; unknown paths just log
                        // an error.
                        RaiseUpdateRingToneCollection(ObservableCollectionAction.Remove, ringTone);
                    }

                    LoggerService.Info("Delete " + fullPath + " to Ringtones.");
                }
                else
                {
                    LoggerService.Error("Unable to find its ringtone.");
                }
            }
        }
        #endregion

        #region File_Renaming

        private void RenameRingTone(string fullPath, RingTone ringTone)
        {
            // The existing object is updated in place and no collection event is raised, so
            // listeners holding it see the new path and title directly.
            ringTone.RingTonePath = fullPath;
            ringTone.SetTitle(fullPath);

            //mise a jour de la ringtone courante
            if (ringTone.RingTonePath == CurrentRingTone.RingTonePath)
                WriteRingToneInConfFile(CurrentRingTone);
        }

        #endregion

        #region Events_Callback
        private void OnRingToneCreated(object source, FileSystemEventArgs e)
        {
            // Reported for any created file matching *.wav; AddRingTone rechecks existence because
            // the file may already be gone.
            AddRingTone(e.FullPath);
        }

        private void OnRingToneDeleted(object source, FileSystemEventArgs e)
        {
            // Removal is by full path, so only entries whose RingTonePath equals the deleted file
            // are affected.
            DeleteRingTone(e.FullPath);
        }

        private void OnRingToneRenamed(object source, RenamedEventArgs e)
        {
            // The lookup and in-place rename happen under the lock so they cannot interleave with
            // concurrent add or delete callbacks.
            lock (((ICollection)AllRingTones).SyncRoot)
            {
                // Looks up by the old path because the entry still holds it until RenameRingTone
                // runs.
                RingTone ringTone = AllRingTones.FirstOrDefault(x => x.RingTonePath == e.OldFullPath);

                if (ringTone != null)
                {
                    RenameRingTone(e.FullPath, ringTone);

                    LoggerService.Info("Rename " + e.OldFullPath + " to " + e.FullPath);
                }
                else
                {
                    LoggerService.Error("Unable to rename " + e.OldFullPath);
                }
            }
        }
        #endregion
    }
}
