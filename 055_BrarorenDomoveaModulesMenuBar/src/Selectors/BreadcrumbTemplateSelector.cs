/*
 * Picks how each breadcrumb entry is drawn: the last entry gets one template and every earlier
 * entry gets the other, based on the item's IsLastItem flag.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Modules.MenuBar.ViewModels;

namespace Braroren.Domovea.Modules.MenuBar.Selectors
{
	public class BreadcrumbTemplateSelector : DataTemplateSelector
	{
		public DataTemplate NormalItemTemplate
		{
			get;
			set;
		}

		public DataTemplate LastItemTemplate
		{
			get;
			set;
		}

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			// LastItemTemplate is the starting value, so a breadcrumb item counts as last unless
			// it says it is not; any other item type falls through to the base selector.
			DataTemplate dataTemplate = LastItemTemplate;
			BreadcrumNavigationItemViewModel breadcrumNavigationItemViewModel = item as BreadcrumNavigationItemViewModel;
			if (breadcrumNavigationItemViewModel != null)
			{
				if (!breadcrumNavigationItemViewModel.IsLastItem)
				{
					dataTemplate = NormalItemTemplate;
				}
			}
			else
			{
				dataTemplate = base.SelectTemplate(item, container);
			}
			return dataTemplate;
		}
	}
}
