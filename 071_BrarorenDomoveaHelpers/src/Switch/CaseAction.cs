using System;

namespace Braroren.Domovea.Helpers.Switch
{
    /// <summary>
    /// One case of a <see cref="TypeSwitch"/>
    /// </summary>
    public class CaseAction
    {
        /// <summary>
        /// Gets or sets a value indicating whether this case is the default one.
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Gets or sets the type the source must have.
        /// </summary>
        public Type Target { get; set; }

        /// <summary>
        /// Gets or sets the action run with the source.
        /// </summary>
        public Action<object> Action { get; set; }
    }
}
