using System.Collections.Generic;
using System.Globalization;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    /// <summary>
    /// Defines members which must be implemented by localization services.
    /// </summary>
    public interface ILocalizationService
    {
        /// <summary>
        /// Gets the current culture.
        /// </summary>
        /// <value>The current culture info.</value>
        CultureInfo CurrentCulture { get; }

        /// <summary>
        /// Gets all available cultures.
        /// </summary>
        /// <value>The available cultures in the application.</value>
        ICollection<CultureInfo> AvailableCultures { get; }

        /// <summary>
        /// Gets all available cultures for the easy tool application.
        /// </summary>
        /// <value>The available cultures in the easy tool application.</value>
        ICollection<CultureInfo> AvailableCulturesEasyTool { get; }

        /// <summary>
        /// Changes the current application culture.
        /// </summary>
        /// <param name="culture">Culture info.</param>
        void ChangeCulture(CultureInfo culture);
        
        /// <summary>
        /// Changes the current application culture using the specified culture name.
        /// </summary>
        /// <param name="cultureName">Culture name.</param>
        void ChangeCulture(string cultureName);

        /// <summary>
        /// Updates the managers resources with current culture.
        /// </summary>
        void UpdateResources();

        /// <summary>
        /// Registers a localization manager.
        /// </summary>
        /// <param name="manager">Localization manager to register.</param>
        void RegisterManager(ILocalizationManager manager);

        /// <summary>
        /// Gets a string translation for the current culture in the application.
        /// </summary>
        /// <param name="resourcesManagerName">Ressource manager name.</param>
        /// <param name="key">The key to translate.</param>
        /// <returns>Translation.</returns>
        string GetString(string resourcesManagerName, string key);
    }
}
