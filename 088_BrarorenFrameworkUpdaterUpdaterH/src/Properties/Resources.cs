/*
 * Gives typed access to the updater's images: each property asks one shared ResourceManager for an
 * object by name and casts it to Bitmap, and the manager is built on first use from the resources
 * embedded in this assembly.
 */
namespace Braroren.Framework.Updater.UpdaterHMI.Properties
{
    /// <summary>
    /// Strongly typed access to the updater's images (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Never assigned here, so it stays null, and the ResourceManager then looks objects up for
        /// the thread's current UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>The cached ResourceManager of this class.</summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // The first argument must be the namespace plus the resx name of the embedded
                    // resources; if it matches none, GetObject throws
                    // MissingManifestResourceException.
                    resourceMan = new global::System.Resources.ResourceManager("Braroren.Framework.Updater.UpdaterHMI.Properties.Resources", typeof(Resources).Assembly);
                }
                // A name that is absent from the resources makes GetObject return null, so the
                // image property returns null too.
                return resourceMan;
            }
        }

        /// <summary>The image "Success".</summary>
        internal static global::System.Drawing.Bitmap Success => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Success", resourceCulture);

        /// <summary>The image "Error".</summary>
        internal static global::System.Drawing.Bitmap Error => (global::System.Drawing.Bitmap)ResourceManager.GetObject("Error", resourceCulture);

        /// <summary>The image "updateUpcoming".</summary>
        internal static global::System.Drawing.Bitmap updateUpcoming => (global::System.Drawing.Bitmap)ResourceManager.GetObject("updateUpcoming", resourceCulture);

        /// <summary>The image "updateSelected".</summary>
        internal static global::System.Drawing.Bitmap updateSelected => (global::System.Drawing.Bitmap)ResourceManager.GetObject("updateSelected", resourceCulture);

        /// <summary>The image "UpdaterBanner".</summary>
        internal static global::System.Drawing.Bitmap UpdaterBanner => (global::System.Drawing.Bitmap)ResourceManager.GetObject("UpdaterBanner", resourceCulture);
    }
}
