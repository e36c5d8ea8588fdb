namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using System.Collections.Generic;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// Define all methods need from a store system to manage Controllers
    /// </summary>
    public interface IDALController
    {
        /// <summary>
        /// Get a list of all controllers.
        /// </summary>
        /// <returns>All controllers stored</returns>
        List<ControllerBO> GetControllers();
        
        /// <summary>
        /// Gets the controller by Name.
        /// </summary>
        /// <param name="name">The controllers identifier.</param>
        /// <returns>The controller</returns>
        ControllerBO GetController(string name);

        /// <summary>
        /// Updates the controller.
        /// </summary>
        /// <param name="controller">The controller to update.</param>
        void SetController(ControllerBO controller);
        
        /// <summary>
        /// Occurs when [controller changed].
        /// </summary>
        event DataSourceChangedEventHandler<ControllerBO> ControllerChanged;
    }
}
