/*
 * Request and result containers for profile items, history items and schedulation definitions,
 * plus a set of target setpoints. The classes only hold data and compute nothing: a caller fills a
 * request, and the answer comes back in a result whose Result property carries the outcome.
 * Several classes pair a list with a Result. Their parameterless constructors differ in whether
 * the list starts empty or stays null, so readers should check before iterating.
 */
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class GetProfileItemsResult  
    {
        public List<ProfileItem> ProfileItems
        {
            get; set;
        }
        public Result RequestResult
        {
            get; set;
        }

        public GetProfileItemsResult()
        {
            // Starting with an empty list lets callers add items straight away without a null
            // check.
            ProfileItems = new List<ProfileItem>();
        }
    }

    public class GetProfileItemsRequest  
    {
        public List<GetProfileItem> GetProfileItems
        {
            get; set;
        }

        public GetProfileItemsRequest()
        {
            GetProfileItems = new List<GetProfileItem>();
        }
    }

    public class SetHistoryItemsRequest  
    {
        public List<Common.BusinessLayer.BusinessObjects.AObjectBO> Items
        {
            get; set;
        }

        /// <summary>
        /// Keeps the caller's list instance, so later changes to that list show through Items.
        /// </summary>
        public SetHistoryItemsRequest(List<Common.BusinessLayer.BusinessObjects.AObjectBO> items)
        {
            Items = items;
        }

        public SetHistoryItemsRequest()
        {
            Items = new List<Common.BusinessLayer.BusinessObjects.AObjectBO>();
        }
    }

    /// <summary>
    /// Each mode has its own unit and value pair, so a float setpoint only makes sense read
    /// together with the unit field next to it.
    /// </summary>
    public class TargetSetpointsData
    {
        public TemperatureUnits ComfortUnitValue;
        public float ComfortSetpointValue;
        public TemperatureUnits StandbyUnitValue;
        public float StandbySetpointValue;
        public TemperatureUnits EcoUnitValue;
        public float EcoSetpointValue;
        public TemperatureUnits BuildingProtectionUnitValue;
        public float BuildingProtectionSetpointValue;

        public TargetSetpointsData() { }
    }

    public class UpdateProfileItemsRequest  
    {
        public List<ProfileItemOperation> ProfileItemOperations
        {
            get; set;
        }

        /// <summary>
        /// Leaves ProfileItemOperations null; only the other constructor sets it.
        /// </summary>
        public UpdateProfileItemsRequest()
        {
        }

        public UpdateProfileItemsRequest(List<ProfileItemOperation> profileItemOperations)
        {
            ProfileItemOperations = profileItemOperations;
        }
    }

    public class SendProfileActionsRequest  
    {
        public List<ProfileAction> ProfileActions { get; set; }

        public SendProfileActionsRequest()
        {
            ProfileActions = new List<ProfileAction>();
        }
    }

    public class UpdateSchedulationDefinitionsResult  
    {
        public List<SchedulationDefinitionOperation> SchedulationDefinitions
        {
            get; set;
        }
        public Result Result
        {
            get; set;
        }

        /// <summary>
        /// Leaves SchedulationDefinitions and Result unset, so both stay null until a producer
        /// assigns them.
        /// </summary>
        public UpdateSchedulationDefinitionsResult()
        {
        }
    }

    public class SchedulationDefinitionOperation
    {
        public SchedulationDefinition Definition { get; set; }

        public ChangeActionEvent Operation { get; set; }

        public SchedulationDefinitionOperation()
        {
        }

        /// <summary>
        /// Pairs one definition with the change to apply to it.
        /// </summary>
        public SchedulationDefinitionOperation(ChangeActionEvent operation, SchedulationDefinition definition)
        {
            Operation = operation;
            Definition = definition;
        }
    }
    
    public class GetSchedulationDefinitionRequest
    {
        public AutomationItemType ObjectType { get; set; }

        public List<Criterion> Criterias { get; set; }

        public GetSchedulationDefinitionRequest()
        {

        }

        public GetSchedulationDefinitionRequest(AutomationItemType objectType, List<Criterion> criterias)
        {
            ObjectType = objectType;
            Criterias = criterias;
        }
    }
}
