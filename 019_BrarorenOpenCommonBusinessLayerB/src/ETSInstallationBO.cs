using System;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// The ETS project of the installation, stored as a file in the database.
    /// </summary>
    [DataContract]
    public class ETSInstallationBO
    {
        public ETSInstallationBO()
        {
        }

        public ETSInstallationBO(Guid id, string name, int fileType, byte[] etsDatabase)
        {
            ID = id;
            Name = name;
            FileType = fileType;
            ETSDatabase = etsDatabase;
        }

        [DataMember]
        public Guid ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Type of the project file.
        /// </summary>
        [DataMember]
        public int FileType { get; set; }

        /// <summary>
        /// Content of the project file.
        /// </summary>
        [DataMember]
        public byte[] ETSDatabase { get; set; }
    }
}
