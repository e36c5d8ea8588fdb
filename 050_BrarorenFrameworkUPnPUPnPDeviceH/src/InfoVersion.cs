using System;

namespace Braroren.Framework.UPnP.UPnPDeviceHost
{
    /// <summary>
    /// Contains a description for a Name/Version couple.
    /// </summary>
    public struct InfoVersion
    {
        /// <summary>
        /// The element's name.
        /// </summary>
        public string Name;

        /// <summary>
        /// The element's version.
        /// </summary>
        public string Version;

        /// <summary>
        /// Initializes a new instance of the <see cref="InfoVersion"/> struct.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="version">The version.</param>
        public InfoVersion(string name, string version)
        {
            // Used for the SERVER string as Name/Version. A null field formats as empty text
            // there.
            this.Name = name;
            this.Version = version;
        }
    }
}
