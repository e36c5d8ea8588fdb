using Braroren.Framework.Updater.SoftwareUpdater.ManifestObjects;

namespace Braroren.Framework.Updater.SoftwareUpdater
{
    /// <summary>
    /// Result of a manifest retrieval: the step result and the fetched manifest.
    /// </summary>
    public class ManifestResult
    {
        /// <summary>
        /// Result of the retrieval step.
        /// </summary>
        public UpdateStepResult Result
        {
            get;
            set;
        }

        /// <summary>
        /// Fetched manifest, null when an error occurred.
        /// </summary>
        public Manifest Manifest
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="res">Result of the retrieval step.</param>
        /// <param name="manifest">Fetched manifest.</param>
        public ManifestResult(UpdateStepResult res, Manifest manifest)
        {
            // Check Result before Manifest: GetManifest passes a null manifest on every error
            // path.
            Result = res;
            Manifest = manifest;
        }
    }
}
