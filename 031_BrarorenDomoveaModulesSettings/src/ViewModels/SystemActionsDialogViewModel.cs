/*
 * Dialog view model offering standby, hibernate and shutdown through an injected
 * IPowerManagementService. Each command first closes the dialog identified by UniqueId, then calls
 * the matching power method; their can-execute checks always return true, so the buttons are never
 * disabled by them.
 */
using System;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    public class SystemActionsDialogViewModel : BrarorenViewModelBase
    {
        #region Fields

        private DelegateCommand m_StandbyCommand;
        private DelegateCommand m_ShutdownCommand;
        private DelegateCommand m_HibernateCommand;

        /// <summary>
        /// The only dependency; assigned once in the constructor and never null afterwards.
        /// </summary>
        private readonly IPowerManagementService m_SystemManagementService;
        
        #endregion

        #region Constructor

        public SystemActionsDialogViewModel(IPowerManagementService systemManagementService)
        {
            // A null service is rejected at construction so the command handlers can call it
            // without checks.
            if (systemManagementService == null)
            {
                throw new ArgumentNullException("systemManagementService");
            }

            m_SystemManagementService = systemManagementService;
        }

        #endregion

        #region Properties

        public DelegateCommand StandbyCommand
        {
            // Commands are created on first read and reused, so bindings always see the same
            // instance.
            get { return m_StandbyCommand ?? (m_StandbyCommand = new DelegateCommand(SetStandbyMode, CanSetStandbyMode)); }
        }

        public DelegateCommand HibernateCommand
        {
            get { return m_HibernateCommand ?? (m_HibernateCommand = new DelegateCommand(SetHibernateMode, CanSetHibernateMode)); }
        }

        public DelegateCommand ShutdownCommand
        {
            get { return m_ShutdownCommand ?? (m_ShutdownCommand = new DelegateCommand(Shutdown, CanShutdown)); }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Always true; the same holds for CanSetHibernateMode and CanShutdown.
        /// </summary>
        private bool CanSetStandbyMode()
        {
            return true;
        }

        private void SetStandbyMode()
        {
            // The dialog is closed before StandBy is requested; the hibernate and shutdown
            // handlers keep the same order.
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, CustomDialogResult.None);

            m_SystemManagementService.StandBy();
        }

        private bool CanSetHibernateMode()
        {
            return true;
        }

        private void SetHibernateMode()
        {
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, CustomDialogResult.None);

            m_SystemManagementService.Hibernate();
        }

        private bool CanShutdown()
        {
            return true;
        }

        private void Shutdown()
        {
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId, false, CustomDialogResult.None);

            m_SystemManagementService.Shutdown();
        }

        #endregion
    }
}
