using System.Collections.Generic;
using Braroren.Domovea.Modules.Equipments.ViewModels.Common;

namespace Braroren.Evtarix.Modules.Equipments.Comparer
{
  /// <summary>
  /// Devices are equal when they are the same reference or share an Id; two nulls count as equal,
  /// one null never does.
  /// </summary>
  public class DeviceComparer : IEqualityComparer<EquipmentViewModelBase>
  {
    #region IEqualityComparer<DeviceViewModelBase> Members

    /// <summary>
    /// Check if two devices are equal.
    /// </summary>
    /// <param name="x">first device</param>
    /// <param name="y">second device</param>
    /// <returns>true if equals</returns>
    public bool Equals( EquipmentViewModelBase x, EquipmentViewModelBase y )
    {
      // Check if same device
      if( ReferenceEquals( x, y ) ) return true;

      // Check if null
      if ( ReferenceEquals( x, null ) || ReferenceEquals( y, null ) ) return false; 

      // Check if same id - unrealiable in create mode
      return x.Id == y.Id;
    }

    /// <summary>
    /// Get HashCode from device
    /// </summary>
    /// <param name="device">device</param>
    /// <returns>HashCode</returns>
    public int GetHashCode( EquipmentViewModelBase device )
    {
      // Hashes only the Id so it stays consistent with Equals; a null device throws here.
      return device.Id.GetHashCode();
    }
    #endregion
  }
}
