using System;

namespace Braroren.Framework.Updater.SoftwareUpdater
{
    /// <summary>
    /// Holds informations about an available update
    /// </summary>
    public class UpdateAvailability
    {
        
        /// <summary>
        /// Gets or sets the product id.
        /// </summary>
        /// <value>The product id.</value>
        public string ProductId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether update files are present.
        /// </summary>
        /// <value><c>true</c> if update files are present; otherwise, <c>false</c>.</value>
        public bool UpdateFilesPresent { get; set; }

        /// <summary>
        /// Gets or sets the current version of the product
        /// </summary>
        /// <value>The current version.</value>
        public Version CurrentVersion { get; set; }

        /// <summary>
        /// Gets or sets the available product version.
        /// </summary>
        /// <value>The available product version.</value>
        public Version AvailableProductVersion { get; set; }

        /// <summary>
        /// Gets a value indicating whether an update is available.
        /// </summary>
        /// <value><c>true</c> if an update is available; otherwise, <c>false</c>.</value>
        public bool UpdateAvailable
        {
            // Both versions must be set; a null either one throws on the first member access
            // below, though the equality check alone passes when both are null.
            get
            {
                // no new version available
                if (this.AvailableProductVersion == this.CurrentVersion)
                {
                    return false;
                }

                //check if hotfix downgrade
                if ((this.AvailableProductVersion.Major == this.CurrentVersion.Major)
                    && (this.AvailableProductVersion.Minor == this.CurrentVersion.Minor)
                    && (this.AvailableProductVersion.Build == this.CurrentVersion.Build))
                {
                    if (this.AvailableProductVersion.Revision < this.CurrentVersion.Revision)
                        return false;
                    else
                        return true;
                }

                // new version available
                return true;
            }

        }

        /// <summary>
        /// Gets a value indicating whether an update is an downgrade
        /// </summary>
        /// <value><c>true</c> if an update is is an downgrade; otherwise, <c>false</c>.</value>
        public bool IsDowngrade
        {
            // Dereferences both versions, so neither may be null.
            get
            {
                // All versions <= 3.07.00.00 have build number = 0, 1, 2, 3
                // Beginning with version 3.07.10.00, the build number represents the SP version
                if ((AvailableProductVersion.Major == CurrentVersion.Major)
                    && (AvailableProductVersion.Minor == CurrentVersion.Minor)
                    && (AvailableProductVersion.Build != CurrentVersion.Build)
                    // first number version up to including 3.07.00.00   
                    && ((CurrentVersion.Build >= 0 && CurrentVersion.Build <= 3 && AvailableProductVersion.Build >= 0)
                    // second number check only build number because currenVersion build already check before
                        || (AvailableProductVersion.Build <= 3)))
                {
                    return (CurrentVersion.Build < AvailableProductVersion.Build);
                }
                return (this.CurrentVersion > this.AvailableProductVersion);
            }
        }

        public bool UpdateRequired
        {
            get
            {
                // Since Release 3.07.00.00 the Build number was used as SP number and has not been part of the visible version anymore (V3.07 SP3)
                return (this.CurrentVersion.Major != this.AvailableProductVersion.Major)
                  || (this.CurrentVersion.Minor != this.AvailableProductVersion.Minor)
                  || (this.CurrentVersion.Build != this.AvailableProductVersion.Build);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateAvailability"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="currentVersion">The current version.</param>
        /// <param name="available">The available.</param>
        /// <param name="filesOK">if set to <c>true</c> [files ok].</param>
        public UpdateAvailability(string id, Version currentVersion,
                Version available, bool filesOK)
        {
            // Values are stored as given; nothing here checks for null versions, which the
            // properties above rely on.
            this.ProductId = id;
            this.CurrentVersion = currentVersion;
            this.AvailableProductVersion = available;
            this.UpdateFilesPresent = filesOK;
        }
    }
}
