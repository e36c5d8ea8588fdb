using System;
using System.Runtime.Serialization;

using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
	/// <summary>
	/// Base exception of the api.
	/// </summary>
	[Serializable]
	public abstract class BaseException : Exception
	{
		/// <summary>
		/// Gets the error code of the exception.
		/// </summary>
		/// <value>
		/// The error code of the exception.
		/// </value>
		public ErrorCode ErrorCode { get; private set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseException" /> class.
		/// </summary>
		public BaseException()
		{
			// With no error code given, ErrorCode starts as UnknownError. The message overloads
			// below do the same.
			ErrorCode = ErrorCode.UnknownError;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		public BaseException(string message)
			: base(message)
		{
			// Message-only constructors also report UnknownError, so ErrorCode cannot tell them
			// apart.
			ErrorCode = ErrorCode.UnknownError;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseException"/> class.
		/// </summary>
		/// <param name="message">The message that describes the error.</param>
		/// <param name="innerException">The inner exception.</param>
		public BaseException(string message, Exception innerException)
			: base(message, innerException)
		{
			ErrorCode = ErrorCode.UnknownError;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseException" /> class.
		/// </summary>
		/// <param name="errorCode">The error code.</param>
		public BaseException(ErrorCode errorCode)
		{
			// No message is passed to Exception here, so Message is the framework default text and
			// ErrorCode carries the meaning.
			ErrorCode = errorCode;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseException"/> class.
		/// </summary>
		/// <param name="info">The data for serializing or deserializing the object.</param>
		/// <param name="context">The source and destination contextual information.</param>
		protected BaseException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			ErrorCode = (ErrorCode)info.GetValue("ErrorCode", typeof(ErrorCode));
		}

		/// <summary>
		/// Sets the <see cref="SerializationInfo"/> with information about the exception.
		/// </summary>
		/// <param name="info">The data for serializing or deserializing the object.</param>
		/// <param name="context">The source and destination contextual information.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("ErrorCode", ErrorCode, typeof(ErrorCode));
		}
	}
}
