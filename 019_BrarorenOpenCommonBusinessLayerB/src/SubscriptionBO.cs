/*
 * Holds a subscription's tariff settings: its description, device tariff URN, current tariff, data
 * type, template, and a raw tariff-change history whose size is stored separately. An instance is
 * built in one of three ways: from the empty constructor followed by setters; from the eight- or
 * nine-argument constructors, where the shorter one passes a null history to the longer; or by
 * copying a SubscriptionBOV2 field by field.
 */
using System;

using Braroren.Open.Common.Enumerations;


namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class SubscriptionBO : AObjectBO
    {
        #region Private Fields
        private string m_Description;
        private string m_DeviceTariffUrn;
        private int m_CurrentTariffId;
        /// <summary>
        /// Kept as given; it is not checked against the length of the history array.
        /// </summary>
        private int m_TariffChangesHistorySize;
        private MeasureDataType m_SubscriptionDataType;
        /// <summary>
        /// Null when built through the eight-argument constructor or when never set.
        /// </summary>
        private byte[] m_TariffChangesHistory;
        private Guid m_TemplateId;
        #endregion Private Fields

        #region Public Properties
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        public string DeviceTariffUrn
        {
            get { return m_DeviceTariffUrn; }
            set { m_DeviceTariffUrn = value; }
        }
        public int CurrentTariffId
        {
            get { return m_CurrentTariffId; }
            set { m_CurrentTariffId = value; }
        }
        public int TariffChangesHistorySize
        {
            get { return m_TariffChangesHistorySize; }
            set { m_TariffChangesHistorySize = value; }
        }
        public MeasureDataType SubscriptionDataType
        {
            get { return m_SubscriptionDataType; }
            set { m_SubscriptionDataType = value; }
        }
        public byte[] TariffChangesHistory
        {
            get { return m_TariffChangesHistory; }
            set { m_TariffChangesHistory = value; }
        }
        public Guid TemplateId
        {
            get { return m_TemplateId; }
            set { m_TemplateId = value; }
        } 
        #endregion Public Properties

        #region Constructor
        public SubscriptionBO()
        {
        }

        public SubscriptionBO(int id, string name, string description, string deviceTariffUrn, int currentTariffId, int tariffChangesHistorySize, MeasureDataType measuredataType, Guid templateId)
            : this(id, name, description, deviceTariffUrn, currentTariffId, tariffChangesHistorySize, measuredataType, null, templateId)
        {
        }

        /// <summary>
        /// The base call receives an empty third argument, and the ID and name are then written
        /// again directly to the inherited fields. The history array is stored by reference, so
        /// later changes the caller makes to it are seen here.
        /// </summary>
        public SubscriptionBO(int id, string name, string description, string deviceTariffUrn, int currentTariffId, int tariffChangesHistorySize, MeasureDataType measuredataType, byte[] tariffChangesHistory, Guid templateId) :
            base(id, name, String.Empty)
        {
            m_ID = id;
            m_Name = name;
            m_Description = description;
            m_DeviceTariffUrn = deviceTariffUrn;
            m_CurrentTariffId = currentTariffId;
            m_TariffChangesHistorySize = tariffChangesHistorySize;
            m_SubscriptionDataType = measuredataType;
            m_TariffChangesHistory = tariffChangesHistory;
            m_TemplateId = templateId;
        }

        /// <summary>
        /// Runs the parameterless base constructor and copies the nine subscription values one by
        /// one. A null argument throws NullReferenceException on the first read.
        /// </summary>
        public SubscriptionBO(SubscriptionBOV2 subscription)
        {
            m_ID = subscription.ID;
            m_Name = subscription.Name;
            m_Description = subscription.Description;
            m_DeviceTariffUrn = subscription.DeviceTariffUrn;
            m_CurrentTariffId = subscription.CurrentTariffId;
            m_TariffChangesHistorySize = subscription.TariffChangesHistorySize;
            m_SubscriptionDataType = subscription.SubscriptionDataType;
            m_TariffChangesHistory = subscription.TariffChangesHistory;
            m_TemplateId = subscription.TemplateId;
        } 
        #endregion Constructor
    }
}
