/*
 * Describes a field-bus controller entry, serialized with the root name FieldBusController. It
 * holds an id and a family id as XML attributes, a name, an icon, a description, and a
 * Configuration with its addresses and parameters. GetXmlFieldBusConfiguration renders that
 * Configuration into an XmlDocument the same way DeviceType.GetXmlDeviceConfiguration does.
 */
using System;
using System.Xml.Serialization;
using System.Xml;
using log4net;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
	[XmlRoot("FieldBusController")]
	public class FieldBusConfiguration: IBasicNode
	{
		#region Constructors
		/// <summary>
		/// Keeps the given Configuration by reference rather than copying it.
		/// </summary>
		public FieldBusConfiguration(string id,string familyID, string name, string icon, string description, Configuration deviceConfiguration)
		{
			this.m_ID = id;	
			this.m_FamilyID = familyID;
			this.m_Name = name;
			this.m_Icon = icon;
			this.m_Description = description;
			this.m_DeviceConfiguration = deviceConfiguration;
			
		}

		public FieldBusConfiguration() { }
		#endregion

		#region Private Members
		private string m_Description;
		private Configuration m_DeviceConfiguration;
		private string m_FamilyID;
		private string m_Icon;
		private string m_ID;
		private string m_Name;
		private static readonly ILog logger = LogManager.GetLogger("Common.BusinessLayer");
		#endregion
    
		#region Public Properties

        [XmlElement("Configuration")]
		public Configuration Config
		{
			get{return m_DeviceConfiguration;}
			set{m_DeviceConfiguration = value;}
		}

		public string Description
		{
			get{return m_Description;}
			set{m_Description = value;}
		}

		[XmlAttribute("familyID")]
		public string FamilyID
		{
			get{return m_FamilyID;}
			set{m_FamilyID = value;}
		}

		public string Icon
		{
			get{return m_Icon;}
			set{m_Icon = value;}
		}
			
		[XmlAttribute("id")]
        public string ID
		{
			get{return m_ID;}
			set{m_ID = value;}
		}

		public string Name
		{
			get{return m_Name;}
			set{m_Name = value;}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Any failure, including a null Config or unparsable XML, is logged only when error
		/// logging is enabled, and the method returns an empty document rather than null.
		/// </summary>
		public XmlDocument GetXmlFieldBusConfiguration()
		{
			XmlDocument xmlDoc = new XmlDocument();
			try{
			xmlDoc.LoadXml(m_DeviceConfiguration.GetXmlConfiguration());
			}catch (Exception e){
				//XML is not correct
				if(logger.IsErrorEnabled)
					logger.Error("FieldBusConfiguration GetXmlFieldBusConfiguration",e);
			}
			return xmlDoc;
		}
		#endregion
	}
}
