namespace Braroren.Evtarix.Infrastructure.Interfaces
{
    /// <summary>
    /// Service manager for settings persistence.
    /// </summary>
    public interface ISettingsService
    {
        /// <summary>
        /// Gets a setting value.
        /// </summary>
        /// <typeparam name="T">The type of the setting.</typeparam>
        /// <param name="key">The key of the parameter to return.</param>
        /// <param name="defaultValue">Value to use if <paramref name="key"/> does not exist.</param>
        /// <param name="performReload">If <c>true</c>, reload settings from storage.</param>
        /// <returns>An <typeparamref name="T"/> representing the settings value.</returns>
        T GetValue<T>(string key, T defaultValue, bool performReload = true);

        /// <summary>
        /// Sets a setting value.
        /// </summary>
        /// <typeparam name="T">The type of the setting.</typeparam>
        /// <param name="key">The key of the setting to set.</param>
        /// <param name="value">The value of the setting to set.</param>
        /// <param name="defaultValue">If <paramref name="value"/> equals to this value, the setting is cleared, the default value will be returned the next time.</param>
        /// <param name="performReload">Not used: setting a value reloads nothing, as a reload would discard the unsaved values of the other settings.</param>
        void SetValue<T>(string key, T value, T defaultValue, bool performReload = true);

        /// <summary>
        /// Sets a setting value.
        /// </summary>
        /// <typeparam name="T">The type of the setting.</typeparam>
        /// <param name="key">The key of the setting to set.</param>
        /// <param name="value">The value of the setting to set.</param>
        /// <param name="performReload">Not used: setting a value reloads nothing, as a reload would discard the unsaved values of the other settings.</param>
        void SetValue<T>(string key, T value, bool performReload = true);

        /// <summary>
        /// Save command line profile id
        /// </summary>
        string CommandLineProfileId
        {
            get;
            set;
        }

        /// <summary>
        /// Save command line url
        /// </summary>
        string CommandLineServer
        {
            get;
            set;
        }

        /// <summary>
        /// Converts the data to a formatted xml string and saves it in the settings file
        /// </summary>
        void Save();

        /// <summary>
        /// Re-reads the settings from storage. GetValue defaults performReload to true, so each
        /// call already reloads unless the caller passes false. A batch of reads can call this
        /// once and then pass false to every GetValue in the batch.
        /// </summary>
        void Reload();
    }
}
