/*
 * Turns a profile of any of six ProfileBO versions into the small record the portal shows. Each
 * conversion constructor chains to the four-value constructor and copies only ID, Name,
 * IsDefaultProfile and Description. The properties are written as XML attributes.
 */
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Profile data exposed on the portal: identity, description and the default flag.
    /// </summary>
    public class PortalProfileBO : IConfigurationObject
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild the object from its
        /// attributes.
        /// </summary>
        public PortalProfileBO()
        { }

        public PortalProfileBO(int id, string name, bool isDefaultProfile, string description)
        {
            Id = id;
            Name = name;
            IsDefaultProfile = isDefaultProfile;
            Description = description;
        }

        /// <summary>
        /// A null profile throws NullReferenceException while the chained arguments are read,
        /// before any property is set. The same holds for the five overloads below.
        /// </summary>
        public PortalProfileBO(ProfileBO profile)
            : this(profile.ID, profile.Name, profile.IsDefaultProfile, profile.Description)
        { }

        public PortalProfileBO(ProfileBOV2 profile)
            : this(profile.ID, profile.Name, profile.IsDefaultProfile, profile.Description)
        { }

        public PortalProfileBO(ProfileBOV3 profile)
            : this(profile.ID, profile.Name, profile.IsDefaultProfile, profile.Description)
        { }

        public PortalProfileBO(ProfileBOV4 profile)
            : this(profile.ID, profile.Name, profile.IsDefaultProfile, profile.Description)
        { }

        public PortalProfileBO(ProfileBOV5 profile)
            : this(profile.ID, profile.Name, profile.IsDefaultProfile, profile.Description)
        { }

        public PortalProfileBO(ProfileBOV6 profile)
            : this(profile.ID, profile.Name, profile.IsDefaultProfile, profile.Description)
        { }

        [XmlAttribute]
        public int Id { get; set; }
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public string Description { get; set; }
        [XmlAttribute]
        public bool IsDefaultProfile { get; set; }
    }
}
