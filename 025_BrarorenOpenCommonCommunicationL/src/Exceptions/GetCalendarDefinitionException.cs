using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
	/// <summary>
	/// The exception related to the <b>GetCalendarDefinition</b> method. 
	/// </summary>
	[Serializable]
	public class GetCalendarDefinitionException : BaseMethodException<CalendarDefinition>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="GetCalendarDefinitionException"/> class.
		/// </summary>
		public GetCalendarDefinitionException()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="GetCalendarDefinitionException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public GetCalendarDefinitionException(string message)
			: base(message)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="GetCalendarDefinitionException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="innerException">The inner exception.</param>
		public GetCalendarDefinitionException(string message, Exception innerException)
			: base(message, innerException)
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="GetCalendarDefinitionException"/> class.
		/// </summary>
		/// <param name="errorCode">The error code.</param>
		/// <param name="item">The calendar definition.</param>
		/// <param name="resultSets">The result sets.</param>
		public GetCalendarDefinitionException(
			ErrorCode errorCode,
			CalendarDefinition item,
			List<ResultContent> resultSets)
			: base(errorCode, item, resultSets)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GetCalendarDefinitionException"/> class.
		/// </summary>
		/// <param name="info">The data for serializing or deserializing the object.</param>
		/// <param name="context">The source and destination contextual information.</param>
		protected GetCalendarDefinitionException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }
	}
}
