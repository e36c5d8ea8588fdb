using System;

namespace Braroren.Framework.UPnP.UPnPDeviceHost
{
    /// <summary>
    /// Represent the properties of a UPnP device.
    /// </summary>
    public class UPnPDeviceProperties
    {
        /// <summary>
        /// Each cache is filled on first read and never cleared. Changing a property afterwards
        /// does not change the XML already produced.
        /// </summary>
        private string m_XmlDeviceDescription;
        private string m_PresentationPageContent;
        private string m_XmlServiceDescription;

        #region Properties

        /// <summary>
        /// The UPnP version supported by this device.
        /// </summary>
        /// <remarks>
        /// UPnP device architecture specifies that SpecVersion should be located in the form:
        /// 
        /// Major.Minor
        /// 
        /// In addition, at this time, Major must be set to the value 1 and Minor must be set
        /// to the value 0 (for UPnP Device Architecture v1.0).
        /// </remarks>
        public UPnPVersion SpecVersion { get; set; }

        /// <summary>
        /// A specific type of the UPnP device.
        /// </summary>
        /// <remarks>
        /// UPnP device architecture specifies that a DeviceType URI must have a format similar to this:
        /// 
        /// urn:schemas-upnp-org:device:deviceType:ver
        /// </remarks>
        /// <example>
        /// urn:schemas-upnp-org:device:Basic:1
        /// </example>
        public string DeviceType { get; set; }

        /// <summary>
        /// A friendly name that is intended for display to the end user.
        /// </summary>
        public string FriendlyName { get; set; }

        /// <summary>
        /// The name of the manufacturer of the UPnP device.
        /// </summary>
        /// <remarks>
        /// UPnP device architecture specifies that manufacturer should not contains more that 64 characters.
        /// </remarks>
        public string Manufacturer { get; set; }

        /// <summary>
        /// The website of the manufacturer.
        /// </summary>
        public string ManufacturerURL { get; set; }

        /// <summary>
        /// A short description for the end user.
        /// </summary>
        /// <remarks>
        /// UPnP device architecture specifies that modelDescription should not contains more that 128 characters.
        /// </remarks>
        public string ModelDescription { get; set; }

        /// <summary>
        /// The name of the model.
        /// </summary>
        /// <remarks>
        /// UPnP device architecture specifies that modelName should not contains more that 32 characters.
        /// </remarks>
        public string ModelName { get; set; }

        /// <summary>
        /// The number of the model.
        /// </summary>
        public string ModelNumber { get; set; }

        /// <summary>
        /// The URL of the model.
        /// </summary>
        /// <remarks>
        /// UPnP device architecture specifies that modelURL should not contains more that 128 characters.
        /// </remarks>
        public string ModelURL { get; set; }

        /// <summary>
        /// The serial number of the model.
        /// </summary>
        /// <remarks>
        /// UPnP device architecture specifies that serialNumber should not contains more that 64 characters.
        /// </remarks>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Gets the name of the uuid.
        /// </summary>
        /// <value>The name of the uuid, i.e.: uuid:SomethingHere-Unique-PNP-Device </value>
        public string UUID { get; set; }

        /// <summary>
        /// Gets the UPnP device UDN (in the form uuid:UUID-3D06-11DB-8110-BE7300A5CE4B ).
        /// </summary>
        /// <value>The UDN.</value>
        public string UDN
        {
            // UUID has no prefix. UDN adds "uuid:", so a null UUID gives just "uuid:".
            get { return string.Format("uuid:{0}", UUID); }
        }

        /// <summary>
        /// Gets or sets the presentation URL for the UPnP device.
        /// </summary>
        /// <value>The presentation URL.</value>
        public string PresentationURL { get; set; }

        /// <summary>
        /// Gets or sets the base URL for the UPnP device.
        /// </summary>
        /// <value>The base URL.</value>
        public string URLBase { get; set; }

        /// <summary>
        /// Gets or sets the name and version of the host internal operating system.
        /// </summary>
        /// <value>The OS info version.</value>
        public InfoVersion OSInfoVersion { get; set; }

        /// <summary>
        /// Gets or sets the name and version of the UPnP device.
        /// </summary>
        /// <value>The product info version.</value>
        public InfoVersion ProductInfoVersion { get; set; }

