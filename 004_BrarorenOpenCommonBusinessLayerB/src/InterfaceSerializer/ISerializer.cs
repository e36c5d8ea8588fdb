using System;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System.Xml.Linq;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BOSerialization.InterfaceSerializer
{
    /// <summary>
    /// An interface for serializing objects.
    /// </summary>
    /// <typeparam name="T">Type which implements IConfigurationObject.</typeparam>
    public interface ISerializer<T> where T:IConfigurationObject
    {
        /// <summary>
        /// Serialize list of objects.
        /// </summary>
        /// <param name="objectToSerialize">List of objects.</param>
        /// <returns>Serialized list of objects.</returns>
        XElement Serialize(List<T> objectToSerialize);
    }
}
