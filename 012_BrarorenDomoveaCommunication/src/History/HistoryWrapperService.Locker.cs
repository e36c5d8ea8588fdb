/*
 * Gives the partial HistoryWrapperService class one static lock object, shared by every instance,
 * so code that locks on it runs one thread at a time process-wide.
 */
using System.Diagnostics.Contracts;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.History.Model.WithTariff;
using Braroren.Domovea.Communication.Common;
using Braroren.Domovea.Infrastructure.Interfaces;

namespace Braroren.Domovea.Communication.History
{
    public partial class HistoryWrapperService : CommunicationServiceBase, IHistoryWrapperService
    {
        private static readonly object Locker = new object();
    }
}
