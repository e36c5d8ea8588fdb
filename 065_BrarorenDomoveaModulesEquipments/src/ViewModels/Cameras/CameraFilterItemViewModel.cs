/*
 * Wraps a CameraItem as a selectable filter entry, and all of its selection behaviour comes from
 * GenericSelectionViewModel.
 */
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.ViewModels.Selection;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Cameras
{
    /// <summary>
    /// Camera filter item displayed for a given pairing device
    /// </summary>
    public class CameraFilterItemViewModel : GenericSelectionViewModel<CameraItem>
    {
        public CameraFilterItemViewModel( CameraItem camera )
            : base( camera )
        {
        }

        #region Public Methods

        /// <summary>
        /// Only delegates to the base cleanup, so any state release is left to
        /// GenericSelectionViewModel.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
        }

        #endregion
    }
}
