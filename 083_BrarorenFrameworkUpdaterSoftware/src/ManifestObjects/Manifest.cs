/*
 * XML-serializable root of the update manifest: an id attribute and the list of products that the
 * managers search by product id.
 */
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Collections.Generic;

namespace Braroren.Framework.Updater.SoftwareUpdater.ManifestObjects
{ 
	public class Manifest
	{
			[XmlAttribute("id")]
        	public string Id
        	{
            	get;
            	set;
        	}
        	
            public List<Product> Products
			{
				get;
				set;			
			}
		
		public Manifest()
        {
        }

        /// <summary>
        /// XmlSerializer throws on malformed input; ManifestManager catches it.
        /// </summary>
        public static Manifest Deserialize(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(Manifest));
            return (Manifest)serializer.Deserialize(stream);
        }
    }
}
