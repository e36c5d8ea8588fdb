using System;
using System.Xml;
using System.Globalization;

namespace Braroren.Framework. Serialization.GenericSerialization
{
    /// <summary>
    /// This class will serialize and deserialize the fortmat without and culture info. 
    /// This class is implemented especially to comply with Braroren Specification, which says that all the data (double/int/...) has to be 
    /// in Invariant format and HH:mm:ss for time span and yyyy-MM-ddTHH:mm:sszzz for datetime, 
    /// </summary>
    /// <remarks>
    /// The CultureInfo that is passed as the first parameter to ToString corresponds to the values recognized by the ToString(CultureInfo) method.
    /// None of the predefined numeric format strings (either the single-character format specifiers such as “D” or “F”, or the multi-character format specifiers such as “yyyy-mm”) are culture-sensitive. 
    /// Presentation patterns, such as “MM/dd/yyyy”, only apply to invariant culture.
    /// All the culture sensitive formats are indicated in this page http://msdn.microsoft.com/en-us/library/zdtaw1bw.aspx
    /// </remarks>
    public class InvariantCultureStringSerializer : ISerializer
    {
        private static readonly log4net.ILog LOGGER = log4net.LogManager.GetLogger("Braroren.Framework.Serialization");

        /// <summary>
        /// Appended as literal text to every timestamp, so output is always labelled UTC whatever
        /// the DateTime's Kind; no conversion is done before formatting.
        /// </summary>
        private const string TIMEZONE_OFFSET = "+00:00";

        /// <summary>
        /// Default constructor.
        /// </summary>
        public InvariantCultureStringSerializer()
        {
        }


        /// <summary>
        /// Serializes a object to a compatible format specified by the Braroren spec.
        /// </summary>
        /// <param name="obj">Object created</param>
        /// <returns>
        /// Returns the object serialized into string, that is in accordance with all the cpmpatible fields as specified in Braroren spec Object created
        /// </returns>  
        public string Serialize(object obj)
        {
            // Null input, and any type not matched below, serializes to an empty string rather
            // than throwing.
            string rtnValue = string.Empty;
            if (obj != null)
            {
                Type objType = obj.GetType();
                if (objType == typeof(System.Double))
                {
                    rtnValue = ((Double)obj).ToString(NumberFormatInfo.InvariantInfo);
                }
                else if (objType == typeof(System.Single))
                {
                    rtnValue = ((Single)obj).ToString(NumberFormatInfo.InvariantInfo);
                }
                else if (objType == typeof(System.Int64))
                {
                    rtnValue = ((Int64)obj).ToString(NumberFormatInfo.InvariantInfo);
                }
                else if (objType == typeof(System.Byte))
                {
                    rtnValue = ((Byte)obj).ToString(NumberFormatInfo.InvariantInfo);
                }
                else if ((objType == typeof(System.Int32)) || (objType.IsEnum))
                {
                    rtnValue = Convert.ToInt64(obj, NumberFormatInfo.InvariantInfo).ToString(NumberFormatInfo.InvariantInfo);
                }
                else if (objType == typeof(System.TimeSpan))
                {
                    try
                    {
                        // Produces an XML duration such as "PT1H30M" for 1.5 hours, not HH:mm:ss.
                        rtnValue = XmlConvert.ToString((TimeSpan)obj);
                    }
                    catch (Exception ex)
                    {
                        LOGGER.Error(String.Format("Cannot Serialize the timespan : {0}", obj), ex);
                        throw;
                    }
                }
                else if (objType == typeof(System.DateTime))
                {
                    try
                    {
                        // Example: 5 March 2021 14:07:09 becomes "2021-03-05T14:07:09+00:00".
                        rtnValue = ((DateTime)obj).ToString("yyyy-MM-ddTHH:mm:ss" + TIMEZONE_OFFSET, CultureInfo.InvariantCulture);
                    }
                    catch (Exception ex)
                    {
                        LOGGER.Error(String.Format("Cannot Serialize the datetime : {0}", obj), ex);
                        throw;
                    }
                }
                else if (objType == typeof(bool))
                {
                    // Booleans travel as "1"/"0" so Deserialize can accept exactly those two
                    // strings.
                    rtnValue = (bool)obj ? "1" : "0";
                }
                else if (objType == typeof(string))
                {
                    rtnValue = obj.ToString();
                }
                else if (objType == typeof(System.Guid))
                {
                    rtnValue = obj.ToString();
                }
            }

            return rtnValue;
        }


