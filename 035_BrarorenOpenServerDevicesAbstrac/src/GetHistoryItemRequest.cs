/*
 * Contracts for reading history items and the journal and for listing schedulation definitions. A
 * batch request holds several GetHistoryItemRequest entries, each combining Criterion filters, an
 * item type and an IncludeData flag. The result classes pair their list with a Result.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class GetHistoryItemRequest
    {
        public List<Criterion> Criteria
        {
            get; set;
        }

        public HistoryItemType Type
        {
            get; set;
        }

        public bool IncludeData
        {
            get; set;
        }

        /// <summary>
        /// Stores the given criteria list by reference, whereas the parameterless constructor
        /// starts with an empty list.
        /// </summary>
        public GetHistoryItemRequest(List<Criterion> crit, HistoryItemType type, bool includeData)
        {
            Type = type;
            Criteria = crit;
            IncludeData = includeData;
        }

        public GetHistoryItemRequest()
        {
            Criteria = new List<Criterion>();
        }
    }

    public class GetHistoryItemsRequest  
    {
        public List<GetHistoryItemRequest> GetHistoryItems
        {
            get; set;
        }

        public GetHistoryItemsRequest()
        {
            GetHistoryItems = new List<GetHistoryItemRequest>();
        }

        /// <summary>
        /// Uses the caller's list as is, which may be null, unlike the parameterless constructor.
        /// </summary>
        public GetHistoryItemsRequest(List<GetHistoryItemRequest> items)
        {
            GetHistoryItems = items;
        }
    }

    public class GetHistoryItemsResult  
    {
        public List<Common.BusinessLayer.BusinessObjects.AObjectBO> Items
        {
            get; set;
        }

        public Result RequestResult
        { 
            get; set; 
        }

	    /// <summary>
	    /// Starts with an empty Items list but leaves RequestResult null.
	    /// </summary>
	    public GetHistoryItemsResult()
	    {
            Items = new List<Common.BusinessLayer.BusinessObjects.AObjectBO>();
	    }

        public GetHistoryItemsResult(List<Common.BusinessLayer.BusinessObjects.AObjectBO> items, Result res)
        {
            Items = items;
            RequestResult = res;
        }
    }

    public class GetJournalResult
    {
        public List<Common.BusinessLayer.BusinessObjects.MessageItemBO> JournalItems
        {
            get; set;
        }

        public Result RequestResult
        {
            get; set;
        }

        public GetJournalResult()
        {
            JournalItems = new List<Common.BusinessLayer.BusinessObjects.MessageItemBO>();
        }

        public GetJournalResult(List<Common.BusinessLayer.BusinessObjects.MessageItemBO> items, Result res)
        {
            JournalItems = items;
            RequestResult = res;
        }
    }

    public class JournalFiltersRequest  
    {
        public List<Criterion> Criteria
        {
            get; set;
        }

        public JournalFiltersRequest()
        {
            Criteria = new List<Criterion>();
        }
    }

    public class SchedulationDefinition
    {
        public int Id { get; set; }

        public AutomationItemType Type { get; set; }

        public SequenceAction Action { get; set; }

        public Common.BusinessLayer.BusinessObjects.ScheduledTriggerBO  Trigger { get; set; }

        public SchedulationDefinition()
        {
        }

        /// <summary>
        /// Groups the id, automation item type, sequence action and scheduled trigger of one
        /// definition; none of them is checked for null.
        /// </summary>
        public SchedulationDefinition(int id, AutomationItemType type, SequenceAction action, Common.BusinessLayer.BusinessObjects.ScheduledTriggerBO  scheduledTrigger)
        {
            Id = id;
            Type = type;
            Action = action;
            Trigger = scheduledTrigger;
        }
    }

    public class SchedulationDefinitionsResult  
    {
        public List<SchedulationDefinition> SchedulationDefinitions
        {
            get; set;
        }

        public Result Result
        {
            get; set;
        }

        /// <summary>
        /// Leaves both the list and Result null, unlike GetHistoryItemsResult and GetJournalResult,
        /// which start with empty lists.
        /// </summary>
        public SchedulationDefinitionsResult()
        {
        }
    }
}
