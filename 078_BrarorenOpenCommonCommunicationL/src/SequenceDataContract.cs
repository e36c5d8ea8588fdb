namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract que will exchange the Sequence between client and server.
    /// </summary>
    [DataContract]
    public class SequenceDataContract
    {
        /// <summary>
        /// ID Sequence
        /// </summary>
        [DataMember]
        public int ID;

        /// <summary>
        /// Sequence Name
        /// </summary>
        [DataMember]
        public string Name;

        /// <summary>
        /// Sequence Icon
        /// </summary>
        [DataMember]
        public string Icon;

        /// <summary>
        /// Sequence Description
        /// </summary>
        [DataMember]
        public string Description;

        /// <summary>
        /// Sequence status
        /// </summary>
        [DataMember]
        public SequenceStatus Status;

        /// <summary>
        /// Sequence mode
        /// </summary>
        [DataMember]
        public SequenceMode Mode;

        /// <summary>
        /// Visibility
        /// </summary>
        [DataMember]
        public int PublicationScope;

        /// <summary>
        /// All groups of a sequence
        /// </summary>
        [DataMember]
        public List<int> GroupID = new List<int>();

        /// <summary>
        /// Initializes a new instance of the <see cref="SequenceDataContract"/> class.
        /// Default (empty) Constructor
        /// </summary>
        public SequenceDataContract()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SequenceDataContract"/> class.
        /// Copy Constructor
        /// </summary>
        /// <param name="status">Status Sequence</param>
        /// <param name="ID">ID Sequence</param>
        /// <param name="Name">Name Sequence</param>
        /// <param name="Icon">Icon Sequence</param>
        /// <param name="Description">Description Sequence</param>
        /// <param name="GroupID">ID Group of Sequence</param>
        /// <param name="PublicationScope">Visibility of a sequence</param>
        /// <param name="mode">Sequence in mode Immediate or scheduled</param>
        public SequenceDataContract(int ID, string Name, string Icon, string Description, List<int> GroupID, int PublicationScope, SequenceStatus status, SequenceMode mode)
        {
            // The parameters are capitalised like the fields, so the this. prefix is what makes
            // each line assign the field rather than the parameter to itself. Removing the prefix
            // would leave every field at its default without any compile error.
            this.ID = ID;
            this.Name = Name;
            this.Icon = Icon;
            this.Description = Description;
            // The caller's list is stored by reference, not copied, so later changes by the caller
            // appear in this contract. Passing null replaces the empty list from the field
            // initialiser, and GroupID then stays null.
            this.GroupID = GroupID;
            this.Status = status;
            this.Mode = mode;
            // PublicationScope is a plain int, so no range is enforced here. Valid values are
            // whatever sender and receiver agree on.
            this.PublicationScope = PublicationScope;
        }
    }

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange a list of sequences between client and server.
    /// </summary>
    [DataContract]
    public class SequenceListDataContract
    {
        /// <summary>
        /// List of sequences as items of the list
        /// </summary>
        [DataMember]
        public List<SequenceDataContract> Items;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange a list of scheduled sequences between client and server.
    /// </summary>
    [DataContract]
    public class ScheduledSequenceListDataContract
    {
        /// <summary>
        /// List of sequence instances as items of the list
        /// </summary>
        [DataMember]
        public List<SequenceInstanceDataContract> Items;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract que will exchange the State of a Sequence between client and server.
    /// </summary>
    [DataContract]
    public class SequenceStateDataContract
    {
        /// <summary>
        /// Sequence Status
        /// </summary>
        [DataMember]
        public SequenceStatus Status;

        /// <summary>
        /// Sequence Id
        /// </summary>
        [DataMember]
        public int SequenceID;

        /// <summary>
        /// Sequence name
        /// </summary>
        [DataMember]
        public string Name;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange the Ephemerides between client and server.
    /// </summary>
    [DataContract]
    public class EphemerideDataContract
    {
        /// <summary>
        /// Ephemeride Date
        /// </summary>
        [DataMember]
        public DateTime Date;

        /// <summary>
        /// Ephemeride noon time
        /// </summary>
        [DataMember]
        public DateTime NoonTime;

        /// <summary>
        /// Ephemeride midnight time
        /// </summary>
        [DataMember]
        public DateTime MidnightTime;

        /// <summary>
        /// Ephemeride sunrise time
        /// </summary>
        [DataMember]
        public DateTime SunriseTime;

        /// <summary>
        /// Ephemeride sunset time
        /// </summary>
        [DataMember]
        public DateTime SunsetTime;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    ///  [WCF CLIENT|SERVER] Contract that will exchange the information Sequence Enable between client and server.
    /// </summary>
    [DataContract]
    public class SequenceEnableDataContract
    {
        /// <summary>
        /// Sequence is enable
        /// </summary>
        [DataMember]
        public bool IsEnable;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract que will exchange the Global State of a Sequence between client and server.
    /// </summary>
    [DataContract]
    public class SequenceGlobalStateDataContract
    {
        /// <summary>
        /// Sequence Status
        /// </summary>
        [DataMember]
        public SequenceStatus Status;

        /// <summary>
        /// Sequence Id
        /// </summary>
        [DataMember]
        public int SequenceID;

        /// <summary>
        /// Sequence is enabled
        /// </summary>
        [DataMember]
        public bool IsEnable;

        /// <summary>
        /// Next launch scheduled sequence instance
        /// </summary>
        [DataMember]
        public SequenceInstanceDataContract NextLaunchDate;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
