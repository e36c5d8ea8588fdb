/*
 * Contract for serializers that read rows over a connection into an XML content element.
 */
using System.Data.SqlServerCe;
using System.Xml.Linq;

using log4net;

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Serializers
{
    internal interface ISerializer
    {
		XElement Serialize(SqlCeConnection connection, string dataPath);
	}
}
