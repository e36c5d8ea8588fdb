/*
 * Declares the data-access contract for log entries, which are stored as MessageItemBO like the
 * journal but filtered by an int priority ID; AddLogItem returns the created entry.
 */
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.DAL.DALInterfaces
{
    public interface IDALLog
    {
        void ClearLogs();

        List<MessageItemBO> GetLogs();

        List<MessageItemBO> GetLastLogs(int count);

        List<MessageItemBO> GetLogsByPriority(int priorityID);

        MessageItemBO AddLogItem(string messageLabel, string messageContent, DateTime date, int priorityID);

        void RemoveLog(int logsID);

    }
}
