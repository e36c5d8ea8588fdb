/*
 * Converts PortalProfileBO objects into a Profiles XML element with one attribute-only Profile
 * child each, and also edits such an element in place. Serialize builds a fresh tree. UpdateXml
 * changes the tree it is given and returns that same instance. It does so through private helpers
 * that either append a newly serialized Profile or delete the first descendant Profile whose Id
 * attribute text matches the object's Id. An edit is a removal followed by an append, so the
 * edited profile ends up as the last child.
 */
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
    /// Serializer for profile.
    /// </summary>
    public class ProfilesXmlSerializer:ISerializer<PortalProfileBO>
    {
        #region Constants for xml tag names

        /// <summary>
        /// Defines the root node of the document.
        /// </summary>
        private const string XML_ROOT_NODE = "Profiles";
        /// <summary>
        /// Defines node for profile element.
        /// </summary>
        private const string XML_PROFILE_NODE = "Profile";
        /// <summary>
        /// Defines node for id attribute.
        /// </summary>
        private const string XML_PROFILE_ID_ATTRIBUTE = "Id";
        /// <summary>
        /// Defines node for name attribute.
        /// </summary>
        private const string XML_PROFILE_NAME_ATTRIBUTE = "Name";
        /// <summary>
        /// Defines node for description attribute.
        /// </summary>
        private const string XML_PROFILE_DESCRIPTION_ATTRIBUTE = "Description";

        /// <summary>
        /// Defines node for ISDEFAULTPROFILE attribute.
        /// </summary>
        private const string XML_PROFILE_ISDEFAULTPROFILE_ATTRIBUTE = "IsDefaultProfile";
        #endregion
        
        /// <summary>
        /// Profile serializer constructor.
        /// </summary>
        public ProfilesXmlSerializer()
        {
        }

        #region ISerializer<Profile> Members

        /// <summary>
        /// Serialize list of profiles.
        /// </summary>
        /// <param name="objectsToSerialize">List of profiles.</param>
        /// <returns>Serialized list of profiles.</returns>
        public XElement Serialize(List<PortalProfileBO> objectsToSerialize)
        {
            XElement profiles = new XElement(XML_ROOT_NODE);

            // Children keep the list's order. An empty list yields an empty Profiles element, and
            // a null list throws when ForEach is called on it.
            objectsToSerialize.ForEach((profile) =>
            {
                profiles.Add(Serialize(profile));
            }
            );
            return profiles;
        }

        /// <summary>
        /// Serialize profile.
        /// </summary>
        /// <param name="profile">Profile.</param>
        /// <returns>Serialized profile.</returns>
        private XElement Serialize(PortalProfileBO profile)
        {
            XElement xmlElement = new XElement(XML_PROFILE_NODE);
            // XAttribute rejects null values, so Name and Description must be set.
            // IsDefaultProfile is written as lowercase true or false.
            XAttribute xmlIdAttribute = new XAttribute(XML_PROFILE_ID_ATTRIBUTE, profile.Id);
            XAttribute xmlNameAttribute = new XAttribute(XML_PROFILE_NAME_ATTRIBUTE, profile.Name);
            XAttribute xmlDescriptionAttribute = new XAttribute(XML_PROFILE_DESCRIPTION_ATTRIBUTE, profile.Description);
            XAttribute xmlIsDefaultAttribute = new XAttribute(XML_PROFILE_ISDEFAULTPROFILE_ATTRIBUTE, profile.IsDefaultProfile);
         
            xmlElement.Add(xmlIdAttribute, xmlNameAttribute, xmlDescriptionAttribute, xmlIsDefaultAttribute);

            return xmlElement;
        }

        /// <summary>
        /// Update xml by new object.
        /// </summary>
        /// <param name="originalXml">Original xml.</param>
        /// <param name="updatedProfile">Profile to serialize.</param>
        /// <param name="action">Change action.</param>
        /// <returns>Updated xml.</returns>
        public XElement UpdateXml(XElement originalXml, PortalProfileBO updatedProfile, ChangeActionEvent action)
        {
            // A null document is returned as null with nothing done. Any action other than add,
            // delete or edit leaves the document unchanged.
            if (originalXml != null)
            {
                switch (action)
                {
                    case ChangeActionEvent.OnAdd:
                        {
                            AddElement(originalXml, updatedProfile);
                            break;
                        }
                    case ChangeActionEvent.OnDelete:
                        {
                            RemoveElement(originalXml, updatedProfile);
                            break;
                        }
                    case ChangeActionEvent.OnEdit:
                        {
                            // An edit whose Name is null or empty leaves the document untouched.
                            // The profile itself must not be null here, because Name is read
                            // directly.
                            if (!string.IsNullOrEmpty(updatedProfile.Name))
                            {
                                // Removing first matters: if no matching element exists, adding
                                // first would let the removal find and drop the element just
                                // added. For example, editing Id 3 in a Profiles element with
                                // children 1, 3, 5 gives 1, 5, 3.
                                RemoveElement(originalXml, updatedProfile);
                                AddElement(originalXml, updatedProfile); 
                            }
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
        #endregion


        private void AddElement(XElement originalXml, PortalProfileBO profileToAdd)
        {
            // Appends only to a root named Profiles; any other root is left as it is.
            if ((originalXml != null) && (profileToAdd != null) && (originalXml.Name == XML_ROOT_NODE))
            {
                originalXml.Add(Serialize(profileToAdd));
            }
        }

        private void RemoveElement(XElement originalXml, PortalProfileBO profileToRemove)
        {
            if ((originalXml != null) && (profileToRemove != null))
            {
                // The search covers all descendants, not just direct children, and compares text,
                // so an Id attribute of "3" matches a profile whose Id.ToString() is "3". Every
                // Profile element needs an Id attribute, because Value is read on whatever
                // Attribute returns.
                XElement hSToDelete = originalXml.Descendants(XML_PROFILE_NODE).Where(seq => seq.Attribute(XML_PROFILE_ID_ATTRIBUTE).Value == profileToRemove.Id.ToString()).FirstOrDefault();
                // Only the first match is removed; later Profile elements with the same Id remain.
                if (hSToDelete != null)
                {
                    hSToDelete.Remove();
                }
            }
        }
    }
}
