using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Common.BusinessLayer.BOSerialization.InterfaceSerializer;
using System.Xml.Linq;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BOSerialization.XmlSerializer
{
    /// <summary>
    /// Serializer for time programs.
    /// </summary>
    public class TimeProgramsXmlSerializer:ISerializer<PortalTimeProgramBO>
    {
        #region Constants for xml tag names

        /// <summary>
        /// Defines the root node of the document.
        /// </summary>
        private const string XML_ROOT_NODE = "TimePrograms";
        /// <summary>
        /// Defines node for list of programms.
        /// </summary>
        private const string XML_PROGRAMS_NODE = "Programs";
        /// <summary>
        /// Defines node for program element.
        /// </summary>
        private const string XML_PROGRAM_NODE = "Program";
        /// <summary>
        /// Defines node for week models.
        /// </summary>
        private const string XML_WEEK_MODELS_NODE = "WeekModels";
        /// <summary>
        /// Defines node for week model element.
        /// </summary>
        private const string XML_WEEK_MODEL_NODE = "WeekModel";
        /// <summary>
        /// Defines node for Id attribute.
        /// </summary>
        private const string XML_ID_ATTRIBUTE = "Id";
        /// <summary>
        /// Defines node for Name attribute.
        /// </summary>
        private const string XML_NAME_ATTRIBUTE = "Name";
        /// <summary>
        /// Defines node for description attribute.
        /// </summary>
        private const string XML_DESCRIPTION_ATTRIBUTE = "Description";
        /// <summary>
        /// Defines node for icon attribute.
        /// </summary>
        private const string XML_ICON_ATTRIBUTE= "Icon";
        /// <summary>
        /// Defines node for color attribute.
        /// </summary>
        private const string XML_COLOR_ATTRIBUTE = "Color";
        /// <summary>
        /// Defines node for is default attribute.
        /// </summary>
        private const string XML_ISDEFAULT_ATTRIBUTE = "IsDefault";
        #endregion

        /// <summary>
        /// Timeprogram serializer constructor.
        /// </summary>
        public TimeProgramsXmlSerializer()
        {
        }


        /// <summary>
        /// Serialize list of timrprograms.
        /// </summary>
        /// <param name="objectsToSerialize">Time programs.</param>
        /// <returns>Serialized first time program, or an empty root element.</returns>
        public XElement Serialize(List<PortalTimeProgramBO> objectsToSerialize)
        {
            // Only the first item is serialized and any others are dropped. A null or empty list
            // gives an empty TimePrograms root.
            if (objectsToSerialize == null || objectsToSerialize.Count == 0)
            {
                return new XElement(XML_ROOT_NODE);
            }
            return Serialize(objectsToSerialize[0]);
        }


        /// <summary>
        /// Serialize time program.
        /// </summary>
        /// <param name="timeProgram">Time program.</param>
        /// <returns>Serialized time program with its programs and week models.</returns>
        private XElement Serialize(PortalTimeProgramBO timeProgram)
        {
            // The result has a fixed shape: TimePrograms holds one Programs element and one
            // WeekModels element, each possibly empty. Null Programs or WeekModels lists throw.
            XElement timeProgramsElement = new XElement(XML_ROOT_NODE);
            XElement programsElement = new XElement(XML_PROGRAMS_NODE);

            timeProgram.Programs.ForEach((program) =>
                {
                    XElement  xmlProgram = new XElement(XML_PROGRAM_NODE);
                    XAttribute xmlIdAttribute = new XAttribute(XML_ID_ATTRIBUTE, program.Id);
                    XAttribute xmlName = new XAttribute(XML_NAME_ATTRIBUTE, program.Name);
                    XAttribute xmlDescription = new XAttribute(XML_DESCRIPTION_ATTRIBUTE, program.Description);
                    // Every program attribute is required; a null Name, Description or Icon makes
                    // XAttribute throw.
                    XAttribute xmlIcon = new XAttribute(XML_ICON_ATTRIBUTE, program.Icon);

                    xmlProgram.Add(xmlIdAttribute, xmlName, xmlDescription, xmlIcon);
                    programsElement.Add(xmlProgram); 
                });

            XElement weekModelsElement = new XElement(XML_WEEK_MODELS_NODE);
            timeProgram.WeekModels.ForEach((week) =>
            {
                XElement xmlWeek = new XElement(XML_WEEK_MODEL_NODE);
                XAttribute xmlIdAttribute = new XAttribute(XML_ID_ATTRIBUTE, week.Id);
                XAttribute xmlName = new XAttribute(XML_NAME_ATTRIBUTE, week.Name);
                XAttribute xmlDescription = new XAttribute(XML_DESCRIPTION_ATTRIBUTE, week.Description);
                XAttribute xmlColor = new XAttribute(XML_COLOR_ATTRIBUTE, week.Color);
                // IsDefault is written as its boolean string form, for example "true".
                XAttribute xmlIsDefault = new XAttribute(XML_ISDEFAULT_ATTRIBUTE, week.IsDefault);

                xmlWeek.Add(xmlIdAttribute, xmlName, xmlDescription, xmlColor, xmlIsDefault);
                weekModelsElement.Add(xmlWeek);
            });

            timeProgramsElement.Add(programsElement, weekModelsElement);
            return timeProgramsElement;
        }


        /// <summary>
        /// Update xml by new object.
        /// </summary>
        /// <param name="originalXml">Original xml.</param>
        /// <param name="updatedTimeProgram">Time program to serialize.</param>
        /// <param name="action">Change action.</param>
        /// <returns>Updated xml.</returns>
        public XElement UpdateXml(XElement originalXml, PortalTimeProgramBO updatedTimeProgram, ChangeActionEvent action)
        {
            if (originalXml != null)
            {
                switch (action)
                {
                    case ChangeActionEvent.OnAdd:
                        {
                            AddElement(originalXml, updatedTimeProgram);
                            break;
                        }
                    case ChangeActionEvent.OnDelete:
                        {
                            RemoveElement(originalXml, updatedTimeProgram);
                            break;
                        }
                    case ChangeActionEvent.OnEdit:
                        {
                            // On edit of a flat document, the root content is replaced in place.
                            // Otherwise the remove step drops the nested TimePrograms block holding
                            // one of its programs, and the add step appends a new full block at the end.
                            if ((updatedTimeProgram != null) && (originalXml.Name == XML_ROOT_NODE) && (originalXml.Element(XML_ROOT_NODE) == null))
                            {
                                originalXml.ReplaceNodes(Serialize(updatedTimeProgram).Elements());
                                break;
                            }
                            RemoveElement(originalXml, updatedTimeProgram);
                            AddElement(originalXml, updatedTimeProgram);
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            return originalXml;
        }


        /// <summary>
        /// Add timeprogram element to xml.
        /// </summary>
        /// <param name="originalXml">Original xml.</param>
        /// <param name="timeProgramToAdd">Time program to add.</param>
        private void AddElement(XElement originalXml, PortalTimeProgramBO timeProgramToAdd)
        {
            // Add nests a whole new TimePrograms element inside the given root, because Serialize
            // returns a complete root rather than a single program.
            if ((originalXml != null) && (timeProgramToAdd != null) && (originalXml.Name == XML_ROOT_NODE))
            {
                originalXml.Add(Serialize(timeProgramToAdd));
            }
        }

        /// <summary>
        /// Remove timeprogram element from xml.
        /// </summary>
        /// <param name="originalXml">Original xml.</param>
        /// <param name="timeProgramToRemove">Time program to remove.</param>
        private void RemoveElement(XElement originalXml, PortalTimeProgramBO timeProgramToRemove)
        {
            if ((originalXml != null) && (timeProgramToRemove != null))
            {
                // The first nested TimePrograms element holding a program with the Id of one of the
                // given time program's programs is removed. Descendants excludes the root itself,
                // so a flat document loses nothing.
                XElement timeProgramToDelete = originalXml.Descendants(XML_ROOT_NODE).FirstOrDefault(block => block.Descendants(XML_PROGRAM_NODE).Any(program => timeProgramToRemove.Programs.Exists(p => p.Id.ToString() == (string)program.Attribute(XML_ID_ATTRIBUTE))));
                if (timeProgramToDelete != null)
                {
                    timeProgramToDelete.Remove();
                }
            }
        }
    }
}
