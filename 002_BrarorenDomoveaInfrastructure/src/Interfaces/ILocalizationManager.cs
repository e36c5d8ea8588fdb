using System.Windows.Media;
using Braroren.Domovea.Localization;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    /// <summary>
    /// Defines members which must be implemented by localization managers.
    /// </summary>
    public interface ILocalizationManager
    {
        /// <summary>
        /// Gets the MeasuringResources.
        /// </summary>
        /// <value>The MeasuringResources.</value>
        MeasuringResources MeasuringResources { get; }

        /// <summary>
        /// Gets the DevicesResources.
        /// </summary>
        /// <value>The DevicesResources.</value>
        DevicesResources DevicesResources { get; }

        /// <summary>
        /// Gets the SequencesResources.
        /// </summary>
        /// <value>The SequencesResources.</value>
        SequencesResources SequencesResources { get; }

        /// <summary>
        /// Gets the OthersResources.
        /// </summary>
        /// <value>The OthersResources.</value>
        OthersResources OthersResources { get; }

        /// <summary>
        /// Gets the SettingsResources.
        /// </summary>
        /// <value>The SettingsResources.</value>
        SettingsResources SettingsResources { get; }

        /// <summary>
        /// Gets or sets Default Font Family.
        /// </summary>
        /// <value>Default Font Family.</value>
        FontFamily DefaultFontFamily { get; set; }

        /// <summary>
        /// Updates all managed resources.
        /// </summary>
        void UpdateResources();

        /// <summary>
        /// Gets a string resource which match the specified key.
        /// Used by data templates to localize text.
        /// </summary>
        /// <param name="resourcesManagerName">Resource manager name.</param>
        /// <param name="key">The string resource key.</param>
        /// <returns>String resource.</returns>
        string GetString(string resourcesManagerName, string key);
    }
}
