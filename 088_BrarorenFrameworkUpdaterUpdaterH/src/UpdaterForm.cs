/*
 * Runs a software update from a dialog and shows its progress in four list view rows, one per
 * update step. On load the form builds an UpdateManager from the given parameters, subscribes to
 * its events and starts Update. Its event handlers may run off the UI thread, so each UI helper
 * checks InvokeRequired and re-invokes itself on the UI thread. m_CurrentStep records the last
 * step reported, and each row change is keyed by the step's name. When the update succeeds the
 * form launches the updated product and exits the process. Closing or cancelling while updating
 * asks for confirmation.
 */
using Braroren.Framework.Updater.SoftwareUpdater;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Braroren.Framework.Updater.UpdaterHMI
{
    public partial class UpdaterForm : Form
    {
        /// <summary>
        /// These keys link the ImageList entries to each row's ImageKey.
        /// </summary>
        private const string IMAGE_KEY_SUCCESS = "Success";
        private const string IMAGE_KEY_ERROR = "Error";
        private const string IMAGE_KEY_INPROGRESS = "InProgress";
        private const string IMAGE_KEY_IDLE = "Idle";

        private UpdateManager m_UpdateManager;
        private Dictionary<string, string> m_UpdaterParameters;
        /// <summary>
        /// Starts at default(ProgressStep) on load and changes only in OnProgressChanged;
        /// UpdateListView uses it as the key of the row that gets the result.
        /// </summary>
        private ProgressStep m_CurrentStep;
        /// <summary>
        /// Stays true until the InstallingUpdate step begins.
        /// </summary>
        private bool m_CanCancel = true;
        /// <summary>
        /// Set true just before Update starts and false on completion or cancel;
        /// UpdaterForm_Closing reads it to decide whether closing becomes a cancel request.
        /// </summary>
        private bool m_IsCurrentlyUpdating;
        /// <summary>
        /// Guards the compare-and-set of m_CurrentStep in OnProgressChanged.
        /// </summary>
        private Object m_CurrentStepLockSync = new object();

        private delegate void HideWaitingFormDelegate();
        /// <summary>
        /// These delegates match the helper signatures, so Invoke can call the helpers again on the
        /// UI thread.
        /// </summary>
        private delegate DialogResult ShowMessageBoxDelegate(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        private delegate void UpdateButtonsStateDelegate(bool okEnabled, bool cancelEnabled);
        private delegate void UpdateListViewDelegate(UpdateStepResult resultCurrentStep, ProgressStep newStep);
        private delegate void UpdateProgressBarDelegate(int value);

        /// <summary>
        /// The parameters are only stored here; UpdateManager receives them in UpdaterForm_Load.
        /// </summary>
        public UpdaterForm(Dictionary<string, string> parameters)
        {
            m_UpdaterParameters = parameters;
            InitializeComponent();
            InitializeStepsListView();
            Localize();
            Closing += UpdaterForm_Closing;
            TopMost = true;
        }

        /// <summary>
        /// Each row's key is the ProgressStep name, so Items.Find(step.ToString()) finds it later.
        /// Both the constructor and Load call this method, and Items.Clear keeps the rows from
        /// doubling.
        /// </summary>
        private void InitializeStepsListView()
        {
            var images = new ImageList();
            images.Images.Add(IMAGE_KEY_SUCCESS, Properties.Resources.Success);
            images.Images.Add(IMAGE_KEY_ERROR, Properties.Resources.Error);
            images.Images.Add(IMAGE_KEY_IDLE, Properties.Resources.updateUpcoming);
            images.Images.Add(IMAGE_KEY_INPROGRESS, Properties.Resources.updateSelected);
            m_StepsLV.SmallImageList = images;
            m_StepsLV.Items.Clear();
            ListViewItem item;

            // The empty SubItem added below creates column 1 (SubItems[1]), where UpdateListView
            // writes the step result.
            item = m_StepsLV.Items.Add(ProgressStep.CheckingForRunningProcesses.ToString(), Localization.LocalizationResx.UpdateStepCheckingForRunningProcesses, String.Empty);
            item.ImageKey = IMAGE_KEY_IDLE;
            item.SubItems.Add(String.Empty);

            item = m_StepsLV.Items.Add(ProgressStep.CheckingForUpdate.ToString(), Localization.LocalizationResx.UpdateStepCheckingForUpdate, String.Empty);
            item.ImageKey = IMAGE_KEY_IDLE;
            item.SubItems.Add(String.Empty);

            item = m_StepsLV.Items.Add(ProgressStep.DownloadingUpdate.ToString(), Localization.LocalizationResx.UpdateStepDownloadingUpdate, String.Empty);
            item.ImageKey = IMAGE_KEY_IDLE;
            item.SubItems.Add(String.Empty);

            item = m_StepsLV.Items.Add(ProgressStep.InstallingUpdate.ToString(), Localization.LocalizationResx.UpdateStepInstallingUpdate, String.Empty);
            item.ImageKey = IMAGE_KEY_IDLE;
            item.SubItems.Add(String.Empty);

            // A width of -1 sizes the details column to its longest item text.
            m_StepDetails.Width = -1;
        }

        private void Localize()
        {
            Text = Localization.LocalizationResx.UpdaterTitle;
            m_DescriptionLbl.Text = Localization.LocalizationResx.Description;

            m_CancelBtn.Text = Localization.LocalizationResx.Cancel;
            m_OkBtn.Text = Localization.LocalizationResx.Ok;
        }

        /// <summary>
        /// Handlers are attached before Update is called in Load, so the manager cannot raise an
        /// event before the form is listening.
        /// </summary>
        private void SubscribeToUpdateManagerEvents()
        {
            if (m_UpdateManager != null)
            {
                m_UpdateManager.ProcessMonitorPaused += OnProcessMonitorPaused;
                m_UpdateManager.ProgressChanged += OnProgressChanged;
                m_UpdateManager.UpdateCanceled += OnUpdateCanceled;
                m_UpdateManager.UpdateCompleted += OnUpdateCompleted;
                m_UpdateManager.UpdatePaused += OnUpdatePaused;
            }
        }

        private void UnsubscribeUpdateManagerEvents()
        {
            if (m_UpdateManager != null)
            {
                m_UpdateManager.ProcessMonitorPaused -= OnProcessMonitorPaused;
                m_UpdateManager.ProgressChanged -= OnProgressChanged;
                m_UpdateManager.UpdateCanceled -= OnUpdateCanceled;
                m_UpdateManager.UpdateCompleted -= OnUpdateCompleted;
                m_UpdateManager.UpdatePaused -= OnUpdatePaused;
            }
        }

        /// <summary>
        /// The OK button is enabled only after completion or cancel. It launches the product and
        /// ends the process with exit code 1.
        /// </summary>
        private void m_StartBtn_Click(object sender, EventArgs e)
        {
            m_UpdateManager.RunUpdatedProduct();
            Environment.Exit(1);
        }

        /// <summary>
        /// Invoke blocks until the user closes the box, which lets a worker-thread caller such as
        /// OnUpdatePaused get the DialogResult back.
        /// </summary>
        private DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (this.InvokeRequired)
            {
                var d = new ShowMessageBoxDelegate(ShowMessageBox);
                return (DialogResult)this.Invoke(d, new object[] { text, caption, buttons, icon });
            }
            else
            {
                return MessageBox.Show(text, caption, buttons, icon);
            }
        }

        private void UpdateButtonsState(bool okEnabled, bool cancelEnabled)
        {
            if (this.InvokeRequired)
            {
                var d = new UpdateButtonsStateDelegate(UpdateButtonsState);
                this.Invoke(d, new object[] { okEnabled, cancelEnabled });
            }
            else
            {
                m_OkBtn.Enabled = okEnabled;
                m_CancelBtn.Enabled = cancelEnabled;
            }
        }

        private void UpdateProgressBar(int value)
        {
            if (this.InvokeRequired)
            {
                var d = new UpdateProgressBarDelegate(UpdateProgressBar);
                this.Invoke(d, new object[] { value });
            }
            else
            {
                m_ProgressBar.Value = value;
            }
        }

        /// <summary>
        /// First the row of the previous m_CurrentStep gets its result, then the row of newStep, if
        /// different, is marked in progress. Example: with m_CurrentStep at CheckingForUpdate and
        /// newStep DownloadingUpdate, the first row turns Success and the second InProgress.
        /// Completion and cancel pass the same step, so only the result is written.
        /// </summary>
        private void UpdateListView(UpdateStepResult resultCurrentStep, ProgressStep newStep)
        {
            if (this.InvokeRequired)
            {
                var d = new UpdateListViewDelegate(UpdateListView);
                this.Invoke(d, new object[] { resultCurrentStep, newStep });
            }
            else
            {
                // Find returns an empty array when no row has that key, and then the result part
                // is skipped.
                var currentItem = m_StepsLV.Items.Find(m_CurrentStep.ToString(), false);
                if (currentItem != null && currentItem.Length > 0)
                {
                    ListViewItem itemCurrentStep = m_StepsLV.Items.Find(m_CurrentStep.ToString(), false)[0];
                    ListViewItemStatus status = GetListViewItemStatus(resultCurrentStep);
                    itemCurrentStep.SubItems[1].Text = status.ResultMessage;
                    itemCurrentStep.ImageKey = status.ImageKey;
                }

                if (newStep != m_CurrentStep)
                {
                    // newStep must be one of the four keyed steps, because indexing [0] on an
                    // empty Find result throws.
                    ListViewItem itemBisNow = m_StepsLV.Items.Find(newStep.ToString(), false)[0];
                    itemBisNow.SubItems[1].Text = Localization.LocalizationResx.InProgress;
                    itemBisNow.ImageKey = IMAGE_KEY_INPROGRESS;

                    // Once installing begins, cancelling is turned off for good, both the button
                    // and m_CanCancel, which CancelUpdate checks.
                    if (newStep == ProgressStep.InstallingUpdate)
                    {
                        m_CancelBtn.Enabled = false;
                        m_CanCancel = false;
                    }
                }
            }
        }

        private ListViewItemStatus GetListViewItemStatus(UpdateStepResult result)
        {
            ListViewItemStatus status = new ListViewItemStatus();

            // Only NoError gets the success icon; NoUpdateAvailable and Canceled show the error
            // icon with their own message.
            if (result.ErrorType == UpdateErrorType.NoError)
                status.ImageKey = IMAGE_KEY_SUCCESS;
            else
                status.ImageKey = IMAGE_KEY_ERROR;

            string resultMessage = String.Empty;

            switch (result.ErrorType)
            {
                case UpdateErrorType.NoError:
                    resultMessage = Localization.LocalizationResx.SuccessfullyCompleted;
                    break;

                case UpdateErrorType.NoUpdateAvailable:
                    resultMessage = Localization.LocalizationResx.ProductUpToDate;
                    break;

                case UpdateErrorType.Canceled:
                    resultMessage = Localization.LocalizationResx.UpdateCanceled;
                    break;

                default:
                    // Other error types show the enum name, for example "Error
                    // (InstallerAlreadyRunning)".
                    resultMessage = String.Format("{0} ({1})", Localization.LocalizationResx.Error, result.ErrorType.ToString());
                    break;
            }

            status.ResultMessage = resultMessage;

            return status;
        }

        private void CleanUpdateManager()
        {
            UnsubscribeUpdateManagerEvents();
        }

        /// <summary>
        /// Only InstallerAlreadyRunning is handled; other pause reasons leave the update paused.
        /// The Retry answer resumes the update, and any other answer cancels it.
        /// </summary>
        private void OnUpdatePaused(UpdateErrorType pauseReason)
        {
            switch (pauseReason)
            {
                case UpdateErrorType.InstallerAlreadyRunning:
                    var result = ShowMessageBox(Localization.LocalizationResx.MSIInstallerAlreadyRunning, Localization.LocalizationResx.Error, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.Retry)
                        m_UpdateManager.Resume();
                    else
                        m_UpdateManager.Cancel();
                    break;
            }
        }

        /// <summary>
        /// Clearing the flag first lets a later close go ahead instead of being turned into a
        /// cancel. The final result is written to the current row, and then only OK stays enabled.
        /// </summary>
        private void OnUpdateCompleted(UpdateStepResult result)
        {
            m_IsCurrentlyUpdating = false;
            UpdateListView(result, m_CurrentStep);
            UpdateButtonsState(true, false);
            UpdateProgressBar(0);
            CleanUpdateManager();
            // On success the process exits with code 0 right after launching the updated product,
            // so the error box below is never reached.
            if (result.ErrorType == UpdateErrorType.NoError)
            {
                m_UpdateManager.RunUpdatedProduct();
                Environment.Exit(0);
            }
            else
            {
                ListViewItemStatus status = GetListViewItemStatus(result);
                // The message text is the localized error word followed by the enum name in
                // parentheses.
                string caption = String.Format("{0} ({1})", Localization.LocalizationResx.Error, result.ErrorType);
                ShowMessageBox(caption, Localization.LocalizationResx.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The row, progress bar and buttons are reset the same way as on a failed completion, but
        /// no message box is shown.
        /// </summary>
        private void OnUpdateCanceled()
        {
            m_IsCurrentlyUpdating = false;
            // A cancel is shown as Canceled, so the current row reads the canceled
            // message.
            UpdateListView(new UpdateStepResult(UpdateErrorType.Canceled, null), m_CurrentStep);
            UpdateProgressBar(0);
            UpdateButtonsState(true, false);
            CleanUpdateManager();
        }

        /// <summary>
        /// The progress bar is updated on every report. The list changes only when the step
        /// differs. The previous step is assumed to have succeeded, since a NoError result is
        /// passed. m_CurrentStep is assigned after UpdateListView because that method reads the old
        /// value as the row to finish.
        /// </summary>
        private void OnProgressChanged(ProgressStep step, int progressValue)
        {
            UpdateProgressBar(progressValue);

            lock (m_CurrentStepLockSync)
            {
                if (m_CurrentStep != step)
                {
                    UpdateListView(new UpdateStepResult(UpdateErrorType.NoError, null), step);
                    m_CurrentStep = step;
                }
            }
        }

        /// <summary>
        /// The process list is ignored and the update resumes at once.
        /// </summary>
        private void OnProcessMonitorPaused(List<string> processes)
        {
            m_UpdateManager.Resume();
        }

        /// <summary>
        /// Does nothing after InstallingUpdate has started. After a Yes, it only asks the manager
        /// to cancel; the UI reset happens later in OnUpdateCanceled.
        /// </summary>
        private void CancelUpdate()
        {
            if (m_CanCancel)
            {
                DialogResult result = ShowMessageBox(
                    Localization.LocalizationResx.ClosingFormConfirmation,
                    Localization.LocalizationResx.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (result == DialogResult.Yes)
                {
                    m_CancelBtn.Enabled = false;
                    Cursor.Current = Cursors.WaitCursor;
                    m_UpdateManager.Cancel();
                }
            }
        }

        private void m_CancelBtn_Click(object sender, EventArgs e)
        {
            CancelUpdate();
        }

        /// <summary>
        /// While updating, the close is refused and becomes a cancel request. Otherwise closing
        /// launches the updated product.
        /// </summary>
        private void UpdaterForm_Closing(object sender, CancelEventArgs e)
        {
            if (m_IsCurrentlyUpdating)
            {
                e.Cancel = true;
                CancelUpdate();
            }
            else m_UpdateManager.RunUpdatedProduct();
        }

        /// <summary>
        /// The rows, progress bar and current step are reset before a new manager is built.
        /// </summary>
        private void UpdaterForm_Load(object sender, EventArgs e)
        {
            InitializeStepsListView();
            m_ProgressBar.Value = 0;
            m_CurrentStep = default(ProgressStep);
            try
            {
                m_UpdateManager = new UpdateManager(m_UpdaterParameters);
            }
            catch (ArgumentException)
            {
                MessageBox.Show(
                    String.Format("{0} ({1})", 
                    Localization.LocalizationResx.Error, "UpdaterMissingParameters"), 
                    Localization.LocalizationResx.Error, MessageBoxButtons.OK, MessageBoxIcon.Error
                );
                Environment.Exit(1);
            }
            SubscribeToUpdateManagerEvents();
            // During the update only Cancel is enabled, and the flag is set before Update so a
            // close attempt is treated as a cancel.
            UpdateButtonsState(false, true);
            m_IsCurrentlyUpdating = true;
            m_UpdateManager.Update();
        }
    }
}
