using System;

namespace Braroren.Open.Common.Http.Tools
{
    /// <summary>
    /// Represent an object to switch case on it
    /// </summary>
    internal class SwitchObject
    {
        /// <summary>
        /// Value being switched on; fixed at construction.
        /// </summary>
        public object Object { get; private set; }

        public SwitchObject(object o)
        {
            this.Object = o;
        }
    }
}
