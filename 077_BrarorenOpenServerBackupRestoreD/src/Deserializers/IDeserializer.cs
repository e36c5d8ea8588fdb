using System;
using System.Data.SqlServerCe;
using System.Xml.Linq;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;

using log4net;

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Deserializers
{
	/// <summary>
	/// Restores one kind of archive content into the database.
	/// </summary>
	internal interface IDeserializer
	{
		/// <summary>
		/// Restores the given archive content into the database
		/// </summary>
		/// <param name="content">xml data of the archive content</param>
		/// <returns>true if the backup restore succeeded</returns>
		Boolean Deserialize(SqlCeConnection conn, XElement content, String dataPath);
	}
}
