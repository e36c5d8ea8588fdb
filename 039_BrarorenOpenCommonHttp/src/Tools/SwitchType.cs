using System;

namespace Braroren.Open.Common.Http.Tools
{
    /// <summary>
    /// Represent a type to switch case on it
    /// </summary>
    internal class SwitchType
    {
        /// <summary>
        /// Type being switched on; fixed at construction.
        /// </summary>
        public Type Type { get; private set; }

        public SwitchType(Type t)
        {
            this.Type = t;
        }
    }
}
