/*
 * Declares the data-access contract for notifiers, each looked up by numeric ID or by a type
 * string. Either key can replace a notifier's configuration as a whole XmlDocument, and
 * NotifierChanged reports the changes.
 */
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System.Collections.Generic;
using System.Xml;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.DAL.DALInterfaces
{
    public interface IDALNotifier
    {
        List<NotifierBO> GetNotifierList();

        NotifierBO GetNotifierByID(int notifierID);

        NotifierBO GetNotifierByType(string notifierType);

        void SetNotifier(int notifierID, XmlDocument configuration);

        void SetNotifier(string notifierType, XmlDocument configuration);

        event DataSourceChangedEventHandler<NotifierBO> NotifierChanged;
    }
}
