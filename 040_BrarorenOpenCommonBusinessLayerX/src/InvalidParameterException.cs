/*
 * Exception that carries a help text beside its message; Parameter passes its Guide as that help
 * text when a value fails validation.
 */
using System;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{

	/// <summary>
	/// Invalid parameter Exception
	/// </summary>
	public class InvalidParameterException: System.ApplicationException
	{
		private string m_HelpMessage;

		/// <summary>
		/// Leaves HelpMessage null.
		/// </summary>
		public InvalidParameterException(){}

		public InvalidParameterException(string message, string helpMessage):base(message)
		{
			m_HelpMessage = helpMessage;
		}
			
		public InvalidParameterException(string message, string helpMessage, Exception innerException):base(message,innerException)
		{
			m_HelpMessage = helpMessage;
		}
        public string HelpMessage 
        {
            get { return m_HelpMessage; }
        }
    }
}
