using Braroren.Open.Common.CommunicationLayer.Clients.Utils;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Serializer
{
	/// <summary>
	/// Implementation of <see cref="ISerializer"/> -> It's the default serializer and handles all basic types
	/// </summary>
	public class GenericSerializer : ISerializer
	{
		/// <summary>
		/// Deserializes a content into the specified type
		/// </summary>
		/// <param name="content">The content to deserialize</param>
		/// <param name="outputType">The type of the response</param>
		/// <returns>An object of type <paramref name="outputType"/></returns>
		/// <exception cref="ArgumentNullException">The output type is null</exception>
		/// <exception cref="FormatException">A valid serialized boolean values could be 0 or 1</exception>
		public object Deserialize(string content, Type outputType)
		{
            if (outputType == null)
            {
                throw new ArgumentNullException("outputType");
            }

			object result = null;
			if (!string.IsNullOrEmpty(content))
			{
				if (outputType == typeof(double))
				{
					result = Convert.ToDouble(content, NumberFormatInfo.InvariantInfo);
				}
				else if (outputType == typeof(float))
				{
					// Parsed as double on purpose; the narrowing to float happens in the final
					// ChangeType call.
					result = Convert.ToDouble(content, NumberFormatInfo.InvariantInfo);
				}
				else if (outputType == typeof(byte))
				{
					result = Convert.ToByte(content, NumberFormatInfo.InvariantInfo);
				}
				else if (outputType == typeof(int))
				{
					result = Convert.ToInt32(content, NumberFormatInfo.InvariantInfo);
				}
				else if (outputType.IsEnum)
				{
					// Enums travel as their integer value, which matches how Serialize writes
					// them.
					result = Enum.ToObject(outputType, Convert.ToInt32(content, NumberFormatInfo.InvariantInfo));
				}
				else if (outputType == typeof(TimeSpan))
				{
					result = ISO8601Parser.ParseTimeSpan(content);
				}
				else if (outputType == typeof(DateTime))
				{
					result = ISO8601Parser.ParseDateTime(content);
				}
				else if (outputType == typeof(Boolean) || outputType == typeof(bool))
				{
					// Exact ordinal match, so "true", "01" or " 1" throw rather than being read as
					// booleans.
					if (content == "1")
					{
						result = true;
					}
					else if (content == "0")
					{
						result = false;
					}
					else
					{
						throw new FormatException("A valid serialized boolean value should be 0 or 1");
					}
				}
				else if (outputType == typeof(String))
				{
					result = content;
				}
                else if (outputType == typeof(Guid))
                {
                    result = new Guid(content);
                }
			}
			else if (content == String.Empty)
			{
				if (outputType == typeof(string))
				{
					result = content;
				}
				else if (outputType == typeof(TimeSpan))
				{
					result = TimeSpan.Zero;
				}
				else if (outputType == typeof(DateTime))
				{
					result = DateTime.MinValue;
				}
			}

			// Null content, and any type not listed above, end here and give null.
			if (result == null)
			{
				return null;
			}

			// Converts the parsed value to the requested type; for float, the double parsed above
			// narrows here, so "1.5" becomes 1.5f.
			return Convert.ChangeType(result, outputType, null);
		}

		/// <summary>
		/// Deserializes a content into an object of type <typeparamref name="T"/>
		/// </summary>
		/// <typeparam name="T">The type of the response</typeparam>
		/// <param name="content">The content to deserialize</param>
		/// <returns>An object of type <typeparamref name="T"/></returns>
		public T Deserialize<T>(string content)
		{
			Type t = typeof(T);
			return (T)Deserialize(content, t);
		}

		/// <summary>
		/// Serializes an object into a string.
		/// </summary>
		/// <param name="obj">The object to serialize</param>
		/// <returns>The string value of the object</returns>
		public string Serialize(object obj)
		{
			// A null object, or a type not listed below, gives the empty string. Deserialize reads
			// that back as "", TimeSpan.Zero or DateTime.MinValue for those types.
			string res = string.Empty;

			if (obj != null)
			{
				var objType = obj.GetType();
				if (objType == typeof(double))
				{
					// Invariant culture keeps '.' as the decimal separator whatever the machine
					// culture is, so 1.5 is written as "1.5", not "1,5".
					res = ((double)obj).ToString(NumberFormatInfo.InvariantInfo);
				}
				else if (objType == typeof(float))
				{
					res = ((float)obj).ToString(NumberFormatInfo.InvariantInfo);
				}
				else if (objType == typeof(byte))
				{
					res = ((byte)obj).ToString(NumberFormatInfo.InvariantInfo);
				}
				else if (objType == typeof(int) || objType.IsEnum)
				{
					res = ((int)obj).ToString(NumberFormatInfo.InvariantInfo);
				}
                else if (objType == typeof(TimeSpan))
                {
                    res = ISO8601Parser.GetIsoInterval((TimeSpan)obj);
                }
                else if (objType == typeof(DateTime))
                {
                    res = ISO8601Parser.GetIsoDate((DateTime)obj);
                }
                else if (objType == typeof(Boolean))
                {
                    // Booleans are written as "1" or "0", the only two forms Deserialize accepts.
                    res = (bool)obj ? "1" : "0";
                }
                else if (objType == typeof(String))
                {
                    res = obj.ToString();
                }
                else if (objType == typeof(Guid))
                {
                    res = obj.ToString();
                }
			}

			return res;
		}
	}
}
