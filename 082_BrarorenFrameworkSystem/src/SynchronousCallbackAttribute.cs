using System;

namespace Braroren.Framework.System
{
    /// <summary>
    /// Marks a method as a synchronous callback.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
    public sealed class SynchronousCallbackAttribute : Attribute { }
}
