namespace Braroren.Domovea.Modules.Equipments.ViewModels
{
    using System;
    using Braroren.Domovea.Modules.Equipments.Models;

    /// <summary>
    /// Marks a view model class as the one built for a container type; for devices, UrnPattern
    /// (a regular expression over the device urn) narrows it to the products it matches.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class DeviceViewModelExportAttribute : Attribute
    {
        /// <summary>
        /// Gets or sets the container type the view model is built for.
        /// </summary>
        public ContainerType Type { get; set; }

        /// <summary>
        /// Gets or sets the regular expression the device urn must match, or null for any urn.
        /// </summary>
        public string UrnPattern { get; set; }
    }
}
