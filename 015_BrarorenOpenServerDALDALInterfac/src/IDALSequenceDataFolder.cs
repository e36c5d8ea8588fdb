namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using System.Collections.Generic;

    using Braroren.Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// Offers services to manage sequence data folder
    /// </summary>
    public interface IDALSequenceDataFolder
    {
        /// <summary>
        /// Gets a list of the SequenceDataFolderBOs existing in the server
        /// </summary>
        /// <returns>A list of the SequenceDataFolderBOs existing in the server</returns>
        List<SequenceDataFolderBO> GetSequenceDataFolders();

        /// <summary>
        /// Gets the SequenceDataFolderBO with the given Id
        /// </summary>
        /// <param name="folderId">The identifier.</param>
        /// <returns>The SequenceDataFolderBO with the given Id if existing in the server, null otherwise</returns>
        SequenceDataFolderBO GetSequenceDataFolderById(int folderId);

        /// <summary>
        /// Gets a list of the SequenceDataFolderBO with the sequence owner Id existing in the server.
        /// </summary>
        /// <param name="sequenceId">The identifier.</param>
        /// <returns>A list of the SequenceDataFolderBOs with the sequenceOwner given as parameter</returns>
        List<SequenceDataFolderBO> GetSequenceDataFoldersBySequenceId(int sequenceId);

        /// <summary>
        /// Removes a list of sequence data folders.
        /// </summary>
        /// <param name="folderId">List of ids of the folder to remove</param>
        /// <returns>The number of the removed folders</returns>
        int RemoveSequenceDataFolderById(List<int> folderId);

        /// <summary>
        /// Removes all the folders belonging to sequences in the given list.
        /// </summary>
        /// <param name="sequenceId">List of sequence owner ids</param>
        /// <returns>The number of the removed folders</returns>
        int RemoveSequenceDataFoldersBySequenceId(List<int> sequenceId);

        /// <summary>
        /// Will add a sequence data folder to the db
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="constant">If <c>true</c> is a constant, <c>false</c> otherwise.</param>
        /// <param name="sequenceOwner">The sequence owner.</param>
        /// <returns>
        /// The added SequenceDataFolderBO
        /// </returns>
        SequenceDataFolderBO AddSequenceDataFolderBO(string name, bool constant, int sequenceOwner);

        /// <summary>
        /// Actualizes an existing sequence data folder
        /// </summary>
        /// <param name="sequenceDataFolder">The SequenceDataFolderBO to modify</param>
        void SetSequenceDataFolderBO(SequenceDataFolderBO sequenceDataFolder);
    }
}
