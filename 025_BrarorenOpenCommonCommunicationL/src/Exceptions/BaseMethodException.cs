using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Exceptions
{
	/// <summary>
	/// The base method exception.
	/// </summary>
	/// <typeparam name="T">The data type.</typeparam>
	[Serializable]
	public abstract class BaseMethodException<T> : BaseException
	{
		/// <summary>
		/// Gets the sets containing detailed information about the current exception.
		/// </summary>
		/// <value>
		/// The result sets.
		/// </value>
		public List<ResultContent> ResultSets { get; private set; }

		/// <summary>
		/// Gets the result value.
		/// </summary>
		/// <value>
		/// The result value.
		/// </value>
		public T Data { get; protected set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseMethodException{T}"/> class.
		/// </summary>
		public BaseMethodException()
		{
			// Data holds the partial result returned with the error. default(T) is null for
			// reference types such as the List types used by derived exceptions.
			Data = default(T);
			// ResultSets starts as an empty list, so these constructors never leave it null.
			ResultSets = new List<ResultContent>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseMethodException{T}"/> class.
		/// </summary>
		/// <param name="message">The exception's message.</param>
		public BaseMethodException(string message)
			: base(message)
		{
			Data = default(T);
			ResultSets = new List<ResultContent>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseMethodException{T}"/> class.
		/// </summary>
		/// <param name="message">The exception's message.</param>
		/// <param name="innerException">The inner exception.</param>
		public BaseMethodException(string message, Exception innerException)
			: base(message, innerException)
		{
			Data = default(T);
			ResultSets = new List<ResultContent>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseMethodException{T}" /> class.
		/// </summary>
		/// <param name="errorCode">The error code.</param>
		/// <param name="resultSets">The result sets.</param>
		public BaseMethodException(ErrorCode errorCode, List<ResultContent> resultSets)
			: base(errorCode)
		{
			Data = default(T);
			// The caller's list is stored as is. A null resultSets makes ResultSets null, unlike
			// the other constructors.
			ResultSets = resultSets;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseMethodException{T}" /> class.
		/// </summary>
		/// <param name="errorCode">The error code.</param>
		/// <param name="data">The data.</param>
		/// <param name="resultSets">The result sets.</param>
		public BaseMethodException(ErrorCode errorCode, T data, List<ResultContent> resultSets)
			: this(errorCode, resultSets)
		{
			// The chained constructor first sets Data to default(T). This line then replaces that
			// value with the given data.
			Data = data;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseMethodException{T}"/> class.
		/// </summary>
		/// <param name="info">The data for serializing or deserializing the object.</param>
		/// <param name="context">The source and destination contextual information.</param>
		protected BaseMethodException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{ }

		/// <summary>
		/// Gets the object data.
		/// </summary>
		/// <param name="info">The data for serializing or deserializing the object.</param>
		/// <param name="context">The source and destination contextual information.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}
	}
}
