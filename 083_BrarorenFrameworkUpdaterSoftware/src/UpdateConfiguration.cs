using System;
using System.Collections.Generic;

namespace Braroren.Framework.Updater.SoftwareUpdater
{
    /// <summary>
    /// Defines how the update must be performed
    /// </summary>
    public class UpdateConfiguration
    {
        /// <summary>
        /// Gets or sets the type of the media.
        /// </summary>
        /// <value>The type of the media.</value>
        public UpdateMediaType MediaType { get; set; }

        /// <summary>
        /// Gets or sets the manifest path.
        /// </summary>
        /// <value>The manifest path either a file system path or a http URL path.</value>
        public string ManifestPath { get; set; }

        /// <summary>
        /// Gets or sets the base path when the media type is http.
        /// </summary>
        /// <value>The base target path.</value>
        public string BaseTargetPath { get; set; }

        /// <summary>
        /// Gets or sets the local path.
        /// </summary>
        /// <value>The local path.</value>
        public string LocalPath { get; set; }

        /// <summary>
        /// Gets or sets the get file timeout in seconds
        /// </summary>
        /// <value>The get file timeout.</value>
        public int GetFileTimeout { get; set; }

        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>The username.</value>
        public string Username { get; set; }

        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the product id.
        /// </summary>
        /// <value>The product id.</value>
        public string ProductId { get; set; }

        /// <summary>
        /// Gets or sets the process that must be stopped before the update
        /// </summary>
        /// <value>The process names.</value>
        public string ProcessStopped { get; set; }

        /// <summary>
        /// Gets or sets the process to launch after the update
        /// </summary>
        /// <value>The process names.</value>
        public string ProcessToStart { get; set; }

        /// <summary>
        /// Gets or sets the current version.
        /// </summary>
        /// <value>The current version.</value>
        public string CurrentVersion { get; set; }

        /// <summary>
        /// Gets or sets the culture info that must be used during the update operations.
        /// </summary>
        /// <value>The culture info.</value>
        public string CultureInfo { get; set; }

        /// <summary>
        /// -1 is the timeout kept when no value is configured; it is passed unchanged to the
        /// download and manifest calls.
        /// </summary>
        public UpdateConfiguration()
        {
            this.GetFileTimeout = -1;
        }

        /// <summary>
        /// Gets the configuration from the parameters.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetConfigurationParameters()
        {
            // Every key is always present, so null properties become null dictionary values; the
            // timeout is written with the current culture's integer format.
            return new Dictionary<string, string>() {
                { UpdateManager.PARAMETER_BASE_TARGET_PATH, this.BaseTargetPath},
                { UpdateManager.PARAMETER_MANIFEST_PATH, ManifestPath},
                { UpdateManager.PARAMETER_PRODUCT_ID, ProductId},
                { UpdateManager.PARAMETER_LOCAL_PATH, LocalPath},
                { UpdateManager.PARAMETER_MEDIATYPE,MediaType.ToString()},
                { UpdateManager.PARAMETER_PROCESS_STOPPED, this.ProcessStopped},
                { UpdateManager.PARAMETER_PROCESS_TOLAUNCH, this.ProcessToStart},
                { UpdateManager.PARAMETER_GET_FILE_TIMEOUT, this.GetFileTimeout.ToString()},
                { UpdateManager.PARAMETER_USERNAME, this.Username},
                { UpdateManager.PARAMETER_PASSWORD, this.Password},
                { UpdateManager.PARAMETER_CURRENT_VERSION, this.CurrentVersion},
                { UpdateManager.PARAMETER_CULTURE_INFO, this.CultureInfo}
            };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdateConfiguration"/> class.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        public UpdateConfiguration(Dictionary<String, String> parameters)
        {
            // Same default as the parameterless constructor, kept when the dictionary has no
            // timeout key.
            this.GetFileTimeout = -1;

            // An empty dictionary is rejected the same way as null.
            if (parameters == null || parameters.Count == 0)
                throw new ArgumentException("parameters cannot be null");

            foreach (KeyValuePair<string, string> keyValue in parameters)
            {
                // Keys match case-sensitively; unknown keys are ignored, and a property whose key
                // is absent keeps its default.
                switch (keyValue.Key)
                {
                    case UpdateManager.PARAMETER_MEDIATYPE:
                        // Throws on a name that is not an UpdateMediaType member; when the key is
                        // absent the media type stays HTTP, the enum's zero value.
                        this.MediaType = (UpdateMediaType)
                                       Enum.Parse(typeof(UpdateMediaType), keyValue.Value);
                        break;
                    case UpdateManager.PARAMETER_BASE_TARGET_PATH:
                        this.BaseTargetPath = keyValue.Value;
                        break;
                    case UpdateManager.PARAMETER_LOCAL_PATH:
                        this.LocalPath = keyValue.Value;
                        break;
                    case UpdateManager.PARAMETER_USERNAME:
                        this.Username = keyValue.Value;
                        break;
                    case UpdateManager.PARAMETER_PASSWORD:
                        this.Password = keyValue.Value;
                        break;
                    case UpdateManager.PARAMETER_PRODUCT_ID:
                        this.ProductId = keyValue.Value;
                        break;
                    case UpdateManager.PARAMETER_GET_FILE_TIMEOUT:
                        // Throws FormatException on a non-integer value, which aborts
                        // construction.
                        this.GetFileTimeout = int.Parse(keyValue.Value);
                        break;
                    case UpdateManager.PARAMETER_MANIFEST_PATH:
                        this.ManifestPath = keyValue.Value;
                        break;
                    case UpdateManager.PARAMETER_PROCESS_STOPPED:
                        this.ProcessStopped = keyValue.Value;
                        break;
                    case UpdateManager.PARAMETER_PROCESS_TOLAUNCH:
                        this.ProcessToStart = keyValue.Value;
                        break;
                    case UpdateManager.PARAMETER_CURRENT_VERSION:
                        this.CurrentVersion = keyValue.Value;
                        break;
                    case UpdateManager.PARAMETER_CULTURE_INFO:
                        this.CultureInfo = keyValue.Value;
                        break;
                }
            }
        }
    }
}
