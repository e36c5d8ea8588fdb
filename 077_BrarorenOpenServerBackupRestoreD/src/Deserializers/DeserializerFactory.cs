/*
 * Hands out one deserializer per ArchiveContent value, creating it on first request and caching
 * it. Later requests for the same value get the same instance. The switch covers Measures,
 * Tariffs, CameraArchives, Journal, Resources, Subscriptions and CameraPresets. Any other value
 * returns null and is not cached, so each later call for it returns null again.
 */
#region Imports
using Braroren.Open.Common.Enumerations;
using System.Collections.Generic;
#endregion

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Deserializers
{
    internal class DeserializerFactory
    {
        #region Private static variables
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.BackupRestore");
        #endregion
        #region Private variables
        /// <summary>
        /// Cache keyed by content. Only GetDeserializer fills it, and it holds at most one instance
        /// per value.
        /// </summary>
        private Dictionary<ArchiveContent, IDeserializer> m_Deserializers;
        #endregion
        #region Constructor
        internal DeserializerFactory()
        {
            m_Deserializers = new Dictionary<ArchiveContent, IDeserializer>();
        }
        #endregion

        #region Internal function
        /// <summary>
        /// This function is used to retreive the deserializer for the asked archive content
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        internal IDeserializer GetDeserializer(ArchiveContent content)
        {
            IDeserializer result = null;
            if(logger.IsInfoEnabled)
            {
                logger.Info("GetDeserializer " + content);
            }
            // TryGetValue leaves result null on a miss, which falls through to the switch; a hit
            // returns the cached instance without creating a new one.
            m_Deserializers.TryGetValue(content, out result);
            if (result == null)
            {
                // Each case stores its new instance under the key that was just looked up and
                // missed, so the next call for that content finds it in the cache. A value with no
                // case leaves result null.
                switch (content)
                {
                    case ArchiveContent.Measures:
                        {
                            // Initialization of the measure writer
                            result = new MeasuresDeserializer();
                            m_Deserializers.Add(ArchiveContent.Measures, result);
                        }
                        break;
                    case ArchiveContent.Tariffs:
                        {
                            // Initialization of the tariff writer
                            result = new TariffsDeserializer();
                            m_Deserializers.Add(ArchiveContent.Tariffs, result);
                        }
                        break;
                    case ArchiveContent.CameraArchives:
                        {
                            // Initialization of the archived pictures writer
                            result = new CameraArchiveDeserializer();
                            m_Deserializers.Add(ArchiveContent.CameraArchives, result);
                        }
                        break;
                    case ArchiveContent.Journal:
                        {
                            // Initialization of the journal writer
                            result = new JournalDeserializer();
                            m_Deserializers.Add(ArchiveContent.Journal, result);
                        }
                        break;
                    case ArchiveContent.Resources:
                        {
                            // Initialization of the custom resources writer
                            result = new CustomResourcesDeserializer();
                            m_Deserializers.Add(ArchiveContent.Resources, result);
                        }
                        break;
                    case ArchiveContent.Subscriptions:
                        {
                            // Initialization of the subscriptions writer
                            result = new SubscriptionsDeserializer();
                            m_Deserializers.Add(ArchiveContent.Subscriptions, result);
                        }
                        break;
                    case ArchiveContent.CameraPresets:
                        {
                            // Initialization of the camera presets writer
                            result = new CameraPresetsDeserializer();
                            m_Deserializers.Add(ArchiveContent.CameraPresets, result);
                        }
                        break;
                }
            }
            return result;
        }
        #endregion
    }
}
