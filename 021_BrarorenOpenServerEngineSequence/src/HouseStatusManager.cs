using System;
using System.Collections.Generic;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;
using log4net;

namespace Braroren.Open.Server.Engine.SequenceEngine
{
    /// <summary>
    /// Holds the current house status. Changing it stores it and raises HouseStatusChangeActions
    /// with the sequences the new status starts (Start set) or stops (Stop set); the status's
    /// Allowed flags decide which sequences may run while it is current. A status stored by anything
    /// else (a client through the home server) raises the same actions.
    /// </summary>
    public class HouseStatusManager
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.SequenceEngine");

        private HouseStatusState m_CurrentHouseStatus;

        public event Action<Dictionary<int, SequenceStatus>> HouseStatusChangeActions;

        public HouseStatusState CurrentHouseStatus
        {
            get { return m_CurrentHouseStatus; }
        }

        public HouseStatusManager()
        {
            HouseStatusBO current = DALAccessor.Instance.DataLayer.GetCurrentHouseStatus();
            if (current != null)
                m_CurrentHouseStatus = current.HouseStatus;
            DALAccessor.Instance.DataLayer.HouseStatusChanged += OnHouseStatusChanged;
        }

        public void ChangeHouseStatus(int houseStatusId)
        {
            try
            {
                // Set before it is stored: the data layer's change event then finds it current
                // and leaves the actions to this call.
                m_CurrentHouseStatus = (HouseStatusState)houseStatusId;
                DALAccessor.Instance.DataLayer.SetCurrentHouseStatus(houseStatusId);
                FireHouseStatusChangeActions(houseStatusId);
            }
            catch (Exception ex)
            {
                logger.Error("HouseStatusManager ChangeHouseStatus " + ex.Message, ex);
            }
        }

        private void OnHouseStatusChanged(ChangeActionEvent sourceEvent, HouseStatusBO source)
        {
            if (source.HouseStatus != m_CurrentHouseStatus)
            {
                try
                {
                    m_CurrentHouseStatus = source.HouseStatus;
                    FireHouseStatusChangeActions((int)source.HouseStatus);
                }
                catch (Exception ex)
                {
                    logger.Error("HouseStatusManager OnHouseStatusChanged " + ex.Message, ex);
                }
            }
        }

        private void FireHouseStatusChangeActions(int houseStatusId)
        {
            var actions = new Dictionary<int, SequenceStatus>();
            DALAccessor.Instance.DataLayer.GetHouseStatusSequencesByID(houseStatusId).ForEach(item =>
            {
                if (item.Stop != 0)
                    actions[item.SequenceId] = SequenceStatus.SEQUENCE_STOPPING;
                else if (item.Start != 0 && item.Allowed)
                    actions[item.SequenceId] = SequenceStatus.SEQUENCE_START;
            });

            if (HouseStatusChangeActions != null)
                HouseStatusChangeActions(actions);
        }

        /// <summary>
        /// A sequence the current status does not list is allowed.
        /// </summary>
        public bool IsSequenceAllowed(int sequenceId)
        {
            HouseStatusSequenceBO item = DALAccessor.Instance.DataLayer.GetHouseStatusSequencesByID((int)m_CurrentHouseStatus)
                .Find(hss => hss.SequenceId == sequenceId);
            return item == null || item.Allowed;
        }

        public void Clean()
        {
            DALAccessor.Instance.DataLayer.HouseStatusChanged -= OnHouseStatusChanged;
            HouseStatusChangeActions = null;
        }
    }
}
