/*
 * Presents one device category as a selectable filter entry, with a favorites flag and a localized
 * display name. The constructor sets the category straight into its field. Both property setters
 * raise a change notification only when the value actually changes. CategoryName is computed on
 * each read from the current Category.
 */
using System.Linq.Expressions;

using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Infrastructure.ViewModels.Selection;
using Braroren.Domovea.Localization;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Filters
{
  public class DeviceCategoryViewModel : SelectionViewModelBase
  {
    #region Fields

    /// <summary>
    /// Starts false until a caller sets HasFavoriteItems.
    /// </summary>
    private bool m_HasFavoriteItems;
    private DeviceCategory m_Category;
    #endregion

    #region Constructor

    public DeviceCategoryViewModel(DeviceCategory category)
    {
      // Assigning the field rather than the property means no change notification is raised during
      // construction.
      this.m_Category = category;
    }
    #endregion

    #region Properties

    public bool HasFavoriteItems
    {
      get
      {
        return this.m_HasFavoriteItems;
      }
      set
      {
        // Returning early on an equal value keeps bindings from being notified, and refreshed,
        // when nothing changed.
        if (this.m_HasFavoriteItems == value)
        {
          return;
        }

        this.m_HasFavoriteItems = value;
        this.RaisePropertyChanged(() => this.HasFavoriteItems);
      }
    }

    public DeviceCategory Category
    {
      get
      {
        return this.m_Category;
      }
      set
      {
        if (this.m_Category == value)
        {
          return;
        }

        this.m_Category = value;
        this.RaisePropertyChanged(() => this.Category);
      }
    }

    /// <summary>
    /// Reads Category and maps each enum member to its string from DevicesResources, so the text
    /// follows the current localization; for example, Hvac yields
    /// DevicesResources.CategoryGroupHVAC.
    /// </summary>
    public string CategoryName
    {
      get
      {
        // Any value that matches no case keeps this empty string, so the name shows as blank
        // rather than failing.
        var result = string.Empty;
        switch (this.Category)
        {
          case DeviceCategory.Light:
            result = DevicesResources.CategoryGroupLight;
            break;

          case DeviceCategory.Scene:
            result = DevicesResources.CategoryGroupScene;
            break;

          case DeviceCategory.Output:
            result = DevicesResources.CategoryGroupOutput;
            break;

          case DeviceCategory.Hvac:
            result = DevicesResources.CategoryGroupHVAC;
            break;

          case DeviceCategory.Command:
            result = DevicesResources.CategoryGroupCommand;
            break;

          case DeviceCategory.Shutter:
            result = DevicesResources.CategoryGroupShutter;
            break;

          case DeviceCategory.Sequence:
            result = DevicesResources.CategoryGroupSequence;
            break;

          case DeviceCategory.Camera:
            result = DevicesResources.CategoryGroupCamera;
            break;

          case DeviceCategory.EnergyManagement:
            result = DevicesResources.CategoryGroupEnergyManagement;
            break;

          case DeviceCategory.Sensor:
            result = DevicesResources.CategoryGroupSensor;
            break;

          case DeviceCategory.Security:
            result = DevicesResources.CategoryGroupSecurity;
            break;

          case DeviceCategory.Other:
            result = DevicesResources.CategoryGroupOther;
            break;

        }

        return result;
      }
    }
    #endregion
  }
}
