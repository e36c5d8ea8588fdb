/*
 * Pairs an id, written as the XML attribute "id", with two lists of connection code strings: a
 * plain list and an extended list.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
	/// <summary>
	/// Summary description for EasyCompatibility.
	/// </summary>
	[XmlRoot("EasyCompatibility")]
	public class EasyCompatibility:IBasicNode
	{
		#region constructors
		/// <summary>
		/// Keeps both lists by reference; the parameterless constructor leaves them null, so a
		/// default instance has no lists until they are set.
		/// </summary>
		public EasyCompatibility(string id, List<string> ccList,List<string> ccExtendedList)
		{
			this.m_ConnectionCodeList = ccList;
			this.m_ConnectionCodeExtendedList = ccExtendedList;
            this.m_ID = id;

		}

        public EasyCompatibility(){ }

        #endregion
   
		#region private fields
		private List<string> m_ConnectionCodeList;
		private List<string> m_ConnectionCodeExtendedList;
        private string m_ID;
		#endregion

		#region Properties

		public List<string> ConnectionCodeList
		{
			get{return m_ConnectionCodeList;}
			set{m_ConnectionCodeList = value;}
		}

		public List<string> ConnectionCodeExtendedList
		{
			get{return m_ConnectionCodeExtendedList;}
			set{m_ConnectionCodeExtendedList = value;}
		}
        [XmlAttribute("id")]
        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
		#endregion
  



	}
}
