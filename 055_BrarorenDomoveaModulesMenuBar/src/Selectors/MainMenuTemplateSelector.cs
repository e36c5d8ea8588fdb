/*
 * Maps each main menu entry to the template set for its MainMenuItemType, one property per menu
 * section. Items that are not menu items, item types with no case, and cases whose template
 * property is unset all fall back to the base selector's choice.
 */
using System.Windows;
using System.Windows.Controls;
using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Modules.MenuBar.ViewModels.Menu;

namespace Braroren.Domovea.Modules.MenuBar.Selectors
{
	public class MainMenuTemplateSelector : DataTemplateSelector
	{
		public DataTemplate DashboardTemplate
		{
			get;
			set;
		}

		public DataTemplate EquipmentTemplate
		{
			get;
			set;
		}

		public DataTemplate SequenceTemplate
		{
			get;
			set;
		}

		public DataTemplate CameraTemplate
		{
			get;
			set;
		}

		public DataTemplate FavoriteTemplate
		{
			get;
			set;
		}

		public DataTemplate EnergyTemplate
		{
			get;
			set;
		}

		public DataTemplate SecurityTemplate
		{
			get;
			set;
		}

		public override DataTemplate SelectTemplate(object item, DependencyObject container)
		{
			MenuItemViewModel menuItemViewModel = item as MenuItemViewModel;
			DataTemplate result = null;
			// Only the seven listed item types get a template here; any other enum value leaves
			// result null.
			if (menuItemViewModel != null)
			{
				MainMenuItemType itemType = menuItemViewModel.ItemType;
				switch (itemType)
				{
				case MainMenuItemType.Dashboard:
					result = DashboardTemplate;
					break;
				case MainMenuItemType.Equipments:
					result = EquipmentTemplate;
					break;
				case MainMenuItemType.Sequences:
					result = SequenceTemplate;
					break;
				case MainMenuItemType.Camera:
					result = CameraTemplate;
					break;
				case MainMenuItemType.Favorites:
					result = FavoriteTemplate;
					break;
				case MainMenuItemType.Security:
					result = SecurityTemplate;
					break;
				case MainMenuItemType.EnergySequence:
					result = EnergyTemplate;
					break;
				}
			}
			// The null-coalescing step also covers a matched case whose template property was
			// never set in XAML, so a missing template falls back to the base selector.
			return result ?? base.SelectTemplate(item, container);
		}
	}
}