        /// <summary>
        /// Gets the server string (specific to UPnP defice architecture).
        /// </summary>
        /// <value>The server string that describes the operating system, device and UPnP frameworl used.</value>
        public string ServerString
        {
            get
            {
                // Example: OS "Windows"/"6.1", spec 1.0 and product "Dev"/"2" give "Windows/6.1
                // UPnP/1.0 Dev/2".
                return string.Format("{0}/{1} UPnP/{2}.{3} {4}/{5}", OSInfoVersion.Name, OSInfoVersion.Version, SpecVersion.Major, SpecVersion.Minor, ProductInfoVersion.Name, ProductInfoVersion.Version);
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UPnPDeviceProperties"/> class.
        /// </summary>
        public UPnPDeviceProperties()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="UPnPDeviceProperties"/> class.
        /// </summary>
        /// <param name="upnpProperties">The UPnP properties to use.</param>
        public UPnPDeviceProperties(UPnPDeviceProperties upnpProperties)
        {
            // The cached XML and page are not copied, so the copy regenerates them from its own
            // values.
            this.DeviceType = upnpProperties.DeviceType;
            this.FriendlyName = upnpProperties.FriendlyName;
            this.Manufacturer = upnpProperties.Manufacturer;
            this.ManufacturerURL = upnpProperties.ManufacturerURL;
            this.ModelDescription = upnpProperties.ModelDescription;
            this.ModelName = upnpProperties.ModelName;
            this.ModelNumber = upnpProperties.ModelNumber;
            this.ModelURL = upnpProperties.ModelURL;
            this.OSInfoVersion = upnpProperties.OSInfoVersion;
            this.PresentationURL = upnpProperties.PresentationURL;
            this.ProductInfoVersion = upnpProperties.ProductInfoVersion;
            this.SerialNumber = upnpProperties.SerialNumber;
            this.SpecVersion = upnpProperties.SpecVersion;
            this.URLBase = upnpProperties.URLBase;
            this.UUID = upnpProperties.UUID;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Gets the UPnP device description XML document as a string.
        /// </summary>
        /// <value>The XML device description.</value>
        public string XmlDeviceDescription
        {
            get
            {
                if (string.IsNullOrEmpty(this.m_XmlDeviceDescription))
                    m_XmlDeviceDescription = GenerateXMLDeviceDescription();
                return this.m_XmlDeviceDescription;
            }
        }

                /// <summary>
        /// Gets the UPnP device default service description XML document as a string.
        /// </summary>
        /// <value>The XML device description.</value>
        public string XmlServiceDescription
        {
            get
            {
                if (string.IsNullOrEmpty(this.m_XmlServiceDescription))
                    m_XmlServiceDescription = GenerateXMLServiceDescription();
                return this.m_XmlServiceDescription;
            }
        }

        /// <summary>
        /// Gets the HTML presentation page downloadable via HTTP on the UPnP device presentation URL using HTTP.
        /// </summary>
        /// <value>The HTML presentation page.</value>
        public string PresentationPageContent
        {
            get
            {
                if (string.IsNullOrEmpty(m_PresentationPageContent))
                    m_PresentationPageContent = GeneratePresentationPage();
                return m_PresentationPageContent;
            }
        }

        private string GeneratePresentationPage()
        {
            // The template's {0} receives FriendlyName.
            string content = Resources.ResourceManager.GetString("PresentationPage");
            return string.Format(content, FriendlyName);
        }

        private string GenerateXMLServiceDescription()
        {
            string xmlDescriptionTemplate = Resources.ResourceManager.GetString("XmlServiceDescription");

            // The template takes {0} and {1} as the major and minor spec version.
            return string.Format(xmlDescriptionTemplate, SpecVersion.Major, SpecVersion.Minor);
        }

        private string GenerateXMLDeviceDescription()
        {
            // Arguments are positional, {0} to {13}, and must stay in the template's order.
            string xmlDescriptionTemplate = Resources.ResourceManager.GetString("XmlDeviceDescription");

            // Device description
            return string.Format(xmlDescriptionTemplate,
                SpecVersion.Major,
                SpecVersion.Minor,
                DeviceType,
                FriendlyName,
                Manufacturer,
                ManufacturerURL,
                ModelDescription,
                ModelName,
                ModelNumber,
                ModelURL,
                SerialNumber,
                UDN,
                PresentationURL,
                URLBase);
        }
        #endregion Methods

    }
}
