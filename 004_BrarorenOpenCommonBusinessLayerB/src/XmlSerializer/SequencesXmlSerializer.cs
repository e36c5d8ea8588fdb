using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Common.BusinessLayer.BOSerialization.InterfaceSerializer;
using System.Xml.Linq;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BOSerialization.XmlSerializer
{
    /// <summary>
    /// Serializer for sequence.
    /// </summary>
    public class SequencesXmlSerializer:ISerializer<PortalSequenceBO>
    {
        #region Constants for xml tag names

        /// <summary>
        /// Defines the root node of the document.
        /// </summary>
        private const string XML_ROOT_NODE = "Sequences";
        /// <summary>
        /// Defines node for sequence element.
        /// </summary>
        private const string XML_SEQUENCE_NODE = "Sequence";
        /// <summary>
        /// Defines node for id attribute.
        /// </summary>
        private const string XML_SEQUENCE_ID_ATTRIBUTE = "Id";
        /// <summary>
        /// Defines node for name attribute.
        /// </summary>
        private const string XML_SEQUENCE_NAME_ATTRIBUTE = "Name";
        /// <summary>
        /// Defines node for description attribute.
        /// </summary>
        private const string XML_SEQUENCE_DESCRIPTION_ATTRIBUTE = "Description";
        /// <summary>
        /// Defines node for icon id attribute.
        /// </summary>
        private const string XML_SEQUENCE_ICONID_ATTRIBUTE = "IconId";
        /// <summary>
        /// Defines node for sequence mode attribute.
        /// </summary>
        private const string XML_SEQUENCE_SEQUENCEMODE_ATTRIBUTE = "SequenceMode";
        #endregion
        /// <summary>
        /// Sequence serializer constructor.
        /// </summary>
        public SequencesXmlSerializer()
        {
        }

        /// <summary>
        /// Serialize list of sequences.
        /// </summary>
        /// <param name="objectsToSerialize">List of sequences.</param>
        /// <returns>Serialized list of sequences.</returns>
        public XElement Serialize(List<PortalSequenceBO> objectsToSerialize)
        {
            XElement sequences = new XElement(XML_ROOT_NODE);

            // Each sequence becomes one child element in list order. An empty list gives an empty
            // root; a null list throws.
            objectsToSerialize.ForEach((sequence) =>
            {
                sequences.Add(Serialize(sequence));
            }
            );
            return sequences;
        }


        /// <summary>
        /// Serialize sequence.
        /// </summary>
        /// <param name="sequence">Sequence.</param>
        /// <returns>Serialized sequence.</returns>
        private XElement Serialize(PortalSequenceBO sequence)
        {
            XElement xmlElement = new XElement(XML_SEQUENCE_NODE);
            // SequenceMode has a name constant but is never written, so only these four attributes
            // are output.
            XAttribute xmlIdAttribute = new XAttribute(XML_SEQUENCE_ID_ATTRIBUTE, sequence.Id);
            XAttribute xmlNameAttribute = new XAttribute(XML_SEQUENCE_NAME_ATTRIBUTE, sequence.Name);
            XAttribute xmlDescription = new XAttribute(XML_SEQUENCE_DESCRIPTION_ATTRIBUTE, sequence.Description);
            // IconId is always written, unlike for house statuses, so a null icon makes XAttribute
            // throw.
            XAttribute xmlIcon = new XAttribute(XML_SEQUENCE_ICONID_ATTRIBUTE, sequence.IconId);

            xmlElement.Add(xmlIdAttribute, xmlNameAttribute, xmlDescription, xmlIcon);

            return xmlElement;
        }
        /// <summary>
        /// Update xml by new object.
        /// </summary>
        /// <param name="originalXml">Original xml.</param>
        /// <param name="updatedSequence">Sequence to serialize.</param>
        /// <param name="action">Change action.</param>
        /// <returns>Updated xml.</returns>
        public XElement UpdateXml(XElement originalXml, PortalSequenceBO updatedSequence, ChangeActionEvent action)
        {
            if (originalXml != null)
            {
                switch (action)
                {
                    case ChangeActionEvent.OnAdd:
                        {
                            AddElement(originalXml, updatedSequence);
                            break;
                        }
                    case ChangeActionEvent.OnDelete:
                        {
                            RemoveElement(originalXml, updatedSequence);
                            break;
                        }
                    case ChangeActionEvent.OnEdit:
                        {
                            // The edit removes and then re-adds, so the edited sequence ends up
                            // last in the list.
                            RemoveElement(originalXml, updatedSequence);
                            AddElement(originalXml, updatedSequence);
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


        private void AddElement(XElement originalXml, PortalSequenceBO sequenceToAdd)
        {
            // Nothing is added unless the given element is the root, so passing a child element is
            // ignored.
            if ((originalXml != null) && (sequenceToAdd != null) && (originalXml.Name == XML_ROOT_NODE))
            {
                originalXml.Add(Serialize(sequenceToAdd));
            }
        }

        private void RemoveElement(XElement originalXml, PortalSequenceBO sequenceToRemove)
        {
            if ((originalXml != null) && (sequenceToRemove != null))
            {
                // The Id text must equal Id.ToString(), and only the first match is removed. An
                // element without an Id attribute makes Value throw.
                XElement sequenceToDelete = originalXml.Descendants(XML_SEQUENCE_NODE).Where(seq => seq.Attribute(XML_SEQUENCE_ID_ATTRIBUTE).Value == sequenceToRemove.Id.ToString()).FirstOrDefault();
                if (sequenceToDelete != null)
                {
                    sequenceToDelete.Remove();
                }
            }
        }
    }
}
