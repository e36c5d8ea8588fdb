/*
 * Describes a subscription with its tariff details, data type, template and two flags. It can be
 * built from raw values or converted from an existing SubscriptionBO.
 */
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class SubscriptionBOV2 : AObjectBO
    {
        public string Description { get; set; }
        public string DeviceTariffUrn { get; set; }
        public int CurrentTariffId { get; set; }
        public int TariffChangesHistorySize { get; set; }
        public MeasureDataType SubscriptionDataType { get; set; }
        /// <summary>
        /// The constructors store the array reference without copying, so the caller's array and
        /// this property refer to the same bytes.
        /// </summary>
        public byte[] TariffChangesHistory { get; set; }

        public Guid TemplateId { get; set; }

        public bool IsProduction { get; set; }

        public bool IsDefault { get; set; }

        /// <summary>
        /// Leaves every property declared here at its default: null strings and array, zero
        /// numbers, Guid.Empty and false flags.
        /// </summary>
        public SubscriptionBOV2() { }

        /// <summary>
        /// Same as the full constructor, with a null tariff change history.
        /// </summary>
        public SubscriptionBOV2(int id, string name, string description, string deviceTariffUrn, int currentTariffId, int tariffChangesHistorySize, MeasureDataType measuredataType, Guid templateId, bool isProduction, bool isDefault)
            : this(id, name, description, deviceTariffUrn, currentTariffId, tariffChangesHistorySize, measuredataType, null, templateId, isProduction, isDefault)
        {

        }

        /// <summary>
        /// Passes id and name to AObjectBO with an empty third value, then also writes m_ID and
        /// m_Name directly before setting the remaining properties.
        /// </summary>
        public SubscriptionBOV2(int id, string name, string description, string deviceTariffUrn, int currentTariffId, int tariffChangesHistorySize, MeasureDataType measuredataType, byte[] tariffChangesHistory, Guid templateId, bool isProduction, bool isDefault)
            : base(id, name, string.Empty)
        {
            m_ID = id;
            m_Name = name;
            Description = description;
            DeviceTariffUrn = deviceTariffUrn;
            CurrentTariffId = currentTariffId;
            TariffChangesHistorySize = tariffChangesHistorySize;
            SubscriptionDataType = measuredataType;
            TariffChangesHistory = tariffChangesHistory;
            TemplateId = templateId;
            IsProduction = isProduction;
            IsDefault = isDefault;
        }

        /// <summary>
        /// subscription must not be null. The base parameterless constructor runs before these
        /// assignments.
        /// </summary>
        public SubscriptionBOV2(SubscriptionBO subscription)
        {
            m_ID = subscription.ID;
            m_Name = subscription.Name;
            Description = subscription.Description;
            DeviceTariffUrn = subscription.DeviceTariffUrn;
            CurrentTariffId = subscription.CurrentTariffId;
            TariffChangesHistorySize = subscription.TariffChangesHistorySize;
            SubscriptionDataType = subscription.SubscriptionDataType;
            TariffChangesHistory = subscription.TariffChangesHistory;
            TemplateId = subscription.TemplateId;
            // Derived rather than copied: true only when the data type is
            // MeasureDataType.Production, and false for any other type. IsDefault is always false
            // after conversion.
            IsProduction = subscription.SubscriptionDataType == MeasureDataType.Production;
            IsDefault = false;
        }
        
    }
}
