namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// Interface which defines all functions required to deal with Easy instance in database.
    /// </summary>
    public interface IDALEasy
    {
        /// <summary>
        /// Gets the easy installation informations.
        /// </summary>
        /// <returns>Easy installation object.</returns>
        EasyInstallationBO GetEasyDatabase();

        /// <summary>
        /// Sets the current easy installation informations.
        /// </summary>
        /// <param name="installation">The easy installation object.</param>
        void SetEasyDatabase(EasyInstallationBO installation);

        /// <summary>
        /// Erases current easy installation informations.
        /// </summary>
        void EraseEasyDatabase();
    }
}
