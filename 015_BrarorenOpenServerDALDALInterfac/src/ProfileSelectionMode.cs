namespace Braroren.Open.Server.DAL.DALInterfaces
{
    /// <summary>
    /// Represents the way profiles are selected.
    /// </summary>
    public enum ProfileSelectionMode
    {
        /// <summary>
        /// Default.
        /// </summary>
        Default = 0,

        /// <summary>
        /// All.
        /// </summary>
        All = 1,

        /// <summary>
        /// Selection.
        /// </summary>
        Selection = 2,
        NotABackup = 3,
        AllProfiles = All,
        FAProfileIdList = Selection,
        ProfilesFromIDList = Selection,
        psmIDs = Selection
    }
}
