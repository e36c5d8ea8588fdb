namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using System;
    using System.Collections.Generic;

    using Braroren.Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// Offers services to manage sequence data
    /// </summary>
    public interface IDALSequenceData
    {
        /// <summary>
        /// Gets a list of the SequenceDataBO existing in the server
        /// </summary>
        /// <returns>A list of the SequenceDataBO existing in the server</returns>
        List<SequenceDataBO> GetSequenceDataBO();

        /// <summary>
        /// Gets the SequenceDataBO with the given Id
        /// </summary>
        /// <param name="sequenceDataId">The id.</param>
        /// <returns>The SequenceDataBO with the given Id if existing in the server or NULL otherwise</returns>
        SequenceDataBO GetSequenceDataBOById(int sequenceDataId);

        /// <summary>
        /// Gets a list of the SequenceDataBO with the given SequenceId Id existing in the server
        /// </summary>
        /// <param name="sequenceId">The identifier.</param>
        /// <returns>
        /// A list of the SequenceDataBO with the given SequenceId Id existing in the server
        /// </returns>
        List<SequenceDataBO> GetSequenceDataBOBySequenceId(int sequenceId);

        /// <summary>
        /// Will remove from the db all the sequences data whose id is in the list of ids given as parameter.
        /// </summary>
        /// <param name="variableId">List of sequence data ids</param>
        /// <returns>The number of removed sequences data</returns>
        int RemoveSequenceDataById(List<int> variableId);

        /// <summary>
        /// Will remove from the db all the sequences data belonging to a sequence belonging to the given list.
        /// </summary>
        /// <param name="sequenceId">List of the sequence owner ids of the sequence data to remove</param>
        /// <returns>The number of removed sequences data</returns>
        int RemoveSequenceDataBySequenceOwnerId(List<int> sequenceId);

        /// <summary>
        /// Will remove from the db all the sequences data whose folder id is in the list of ids given as parameter.
        /// </summary>
        /// <param name="folderId">List of id of the folders owner of the sequences data to remove</param>
        /// <returns>The number of removed sequences data</returns>
        int RemoveSequenceDataByFolderId(List<int> folderId);

        /// <summary>
        /// Removes no longer used sequences datas.
        /// </summary>
        /// <returns>
        ///   Returns how many sequences datas were removed.
        /// </returns>
        int RemoveUnusedSequenceData();

        /// <summary>
        /// Removes the sequence data sequence relations by variable identifier.
        /// </summary>
        /// <param name="variableId">The variable identifier.</param>
        /// <returns>Returns how many sequences datas were removed.</returns>
        int RemoveSequenceDataSequenceRelationByVariableId(int variableId);

        /// <summary>
        /// Removes the sequence data sequence relations by sequence identifier.
        /// </summary>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <returns>Returns how many sequences datas were removed.</returns>
        int RemoveSequenceDataSequenceRelationBySequenceId(int sequenceId);

        /// <summary>
        /// Adds the sequence data global relation.
        /// Must not be used if global relation automatically created at creation/deletion for global variable.
        /// </summary>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <param name="sequenceDataId">The sequence data identifier.</param>
        void AddSequenceDataGlobalRelation(int sequenceId, int sequenceDataId);

        /// <summary>
        /// Will add a sequence data to the db
        /// </summary>
        /// <param name="dataFolderId">The data folder id.</param>
        /// <param name="name">The name.</param>
        /// <param name="constant">If <c>true</c> is a constant, <c>false</c> otherwise.</param>
        /// <param name="currentValue">The current value.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <param name="dataSubType">Sub type of the data.</param>
        /// <returns>
        /// The added SequenceDataBO
        /// </returns>
        SequenceDataBO AddSequenceData(int dataFolderId, string name, bool constant, string currentValue, string defaultValue, string dataType, int sequenceId, int dataSubType);

        /// <summary>
        /// Actualizes an existing sequence data
        /// </summary>
        /// <param name="sequenceData">The SequenceDataBO to modify</param>
        void SetSequenceData(SequenceDataBO sequenceData);

        /// <summary>
        /// Event triggered when the data source of sequence data has changed
        /// </summary>
        event DataSourceChangedEventHandler<SequenceDataBO> SequenceDataChanged;
    }
}
