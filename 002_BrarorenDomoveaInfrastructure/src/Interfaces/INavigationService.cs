using System;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    /// <summary>
    /// Prism region navigation, addressed by region name.
    /// </summary>
    public interface INavigationService
    {
        /// <summary>
        /// When clearJournalBefore is true the region's journal is cleared before navigating, so
        /// back navigation cannot return to earlier pages.
        /// </summary>
        void SendNavigationRequest(String regionName, Uri pageUri, bool clearJournalBefore = false);

        /// <summary>
        /// Sends a navigate request with callback.
        /// </summary>
        /// <param name="regionName">Target region name.</param>
        /// <param name="pageUri">Page uri.</param>
        /// <param name="navigationCallback">Callback.</param>
        /// <param name="clearJournalBefore">if set to <c>true</c> [clear journal before].</param>
        /// <param name="refreshOnIdenticalPage">if set to <c>true</c> [refresh on identical page].</param>
        void SendNavigationRequest(String regionName, Uri pageUri, Action<NavigationResult> navigationCallback, bool clearJournalBefore = false, bool refreshOnIdenticalPage = false);

        /// <summary>
        /// Refresh page and sends a navigate with callback.
        /// </summary>
        /// <param name="regionName">Target region name.</param>
        /// <param name="pageUri">Page uri.</param>
        /// <param name="navigationCallback">Callback.</param>
        void RefreshRegion(String regionName, Uri pageUri, Action<NavigationResult> navigationCallback);

        /// <summary>
        /// Empties the region's back history; CanGoBack then reflects the cleared journal.
        /// </summary>
        void ClearNavigationJournal(String regionName);

        void NavigateBackRequest(String regionName);
        /// <summary>
        /// Exposes the Prism region navigation service directly for operations this interface does
        /// not wrap.
        /// </summary>
        IRegionNavigationService GetRegionNavigationService(String regionName);
        bool CanGoBack(String regionName);
        /// <summary>
        /// One overload takes the region object and the other takes its name.
        /// </summary>
        void ClearRegionViews(IRegion region);
        void ClearRegionViews(String regionName);
        /// <summary>
        /// Changes the current entry's URI without navigating, for example after its query
        /// parameters change.
        /// </summary>
        void UpdateCurrentNavigationUri(String regionName, Uri newNavigationUri);
        /// <summary>
        /// Returns the current journal entry of the region.
        /// </summary>
        IRegionNavigationJournalEntry GetCurrentEntry(String regionName);

        /// <summary>
        /// Replace value of parameter in url.
        /// </summary>
        /// <param name="url">Complete uri.</param>
        /// <param name="key">Key of parameter to replace.</param>
        /// <param name="value">Value of parameter to replace.</param>
        /// <returns>Url with parameter value replaced.</returns>
        string ReplaceQueryStringValue(string url, String key, String value);

        /// <summary>
        /// Replace value of parameter in uri query string.
        /// </summary>
        /// <param name="query">Query of url.</param>
        /// <param name="name">Name of parameter to replace.</param>
        /// <param name="value">Value of parameter to replace.</param>
        /// <returns>Url query with parameter value replaced.</returns>
        string ReplaceQueryParameterValue(string query, string name, string value);

        /// <summary>
        /// Get the value of the aprameter.
        /// </summary>
        /// <param name="query">Query of url.</param>
        /// <param name="parameter">Parameter name.</param>
        /// <returns>Parameter value.</returns>
        string GetParamValue(string query, string parameter);
    }
}
