/*
 * Turns one exported Data XML element into a column-name-to-value dictionary and produces from it
 * a parameterised INSERT statement and the matching SqlCe parameters. Values are typed by each
 * child's type attribute, which holds a full .NET type name such as "System.Int32" as written by
 * FolderContentCreator, and are parsed back into that type. Callers may add or remove dictionary
 * entries between building the command and fetching the parameters, as the measures restore does
 * with its history column.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Globalization;
using System.Xml.Linq;
using log4net;

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Deserializers
{
    class ObjectToImport
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");
        /// <summary>
        /// Keys are column names (each child element's local name, plus "id"); values are parsed
        /// objects or null.
        /// </summary>
        private Dictionary<string, object> m_Data;
        /// <summary>
        /// Stays 0 when the element has no id attribute.
        /// </summary>
        private int m_Id = 0;
        internal Dictionary<string, object> Data { get { return m_Data; } }
        public int Id { get { return m_Id; } }

        public ObjectToImport(XElement dataXml)
        {
            m_Data = new Dictionary<string, object>();
            BuildObject(dataXml);
        }
        
        void BuildObject(XElement data)
        {
            if (data != null)
            {
                // extract id for data
                if (data.Attribute("id") != null)
                {
                    string strId = data.Attribute("id").Value;
                    // int.Parse uses the current culture and throws on a non-numeric id; the
                    // exception leaves the constructor and reaches the caller's catch.
                    m_Id = int.Parse(strId);
                    m_Data.Add("id", m_Id);
                }

                foreach (XElement dataElement in data.Elements())
                {
                    if (dataElement.Attribute("type") != null)
                    {
                        // Children with empty text are skipped, so no key and hence no column
                        // exists for them; a DBNull written by FolderContentCreator lands here
                        // because its text is empty.
                        if (string.IsNullOrEmpty(dataElement.Value) == false)
                        {
                            string strType = dataElement.Attribute("type").Value;
                            string strValue = dataElement.Value;
                            string strKey = dataElement.Name.LocalName;
                            // Type.GetType resolves the full name without an assembly, which
                            // covers these core types; an unknown name gives null, and a null or
                            // unlisted type leaves property null while the key is still added.
                            Type type = System.Type.GetType(strType);
                            object property = null;
                            if (type == typeof(int))
                            {
                                property = int.Parse(strValue, NumberFormatInfo.InvariantInfo);
                            }
                            else if (type == typeof(string))
                            {
                                property = strValue;
                            }
                            else if (type == typeof(bool))
                            {
                                property = bool.Parse(strValue);
                            }
                            else if (type == typeof(DateTime))
                            {
                                try
                                {
                                    // The invariant format matches what FolderContentCreator
                                    // writes; the current-culture parse is a second attempt for
                                    // text in another format.
                                    property = DateTime.Parse(strValue, DateTimeFormatInfo.InvariantInfo);
                                }
                                catch (FormatException)
                                {
                                    property = DateTime.Parse(strValue);
                                }
                            }
                            else if (type == typeof(double))
                            {
                                property = double.Parse(strValue, NumberFormatInfo.InvariantInfo);
                            }
                            else if (type == typeof(byte))
                            {
                                // byte, long, decimal, float and short are parsed with the current
                                // culture, matching their plain ToString on export.
                                property = byte.Parse(strValue);
                            }
                            else if (type == typeof(Guid))
                            {
                                property = new Guid(strValue);
                            }
                            else if (type == typeof(long))
                            {
                                property = long.Parse(strValue);
                            }
                            else if (type == typeof(decimal))
                            {
                                property = decimal.Parse(strValue);
                            }
                            else if (type == typeof(float))
                            {
                                property = float.Parse(strValue);
                            }
                            else if (type == typeof(short))
                            {
                                property = short.Parse(strValue);
                            }

                            // For duplicate child names only the first value is kept, and an "id"
                            // child is ignored when the id attribute was already read.
                            if (m_Data.ContainsKey(strKey) == false)
                            {
                                m_Data.Add(strKey, property);
                            }
                        }
                    }
                }
            }
        }

        internal SqlCeCommand BuildSqlRequest(SqlCeConnection conn, string tableName)
        {
            SqlCeCommand retVal = null;
            if ((string.IsNullOrEmpty(tableName) == false) && (conn != null))
            {
                // For keys id, Date and history on table measurehistory the text becomes "INSERT
                // INTO measurehistory ([id],[Date],[history]) VALUES (@id,@Date,@history)"; the
                // brackets allow column names that are reserved words.
                string sqlRequest = "INSERT INTO " + tableName;
                string fields = "(";
                string parameters = "(";


                foreach (string key in m_Data.Keys)
                {
                    fields = fields + "[" + key + "],";
                    parameters = parameters + "@" + key + ",";
                }

                // TrimEnd removes the comma the loop leaves after the last name.
                fields = fields.TrimEnd(',') + ")";
                parameters = parameters.TrimEnd(',') + ")";                
                
                sqlRequest = sqlRequest + " " + fields + " VALUES " + parameters;
                retVal = new SqlCeCommand(sqlRequest, conn);
            }            
            else
            {
                // Nothing is built for a missing table name or connection, and null is returned
                // after logging.
                if (string.IsNullOrEmpty(tableName)) { logger.Error("BuildSqlRequest table name is null or empty"); }
                else if (conn == null) { logger.Error("BuildSqlRequest conn is null"); }
            }
            return retVal;
        }

        internal List<SqlCeParameter> GetSqlCeParameters()
        {
            List<SqlCeParameter> sqlParameters = new List<SqlCeParameter>();
            foreach (string key in m_Data.Keys)
            {
                // Names use the same "@"+key form as BuildSqlRequest, so parameters bind by name
                // whatever order the dictionary enumerates in.
                sqlParameters.Add(new SqlCeParameter("@"+key, m_Data[key]));
            }
            return sqlParameters;
        }
    }
}
