/*
 * Keeps the breadcrumb item list in step with navigation. Each NavigationTreeChangedEvent rebuilds
 * the list from the published commands. The rebuild marks the first and last entries and shares
 * the available width equally among the entries. A later change to AvailableWidth shares it again
 * across the current items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Controls;
using Braroren.Domovea.Infrastructure.Events.Navigation;
using Braroren.Domovea.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Modules.MenuBar.ViewModels
{
	public class BreadcrumbNavigationViewModel : BrarorenViewModelBase
	{
		private readonly ExtendedObservableCollection<BreadcrumNavigationItemViewModel> m_Items;

		private double m_AvailableWidth;

		public ExtendedObservableCollection<BreadcrumNavigationItemViewModel> Items
		{
			get
			{
				return m_Items;
			}
		}

		public double AvailableWidth
		{
			get
			{
				return m_AvailableWidth;
			}
			set
			{
				if (m_AvailableWidth == value)
				{
					return;
				}
				m_AvailableWidth = value;
				base.RaisePropertyChanged(() => AvailableWidth);
				// Widths are recomputed only when the value really changes, because the equality
				// check above returns early.
				ComputeItemWidth();
			}
		}

		public BreadcrumbNavigationViewModel()
		{
			m_Items = new ExtendedObservableCollection<BreadcrumNavigationItemViewModel>();
			// The subscription is made once in the constructor; the container keeps a single
			// instance, so there is one subscriber in total.
			base.EventAggregator.GetEvent<NavigationTreeChangedEvent>().Subscribe(OnNavigationTreeChangedEvent);
		}

		private void ComputeItemWidth()
		{
			// With no items nothing is divided, which avoids dividing by zero; existing widths are
			// left as they were.
			if (Items.Count <= 0)
			{
				return;
			}
			// Example: 600 units of width and 3 items give each item a MaxItemWidth of 200.
			double maxItemWidth = m_AvailableWidth / Items.Count;
			Items.ToList().ForEach((BreadcrumNavigationItemViewModel i) => i.MaxItemWidth = maxItemWidth);
		}

		public void OnNavigationTreeChangedEvent(List<CommandViewModel> commands)
		{
			// The list is cleared first, even when commands is null, so a null event empties the
			// breadcrumb without recomputing widths.
			Items.Clear();
			if (commands != null)
			{
				commands.ForEach((CommandViewModel c) => Items.Add(new BreadcrumNavigationItemViewModel(c.Title, c.Command)));
				if (Items.Count >= 1)
				{
					// A single entry is both first and last, so the selector gives it the
					// last-item template; new items start with both flags false.
					if (Items.Count == 1)
					{
						BreadcrumNavigationItemViewModel breadcrumNavigationItemViewModel = Items[0];
						breadcrumNavigationItemViewModel.IsFirstItem = true;
						breadcrumNavigationItemViewModel.IsLastItem = true;
					}
					else
					{
						BreadcrumNavigationItemViewModel breadcrumNavigationItemViewModel2 = Items.FirstOrDefault();
						BreadcrumNavigationItemViewModel breadcrumNavigationItemViewModel3 = Items.LastOrDefault();
						breadcrumNavigationItemViewModel2.IsFirstItem = true;
						breadcrumNavigationItemViewModel3.IsLastItem = true;
					}
				}
				ComputeItemWidth();
			}
		}
	}
}
