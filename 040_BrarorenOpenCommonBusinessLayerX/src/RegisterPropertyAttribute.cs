/*
 * Marker attribute with no data, allowed on any target, repeatable, not inherited.
 */
using System;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [AttributeUsage(AttributeTargets.All, Inherited = false, AllowMultiple = true)]
    public sealed class RegisterPropertyAttribute : Attribute
    {
        public RegisterPropertyAttribute() {}
    }
}
