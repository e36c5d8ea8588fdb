/*
 * Routes page navigation requests into named Prism regions and offers helpers for the region
 * journals and for query-string editing. SendNavigationRequest and NavigateBackRequest check their
 * input at once, then hand the real work to ThreadingHelper as a delayed, low-priority action.
 * RefreshRegion and UpdateCurrentNavigationUri run on the UI thread instead. Any change to
 * "MainRegion" first closes every dialog through the dialog box service. The journal lookups
 * GetRegionNavigationService, GetCurrentEntry and CanGoBack return null or false rather than
 * failing when a region, navigation service or journal is absent, and the other members build on
 * them.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.Views;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Domovea.Communication.Navigation
{
    public sealed class NavigationService : BrarorenServiceBase, INavigationService
    {
        /// <summary>
        /// Source of the regions; every lookup by name goes through its Regions collection.
        /// </summary>
        private readonly IRegionManager m_RegionManager;
        /// <summary>
        /// Used to close all open dialogs before "MainRegion" changes page.
        /// </summary>
        private readonly IDialogBoxService m_DialogBoxService;

        public NavigationService(IRegionManager regionManager, IDialogBoxService dialogBoxService)
        {
            AssertArgumentNotNull(regionManager, "regionManager", "NavigationService.ctor");
            AssertArgumentNotNull(dialogBoxService, "dialogBoxService", "NavigationService.ctor");
            m_RegionManager = regionManager;
            m_DialogBoxService = dialogBoxService;
        }

        /// <summary>
        /// Shorthand for the main overload with no callback and no forced refresh of an identical
        /// page.
        /// </summary>
        public void SendNavigationRequest(string regionName, Uri pageUri, bool clearJournalBefore = false)
        {
            SendNavigationRequest(regionName, pageUri, null, clearJournalBefore, false);
        }

        /// <summary>
        /// Argument checks run on the caller's thread, so bad input throws at once. The navigation
        /// itself runs later, inside the action given to ThreadingHelper.ExecuteDelayedAction with
        /// 150 and AsyncTaskPriority.Low.
        /// </summary>
        public void SendNavigationRequest(string regionName, Uri pageUri, Action<NavigationResult> navigationCallback, bool clearJournalBefore = false, bool refreshOnIdenticalPage = false)
        {
            if (string.IsNullOrEmpty(regionName))
            {
                throw new ArgumentNullException("regionName");
            }

            if (pageUri == null)
            {
                throw new ArgumentNullException("pageUri");
            }

            Logger.Debug(string.Format("Navigate to url {0} > {1}", regionName, pageUri), LoggerType.ApplicationLogs);

            ThreadingHelper.ExecuteDelayedAction(150, () =>
            {

                // The request is skipped when the region already shows the same URI string,
                // compared exactly and with its query, unless refreshOnIdenticalPage is set. For
                // example, showing "DeviceView?id=3" and asking for "DeviceView?id=3" does
                // nothing, while "DeviceView?id=4" navigates.
                var currentEntry = GetCurrentEntry(regionName);
                if (currentEntry != null && currentEntry.Uri.OriginalString == pageUri.OriginalString && refreshOnIdenticalPage == false)
                {
                    return;
                }


                if (regionName == "MainRegion")
                {
                    m_DialogBoxService.CloseAll();
                }

                // The journal is cleared before the request is sent, so the new page becomes the
                // only history entry.
                if (clearJournalBefore)
                {
                    ClearNavigationJournal(regionName);
                }

                if (navigationCallback != null)
                {
                    m_RegionManager.RequestNavigate(regionName, pageUri, navigationCallback);
                }
                else
                {
                    m_RegionManager.RequestNavigate(regionName, pageUri);
                }

            }, null, AsyncTaskPriority.Low);
        }

        /// <summary>
        /// Reloads a region by deactivating its active views and navigating again. A null pageUri
        /// means the current journal entry's URI is used.
        /// </summary>
        public void RefreshRegion(string regionName, Uri pageUri, Action<NavigationResult> navigationCallback)
        {
            if (string.IsNullOrEmpty(regionName))
            {
                throw new ArgumentNullException("regionName");
            }

            Logger.Debug(string.Format("RefreshRegion region = {0}, url = {1}", regionName, pageUri), LoggerType.ApplicationLogs);

            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                if (regionName == "MainRegion")
                {
                    m_DialogBoxService.CloseAll();
                }

                Uri navigationPageUri = null;

                // If pageUri is null and the region has no current entry, navigationPageUri stays
                // null, and the SendNavigationRequest call below throws ArgumentNullException
                // inside this UI-thread action.
                if (pageUri == null)
                {
                    var currentEntry = GetCurrentEntry(regionName);
                    if (currentEntry != null)
                    {
                        navigationPageUri = currentEntry.Uri;
                    }
                }
                else
                {
                    navigationPageUri = pageUri;
                }

                var regionNavigationService = GetRegionNavigationService(regionName);
                ClearRegionViews(regionNavigationService.Region);

                // refreshOnIdenticalPage is true, so the identical-page skip in
                // SendNavigationRequest does not block the reload. The journal is cleared for
                // every region except "MainRegion", which keeps its history.
                SendNavigationRequest(regionName, navigationPageUri, navigationCallback, regionName != "MainRegion", true);
            }, false);
        }

        /// <summary>
        /// Empties a region's journal and stops early if the region, its navigation service or its
        /// journal is null.
        /// </summary>
        public void ClearNavigationJournal(string regionName)
        {
            var region = m_RegionManager.Regions[regionName];
            if (region == null)
            {
                return;
            }

            Logger.Debug(string.Format("Clear region {0}", regionName), LoggerType.ApplicationLogs);
            if (region.NavigationService == null)
            {
                return;
            }

            if (region.NavigationService.Journal == null)
            {
                return;
            }

            // When the journal cannot go back but has a current entry, it holds a single page.
            // That page's views are deactivated before the journal is cleared.
            if (!region.NavigationService.Journal.CanGoBack)
            {
                if (region.NavigationService.Journal.CurrentEntry != null)
                {
                    ClearRegionViews(region);
                }
            }


            region.NavigationService.Journal.Clear();
        }

        /// <summary>
        /// Replaces the URI of the current journal entry, but only when the page part before '?'
        /// matches case-insensitively. For example, with current "DeviceView?id=3", new
        /// "deviceview?id=9" is stored, while "OtherView" is ignored. The page-name check runs on
        /// the calling thread; the write runs on the UI thread.
        /// </summary>
        public void UpdateCurrentNavigationUri(string regionName, Uri newNavigationUri)
        {
            var currentUrlPage = GetPageName(GetCurrentEntry(regionName).Uri.OriginalString);
            var pageNameToNavigate = GetPageName(newNavigationUri.OriginalString);

            if (currentUrlPage.ToLowerInvariant() != pageNameToNavigate.ToLowerInvariant())
            {
                return;
            }

            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                var region = m_RegionManager.Regions[regionName];
                if (region == null)
                {
                    return;
                }

                if (region.NavigationService == null)
                {
                    return;
                }

                if (region.NavigationService.Journal == null)
                {
                    return;
                }

                if (region.NavigationService.Journal.CurrentEntry == null)
                {
                    return;
                }

                region.NavigationService.Journal.CurrentEntry.Uri = newNavigationUri;
                Logger.Info(string.Format("Navigation Url updated to {0} = {1}", regionName, newNavigationUri.OriginalString), LoggerType.ApplicationLogs);
            }, true);
        }
        /// <summary>
        /// Returns the text before the first '?', or the whole string when there is none. For
        /// example, "DeviceView?id=3" gives "DeviceView".
        /// </summary>
        private static string GetPageName(string pageUrl)
        {
            var lastIndex = pageUrl.IndexOf('?');

            if (lastIndex == -1)
            {
                return pageUrl;
            }

            return pageUrl.Substring(0, lastIndex);
        }
        /// <summary>
        /// Each active view is cast to ModuleViewBase and its DataContext to
        /// IConfirmNavigationRequest. OnNavigatedFrom is called with a null context, then the view
        /// is deactivated.
        /// </summary>
        public void ClearRegionViews(IRegion region)
        {
            if (region == null)
            {
                return;
            }


            // The views are copied with ToList, because Deactivate removes views from ActiveViews
            // while the loop runs.
            var activeViews = region.ActiveViews.ToList();
            foreach (var m in activeViews)
            {
                var m1 = (ModuleViewBase)m;

                var vm = ((IConfirmNavigationRequest)m1.DataContext);
                if (vm != null)
                {
                    vm.OnNavigatedFrom(null);
                    
                }


                region.Deactivate(m);
            }
        }
        /// <summary>
        /// Does the same as the IRegion overload, but looks the region up by name first.
        /// </summary>
        public void ClearRegionViews(string regionName)
        {
            var region = m_RegionManager.Regions[regionName];
            if (region == null)
            {
                return;
            }


            var activeViews = region.ActiveViews.ToList();
            foreach (var m in activeViews)
            {
                var m1 = (ModuleViewBase)m;

                var vm = ((IConfirmNavigationRequest)m1.DataContext);
                if (vm != null)
                {
                    vm.OnNavigatedFrom(null);
                }

                region.Deactivate(m);
            }
        }
        /// <summary>
        /// Deferred through ThreadingHelper in the same way as SendNavigationRequest. It goes back
        /// one journal entry only when the journal allows it, and otherwise does nothing.
        /// </summary>
        public void NavigateBackRequest(string regionName)
        {
            ThreadingHelper.ExecuteDelayedAction(150, () =>
            {
                var region = m_RegionManager.Regions[regionName];
                if (region == null)
                {
                    return;
                }

                Logger.Debug(string.Format("Navigate back on region {0}", regionName), LoggerType.ApplicationLogs);
                if (region.NavigationService != null)
                {
                    if (region.NavigationService.Journal.CanGoBack)
                    {
                        region.NavigationService.Journal.GoBack();
                    }
                }
            }, null, AsyncTaskPriority.Low);
        }

        public IRegionNavigationService GetRegionNavigationService(string regionName)
        {
            IRegionNavigationService navigationService = null;
            // ContainsRegionWithName is checked before the indexer is used, so an unknown name
            // gives null instead of an indexer lookup.
            if (m_RegionManager.Regions.ContainsRegionWithName(regionName))
            {
                var region = m_RegionManager.Regions[regionName];
                if (region != null)
                {
                    navigationService = region.NavigationService;
                }
            }

            return navigationService;
        }

        public bool CanGoBack(string regionName)
        {
            var navigationService = GetRegionNavigationService(regionName);
            return navigationService != null && navigationService.Journal != null && navigationService.Journal.CanGoBack;
        }

        public IRegionNavigationJournalEntry GetCurrentEntry(string regionName)
        {
            var navigationService = GetRegionNavigationService(regionName);
            IRegionNavigationJournalEntry currentEntry = null;
            if (navigationService != null && navigationService.Journal != null)
            {
                currentEntry = navigationService.Journal.CurrentEntry;
            }

            return currentEntry;
        }

        /// <summary>
        /// Sets key to value in url. For example, "Page?id=3" gives "Page?id=7" through the regex.
        /// "Page?id=" has an empty value, so the plain replace gives "Page?id=7". A missing key is
        /// appended, so "Page" gives "Page?id=7" and "Page?a=1" gives "Page?a=1&amp;id=7".
        /// </summary>
        public string ReplaceQueryStringValue(string url, string key, string value)
        {

            if (url.Contains(key))
            {
                var officialValue = GetParamValue(url, key);
                if (!string.IsNullOrEmpty(officialValue))
                {
                    //si il y a qq chose a changer
                    return System.Text.RegularExpressions.Regex.Replace(url, "([?&]" + key + ")=[^?&]+", "$1=" + value);
                }
                else
                {
                    return url.Replace(key + "=", key + "=" + value);
                }

            }
            else
            {
                if (url.Contains("?"))
                {
                    return url + "&" + key + "=" + value;
                }
                else
                {
                    return url + "?" + key + "=" + value;
                }
            }

        }


        /// <summary>
        /// The Contains check is case-sensitive, while the regex ignores case. The regex replaces
        /// only values made of letters, digits and the listed punctuation. When name= is not found,
        /// the pair is appended with '?' or '&amp;'.
        /// </summary>
        public string ReplaceQueryParameterValue(string query, string name, string value)
        {
            if (query.Contains(name + "="))
            {
                return Regex.Replace(query, string.Format("(&|\\?){0}=[0-9A-Za-z\\+\\!\\*\\(\\)\\'\\-\\$\\,\\.]+", name), "$1" + name + "=" + value, RegexOptions.IgnoreCase);
            }
            else
            {
                return query + (query.Contains("?") ? "&" : "?") + name + "=" + value;
            }
        }

        public string GetParamValue(string query, string parameter)
        {
            var result = string.Empty;
            // Matches the parameter after '?' or '&', with an optional "=value" that runs up to
            // the next '&' or the end of the string. Group 1 holds the value. For example,
            // "View?id=5&x=1" gives "5". A bare "View?flag" gives an empty string, because group 1
            // does not take part in the match, and an absent parameter also gives an empty string.
            var matchMode = Regex.Match(query, @"[?&]" + parameter + @"(?:=([^&]*))?(?=&|$)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (matchMode.Success)
            {
                result = matchMode.Groups[1].Value;
            }

            return result;
        }
    }
}
