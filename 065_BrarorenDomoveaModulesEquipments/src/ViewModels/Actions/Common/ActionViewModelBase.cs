/*
 * Base view model for actions. It stores an immutable ActionType set at construction and lazily
 * resolves a size service through the service locator. Subclasses override the empty UpdateCulture
 * and UpdateTime hooks when they show culture- or time-dependent data.
 */
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;
using CommonServiceLocator;
using System;
using System.Globalization;


namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common
{
    public abstract class ActionViewModelBase : BrarorenViewModelBase
    {
        //--- MEMBERS ---
        private readonly ActionType m_ActionType;
        /// <summary>
        /// Static, so one instance is resolved and then shared by every action view model.
        /// </summary>
        private static ISizeService m_SizeService;

        //--- CONSTRUCTORS ---
        protected ActionViewModelBase(ActionType actionType)
        {
            m_ActionType = actionType;
        }

        //--- PROPERTIES ---
        public ActionType Type
        {
            get { return m_ActionType; }
        }

        public ISizeService SizeService
        {
            // Resolved from the service locator on first access, so the locator must be configured
            // before this property is read.
            get { return m_SizeService ?? (m_SizeService = ServiceLocator.Current.GetInstance<ISizeService>()); }
        }

        //--- METHODES ---
        public override void Cleanup()
        {
            base.Cleanup();
        }

        public virtual void UpdateCulture(CultureInfo culture)
        {
            // Empty by default : override it in the child class if needed
        }

        public virtual void UpdateTime(DateTime newDateTime)
        {
            // Empty by default : override it in the child class if needed
        }

        //--- FIELDS ---

        protected static readonly GenericSerializer Serializer = new GenericSerializer();
    }
}
