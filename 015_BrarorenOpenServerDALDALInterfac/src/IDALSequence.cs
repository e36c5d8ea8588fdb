namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using System;
    using System.Collections.Generic;
    using System.Xml;

    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    /// Delegate for SequenceStartTimeChange event SequenceStartTimeChangeEventHandler.
    /// </summary>
    /// <param name="sequenceID">The sequence ID of the sequence for which the starting time changed</param>
    /// <param name="nextStartTime">The next starting time</param>
    public delegate void SequenceStartTimeChangeEventHandler(int sequenceID, DateTime nextStartTime);

    /// <summary>
    /// Delegate for SequenceModeChange event SequenceModeChangeEventHandler.
    /// </summary>
    /// <param name="sequenceID">The sequence ID</param>
    /// <param name="sequenceMode">The new sequence mode</param>
    public delegate void SequenceModeChangeEventHandler(int sequenceID, SequenceMode sequenceMode);

    /// <summary>
    /// Offers services to manage sequence data
    /// </summary>
    public interface IDALSequence
    {
        /// <summary>
        /// Retrieves all the sequences.
        /// </summary>
        /// <returns>List of SequenceBO</returns>
        List<SequenceBO> GetSequences();

        /// <summary>
        /// Gets the sequence by ID.
        /// </summary>
        /// <param name="sequenceID">The sequence ID.</param>
        /// <returns>The SequenceBO object with id = 'sequenceID'</returns>
        SequenceBO GetSequenceByID(int sequenceID);

        /// <summary>
        /// Gets the sequence by its name.
        /// </summary>
		/// <param name="sequenceName">Name of the sequence.</param>
        /// <returns>The SequenceBO object with name = 'sequenceName'</returns>
        SequenceBO GetSequenceByName(string sequenceName);

        /// <summary>
        /// Will add a sequence to the db
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="description">The description.</param>
        /// <param name="visible">if set to <c>true</c> [visible].</param>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        /// <param name="SRML">The SRML.</param>
        /// <param name="SEML">The SEML.</param>
        /// <param name="groupID">The group ID.</param>
        /// <param name="sequenceMode">The sequence mode.</param>
        /// <param name="publicationScope">The publication scope: Server Or Device.</param>
        /// <returns>The added sequence</returns>
        SequenceBO AddSequence(
                        string name,
                        string icon,
                        string description,
                        bool visible,
                        bool enable,
                        string SRML,
                        string SEML,
                        List<int> groupID,
                        SequenceMode sequenceMode,
                        int publicationScope);

        /// <summary>
        /// Removes the sequence that has the same id as the given sequence.
        /// </summary>
        /// <param name="sequenceID">The sequence ID of the sequence to remove</param>
        void RemoveSequence(int sequenceID);

        /// <summary>
        /// Removes all sequences that has the same id has the sequences in the parameter
        /// </summary>
        /// <param name="sequencesID">List of SequenceBO</param>
        /// <returns>Number of deleted sequences</returns>
        int RemoveSequences(List<int> sequencesID);

        /// <summary>
        /// Modifies an existing sequence
        /// </summary>
        /// <param name="sequence">The SequenceBO to modify</param>
        void SetSequence(SequenceBO sequence);

        /// <summary>
        /// Sets the SRML of a given sequence
        /// </summary>
        /// <param name="id">The id of the sequence to update.</param>
        /// <param name="SRML">The new SRML</param>
        void SetSequence(int id, XmlDocument SRML);

        /// <summary>
        /// Event triggered when the data source has changed
        /// </summary>
        event DataSourceChangedEventHandler<SequenceBO> SequenceChanged;

        /// <summary>
        /// Event triggered when the next execution time of a sequence has changed
        /// </summary>
        event SequenceStartTimeChangeEventHandler SequenceStartTimeChange;

        /// <summary>
        /// The SequenceModeChange event is triggered when the next execution sequence mode of a sequence has changed
        /// </summary>
        event SequenceModeChangeEventHandler SequenceModeChange;

        /// <summary>
        /// This method fire SequenceStartTimeChange Event
        /// </summary>
        /// <param name="sequenceID">The sequence where the next start time has changed</param>
        /// <param name="nextStartTime">The next start time</param>
        void FireSequenceStartTimeChangeEvent(int sequenceID, DateTime nextStartTime);
        
        /// <summary>
        /// Gets the number of sequences.
        /// </summary>
        /// <returns>Number of sequence in the database</returns>
        int GetNumberOfSequences();

        /// <summary>
        /// Will set the sequence mode of a given sequence.
        /// </summary>
        /// <param name="sequenceId">The sequence id.</param>
        /// <param name="sequenceMode">The new sequence mode.</param>
        void SetSequenceMode(int sequenceId, SequenceMode sequenceMode);
    }
}
