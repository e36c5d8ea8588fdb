/*
 * Declares the data-access contract for the journal, a store of MessageItemBO entries. Entries can
 * be read or deleted as a whole or filtered by item type, category, severity, source or date, and
 * are added in batches. Several overloads share a name and differ only by parameter type, so an
 * int argument selects the ID overload and a DateTime selects the date overload.
 */
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.DAL.DALInterfaces
{
    public interface IDALJournal
    {
        void ClearJournalItems();

        List<MessageItemBO> GetJournalItems();

        List<MessageItemBO> GetJournalItems(JournalItemType type);

        List<MessageItemBO> GetJournalItems(int ID);

        List<MessageItemBO> GetLastJournalItems(int count);

        List<MessageItemBO> GetJournalItemsByCategory(JournalCategory category);

        List<MessageItemBO> GetJournalItems(Severity severity);

        List<MessageItemBO> GetJournalItemsBySource(string source);

        List<MessageItemBO> GetJournalItems(DateTime date);

        void AddJournalItem(List<MessageItemBO> messages);

        void RemoveJournalItem(int journalItemsID);

        void RemoveJournalItems(List<int> journalItems);

        void RemoveJournalItems(JournalItemType type);

        void RemoveJournalItems(Severity severity);

        void RemoveJournalItems(DateTime date);

        void RemoveJournalItemsByCategory(JournalCategory category);

        void RemoveJournalItemsBySource(string source);
        /// <summary>
        /// Alerts to acknowledge are passed as message objects rather than IDs.
        /// </summary>
        void AcknowledgeAlerts(List<MessageItemBO> alerts);
    }
}