        /// <summary>
        /// Deserializes a object from string (invariant format) to type specified in the argument.
        /// </summary>
        /// <param name="content">Serialized string</param>
        /// <param name="outputType">Output type</param>
        /// <returns>
        /// Deserialized output as object
        /// </returns> 
        public object Deserialize(string content, Type outputType)
        {
            object rtnVal = null;

            // Non-empty text is parsed by target type; any type with no branch leaves rtnVal null
            // and the method returns null.
            if (content != string.Empty && content != null)
            {
                if (outputType == typeof(System.Double))
                {
                    rtnVal = Convert.ToDouble(content, NumberFormatInfo.InvariantInfo);
                }
                else if (outputType == typeof(System.Single))
                {
                    // Parsed as double; the final ChangeType narrows it to Single.
                    rtnVal = Convert.ToDouble(content, NumberFormatInfo.InvariantInfo);
                }
                else if (outputType == typeof(System.Byte))
                {
                    rtnVal = Convert.ToByte(content, NumberFormatInfo.InvariantInfo);
                }
                else if (outputType == typeof(System.Int32))
                {
                    rtnVal = Convert.ToInt32(content, NumberFormatInfo.InvariantInfo);
                }
                else if (outputType == typeof(System.Int64))
                {
                    rtnVal = Convert.ToInt64(content, NumberFormatInfo.InvariantInfo);
                }
                else if (outputType.IsEnum)
                {
                    rtnVal = Enum.ToObject(outputType, Convert.ToInt32(content, NumberFormatInfo.InvariantInfo));
                }
                else if (outputType == typeof(System.TimeSpan))
                {
                    try
                    {
                        rtnVal = XmlConvert.ToTimeSpan(content);
                    }
                    catch (Exception ex)
                    {
                        LOGGER.Error(String.Format("Cannot Deserialize the timespan : {0}", content), ex);
                        throw;
                    }
                }
                else if (outputType == typeof(System.DateTime))
                {
                    // Whatever follows the first '+' is discarded and replaced by "+00:00", so any
                    // offset on input is read as UTC. A '-' offset is not stripped and makes
                    // parsing fail.
                    int idx = content.IndexOf('+');
                    string dt = null;

                    if (idx > -1)
                    {
                        dt = content.Substring(0, idx) + TIMEZONE_OFFSET;
                    }
                    else
                    {
                        dt = content + TIMEZONE_OFFSET;
                    }

                    try
                    {
                        // ToUniversalTime on a "+00:00" value keeps the same clock time and
                        // returns Kind Utc.
                        rtnVal = DateTime.ParseExact(dt, "yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture).ToUniversalTime();
                    }
                    catch (Exception ex)
                    {
                        LOGGER.Error(String.Format("Cannot Deserialize the datetime : {0}", dt), ex);
                        // A malformed timestamp does not throw; callers get DateTime.MaxValue and
                        // must test for it.
                        rtnVal = DateTime.MaxValue;
                    }
                }
                else if (outputType == typeof(bool))
                {
                    if (content == "1")
                    {
                        rtnVal = true;
                    }
                    else if (content == "0")
                    {
                        rtnVal = false;
                    }
                    else
                    {
                        // Any other text, including "true" or "false", is rejected.
                        throw new FormatException("A valid serialized boolean value should be 0 or 1");
                    }
                }
                else if (outputType == typeof(string))
                {
                    rtnVal = content;
                }
                else if (outputType == typeof(System.Guid))
                {
                    rtnVal = new Guid(content);
                }
            }
            else if (content == string.Empty)
            {
                if (outputType == typeof(string))
                {
                    rtnVal = content;
                }
                else if (outputType == typeof(System.TimeSpan))
                {
                    rtnVal = TimeSpan.Zero;
                }
                else if (outputType == typeof(System.DateTime))
                {

                    rtnVal = DateTime.MinValue;
                }
                else if (outputType == typeof(System.Guid))
                {
                    rtnVal = Guid.Empty;
                }
            }
            if (rtnVal == null)
            {
                return null;
            }
            // Coerces the parsed value to the exact requested type, e.g. double to Single. For
            // enums the parsed value already has outputType.
            return Convert.ChangeType(rtnVal, outputType, null);
        }


        /// <summary>
        /// Deserializes a object from string (invariant format) to type specified in the argument.
        /// </summary>
        /// <param name="content">Serialized string</param>
        /// <returns>
        /// Deserialized output as object
        /// </returns> 
        public T Deserialize<T>(string content)
        {
            Type t = typeof(T);
            // Casting null to a value type such as int or bool throws, so empty or null content
            // only works for T that accepts null or has an empty-string default.
            return (T)Deserialize(content, t);
        }
    }
}
