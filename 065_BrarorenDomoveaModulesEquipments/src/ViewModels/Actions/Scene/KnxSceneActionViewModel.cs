/*
 * Drives a KNX scene action. PlaySceneCommand sends "Launch" for the device's Urn. LearnCommand
 * first asks the user to confirm through DialogBoxService, then sends "Learn". Learning is enabled
 * only when the "AllowLearning" metadata has parsed to true, and changing IsLearnEnabled
 * re-queries the learn command so bound controls follow. Both ApplyProperties overloads read
 * "AllowLearning" and "SceneID" from metadata; only the DeviceProperties one also runs the base
 * handling.
 */
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Commands;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Scene
{
    public class KnxSceneActionViewModel : DeviceActionViewModelBase
    {
        #region Members

        /// <summary>
        /// Starts false, so learning stays disabled until metadata turns it on.
        /// </summary>
        private bool m_IsLearnEnabled;

        private DelegateCommand m_LearnCommand;

        private DelegateCommand m_PlaySceneCommand;

        /// <summary>
        /// Scene number from the "SceneID" metadata. It is exposed for binding and is not sent by
        /// either command here.
        /// </summary>
        private int m_SceneId;

        #endregion

        #region Constructor

        /// <summary>
        /// The public entry fixes the action type to ActionType.KnxScene. The protected overload
        /// lets a subclass pass its own type.
        /// </summary>
        public KnxSceneActionViewModel(string urn)
            : this(urn, ActionType.KnxScene)
        {
        }

        protected KnxSceneActionViewModel(string urn, ActionType type)
            : base(urn, type)
        {
        }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the PlayScene command.
        /// </summary>
        /// <value>The PlayScene command.</value>
        public DelegateCommand PlaySceneCommand
        {
            get
            {
                // No CanExecute delegate is supplied, so the play command is always enabled.
                return m_PlaySceneCommand ?? (m_PlaySceneCommand = new DelegateCommand(PlayScene));
            }
        }

        public DelegateCommand LearnCommand
        {
            get
            {
                // The enabled state comes from CanLearn, which reads m_IsLearnEnabled.
                return m_LearnCommand ?? (m_LearnCommand = new DelegateCommand(Learn, CanLearn));
            }
        }

        #endregion

        #region Properties

        public bool IsLearnEnabled
        {
            get
            {
                return m_IsLearnEnabled;
            }
            set
            {
                if (m_IsLearnEnabled == value)
                {
                    return;
                }
                m_IsLearnEnabled = value;
                RaisePropertyChanged(() => IsLearnEnabled);
                // Without this call, a bound learn button would keep its old enabled state after a
                // metadata change.
                LearnCommand.RaiseCanExecuteChanged();
            }
        }

        public int SceneId
        {
            get
            {
                return m_SceneId;
            }
            set
            {
                if (m_SceneId == value)
                {
                    return;
                }
                m_SceneId = value;
                RaisePropertyChanged(() => SceneId);
            }
        }

        #endregion

        #region Overrides of ActionViewModelBase

        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
        }

        #endregion

        #region Private methods

        private void PlayScene()
        {
            // No parameters are sent, and the returned value is not used.
            DeviceService.SendDeviceActionAsync(Urn, "Launch", null);
        }

        private void Learn()
        {
            // The device action is sent only from the dialog callback, and only for
            // CustomDialogResult.Yes. Any other answer sends nothing.
            DialogBoxService.ShowYesNo(DevicesResources.SceneLearnConfirmationTitle, DevicesResources.SceneLearnConfirmation, res =>
                                                                {
                                                                    if (res == CustomDialogResult.Yes)
                                                                    {
                                                                        DeviceService.SendDeviceActionAsync(Urn, "Learn", null);
                                                                    }
                                                                });
        }

        private bool CanLearn()
        {
            // Changing IsLearnEnabled raises CanExecuteChanged, so a bound button picks up the
            // new value.
            return m_IsLearnEnabled;
        }

        #endregion

        #region Overrides of ActionViewModelBase

        /// <summary>
        /// Applies the properties.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public override void ApplyProperties(DeviceProperties properties)
        {
            bool isLearnEnabled;
            // Uses bool.TryParse, so "True" or "false" in any letter case parse. A value like "1"
            // fails and leaves the flag unchanged.
            if (properties.Metadata.ContainsKey("AllowLearning") &&
                bool.TryParse(properties.Metadata["AllowLearning"], out isLearnEnabled))
            {
                IsLearnEnabled = isLearnEnabled;
            }

            int sceneId;
            // A missing or non-numeric "SceneID" keeps the previous scene number.
            if (properties.Metadata.ContainsKey("SceneID") &&
                int.TryParse(properties.Metadata["SceneID"], out sceneId))
            {
                SceneId = sceneId;
            }
            // Base handling runs after both scene fields have been applied.
            base.ApplyProperties(properties);
        }

        /// <summary>
        /// Uses the same parsing as the DeviceProperties overload, but reads the metadata
        /// collection directly and does not call base.
        /// </summary>
        public override void ApplyProperties(MetadataCollection metadata)
        {
            bool isLearnEnabled;
            if (metadata.ContainsKey("AllowLearning") &&
                bool.TryParse(metadata["AllowLearning"], out isLearnEnabled))
            {
                IsLearnEnabled = isLearnEnabled;
            }

            int sceneId;
            if (metadata.ContainsKey("SceneID") &&
                int.TryParse(metadata["SceneID"], out sceneId))
            {
                SceneId = sceneId;
            }
        }

        #endregion
    }
}
