/*
 * Builds the XML pieces of an export: a Content root tagged with the archive kind, one Data
 * element per record carrying its id and an optional file location, and typed child elements. The
 * type attribute on each child lets ObjectToImport parse the text back into the same .NET type.
 */
using System;
using System.Globalization;
using System.Xml.Linq;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore
{
    static class FolderContentCreator
    {
        static string ROOT_NODE = "Content";
        static string CONTENT_ATTRIBUTE = "DataType";
        static string CONTENT_NODE = "Data";
        static string CONTENT_NODE_ID_ATTRIBUTE = "id";
        static string CONTENT_NODE_FILE_PATH_ATTRIBUTE = "location";
        static string CONTENT_NODE_Type_ATTRIBUTE = "type";

        static internal XElement CreateContent(ArchiveContent archiveContent)
        {
            XElement retVal = new XElement(ROOT_NODE);
            // The enum value is written as its name, e.g. DataType="CameraArchives".
            XAttribute attribute = new XAttribute(CONTENT_ATTRIBUTE, archiveContent);
            retVal.Add(attribute);
            return retVal;
        }

        static internal XElement CreateContentNode(string id, string filePath)
        {
            XElement retVal = new XElement(CONTENT_NODE);
            XAttribute attributeId = new XAttribute(CONTENT_NODE_ID_ATTRIBUTE, id);
            retVal.Add(attributeId);
            // A null or empty path leaves out the location attribute.
            if (string.IsNullOrEmpty(filePath) == false)
            {
                XAttribute attributeLoc = new XAttribute(CONTENT_NODE_FILE_PATH_ATTRIBUTE, filePath);
                retVal.Add(attributeLoc);
            }
            return retVal;
        }

        /// <summary>
        /// value must not be null since GetType is called on it; a DBNull from a reader is accepted
        /// and yields empty text with type "System.DBNull".
        /// </summary>
        static internal XElement CreateContentSubNode(String name, Object value)
        {
            XElement retVal = new XElement(name, value);
            // The Type is written as its full name, e.g. "System.Int32", which Type.GetType on the
            // restore side resolves.
            XAttribute type = new XAttribute(CONTENT_NODE_Type_ATTRIBUTE, value.GetType());
            Type t = value.GetType();
            if (t == typeof(int))
            {
                // Invariant formatting for int, double and DateTime matches the invariant parsing
                // in ObjectToImport, so these values read back under any culture.
                retVal.Value = ((int)value).ToString(NumberFormatInfo.InvariantInfo);
            }
            else if (t == typeof(string))
            {
                retVal.Value = (string)value;
            }
            else if (t == typeof(bool))
            {
                // bool gives "True" or "False", which bool.Parse accepts.
                retVal.Value = ((bool)value).ToString();
            }
            else if (t == typeof(DateTime))
            {
                retVal.Value = ((DateTime)value).ToString(DateTimeFormatInfo.InvariantInfo);
            }
            else if (t == typeof(double))
            {
                retVal.Value = ((double)value).ToString(NumberFormatInfo.InvariantInfo);
            }
            else if (t == typeof(byte))
            {
                retVal.Value = value.ToString();
            }
            else if (t == typeof(Guid))
            {
                retVal.Value = value.ToString();
            }
            else 
            {
                // Other types, such as long, decimal, float and short, use current-culture
                // ToString, matched by current-culture parsing on restore.
                retVal.Value = value.ToString();
            }
            retVal.Add(type);

            return retVal;
        }
    }
}
