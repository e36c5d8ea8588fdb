/*
 * One product entry of the manifest: id, version, architecture, the MSIs to process in order and
 * the installation requirements, all mapped to XML by attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;

namespace Braroren.Framework.Updater.SoftwareUpdater.ManifestObjects
{
    /// <summary>
    /// Defines a product. It is composed of a list of MSIs.
    /// </summary>
    public class Product
    {
		[XmlAttribute("id")]
        public string Id  
		{
			get;
            set;
		}
		
		[XmlAttribute("version")]
		public string Version
		{
			get;
            set;
		}

        [XmlElement("Architecture")]
        public string Architecture
        {
            get;
            set;
        }

        [XmlArray("MSIs")]
        public List<MSI> MSIs
        {
            get;
            set;
        }

        [XmlArray("Requirements")]
        public List<ARequirement> Requirements
        {
            get;
            set;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Product()
        {
            // Both lists start empty, so a product built with this constructor never has null
            // lists.
            Requirements = new List<ARequirement>();
            MSIs = new List<MSI>();
        }
    }
}
