/*
 * Device parameter section: both constructors pass the element name "DeviceParameters" to
 * ANodeParameters, and the second also passes an initial parameter list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    /// <summary>
    /// A list of parameters
    /// </summary>
    [XmlRoot("DeviceParameters")]
    public class DeviceParameters : ANodeParameters
    {

        #region Constructs

        public DeviceParameters() : base("DeviceParameters"){}
        
        public DeviceParameters(List<Parameter> deviceParam) : base("DeviceParameters",deviceParam){}

        #endregion


    }
}
