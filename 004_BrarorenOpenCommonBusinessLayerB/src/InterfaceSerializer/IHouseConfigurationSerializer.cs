using System;
using System.Collections.Generic;
using Braroren.Open.Common.Enumerations;
using System.Xml.Linq;

namespace Braroren.Open.Common.BusinessLayer.BOSerialization.InterfaceSerializer
{
    /// <summary>
    /// An interface for serializing data to string.
    /// </summary>
    public interface IHouseConfigurationSerializer
    {
        /// <summary>
        /// Serialize data to string.
        /// </summary>
        /// <param name="houseConfigurationVersion">Version of the house configuration.</param>
        /// <param name="versions">Versions to serialize.</param>
        /// <param name="elementToSerialize">Elements to serialize.</param>
        /// <returns>Complete configuration of building.</returns>
        string Serialize(string houseConfigurationVersion, Dictionary<ElementTypeFlags, string> versions , Dictionary<ElementTypeFlags,XElement> elementToSerialize);
    }
}
