/*
 * Base class for main menu entries. Each entry holds a section type and a target page URI. It
 * reads the main region's navigation service once, at construction. ShowSection navigates the main
 * region to the page and publishes the item type, unless that page is already current.
 * RefreshState selects the entry when the current journal URI starts with its page URI. Subclasses
 * override both methods for sections that span several pages.
 */
using System;
using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Infrastructure.Events.Navigation;
using Braroren.Domovea.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Domovea.Modules.MenuBar.ViewModels.Menu
{
	public class MenuItemViewModel : BrarorenViewModelBase
	{
		private readonly Uri m_pageUrl;

		private readonly MainMenuItemType m_itemType;

		/// <summary>
		/// Entries start visible and unselected until RefreshState or a caller changes them.
		/// </summary>
		private bool m_isVisible = true;

		private bool m_isSelected;

		private DelegateCommand m_showSectionCommand;

		/// <summary>
		/// This is null if the main region is not available at construction; ShowSection and
		/// RefreshState then do nothing and report unselected.
		/// </summary>
		protected readonly IRegionNavigationService m_mainRegionNavigationService;

		public Uri PageUrl
		{
			get
			{
				return m_pageUrl;
			}
		}

		public DelegateCommand ShowSectionCommand
		{
			get
			{
				return m_showSectionCommand ?? (m_showSectionCommand = new DelegateCommand(ShowSection, CanShowSection));
			}
		}

		public MainMenuItemType ItemType
		{
			get
			{
				return m_itemType;
			}
		}

		public bool IsVisible
		{
			get
			{
				return m_isVisible;
			}
			set
			{
				if (m_isVisible != value)
				{
					m_isVisible = value;
					base.RaisePropertyChanged(() => IsVisible);
				}
			}
		}

		public bool IsSelected
		{
			get
			{
				return m_isSelected;
			}
			set
			{
				if (m_isSelected != value)
				{
					m_isSelected = value;
					base.RaisePropertyChanged(() => IsSelected);
				}
			}
		}

		public MenuItemViewModel(MainMenuItemType itemType, Uri pageUrl)
		{
			m_pageUrl = pageUrl;
			m_itemType = itemType;
			m_mainRegionNavigationService = base.NavigationService.GetRegionNavigationService("MainRegion");
		}

		/// <summary>
		/// The parameterless overload exists for the command, and it never clears the journal.
		/// </summary>
		protected virtual void ShowSection()
		{
			ShowSection(false);
		}

		public virtual void ShowSection(bool clearJournal)
		{
			// The current URI is compared with the page URI as a whole, so the same page with
			// another query string still navigates again.
			if (m_mainRegionNavigationService != null && m_mainRegionNavigationService.Journal != null && m_mainRegionNavigationService.Journal.CurrentEntry != null && m_mainRegionNavigationService.Journal.CurrentEntry.Uri != m_pageUrl)
			{
				base.NavigationService.SendNavigationRequest("MainRegion", m_pageUrl, clearJournal);
				// The item type is published only after a navigation request is sent, so listeners
				// never hear of clicks that stay on the same page.
				base.EventAggregator.GetEvent<NavigationMenuItemChangedEvent>().Publish(ItemType);
			}
		}

		private bool CanShowSection()
		{
			return true;
		}

		public virtual void RefreshState()
		{
			// A prefix match lets query strings count as the same page: with a page URI of "A", a
			// current URI of "A?x=1" is selected. A URI such as "AB" is selected too.
			IsSelected = m_mainRegionNavigationService != null && m_mainRegionNavigationService.Journal != null && m_mainRegionNavigationService.Journal.CurrentEntry != null && m_mainRegionNavigationService.Journal.CurrentEntry.Uri.OriginalString.StartsWith(m_pageUrl.OriginalString);
		}
	}
}
