/*
 * Hands out one serializer per ArchiveContent kind, creating it on first request and reusing that
 * instance afterwards from a dictionary kept for the factory's lifetime. Because instances are
 * shared across calls, any state a serializer keeps survives from one use to the next.
 */
using System.Collections.Generic;
using log4net;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.BackupRestore.DatabaseBackupRestore.Serializers
{
    class SerializerFactory
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.BackupRestore");
        /// <summary>
        /// Cache of created serializers; only kinds handled by the switch are ever stored.
        /// </summary>
        private Dictionary<ArchiveContent, ISerializer> m_Serializers;

        internal SerializerFactory()
        {
            m_Serializers = new Dictionary<ArchiveContent, ISerializer>();
        }

        internal ISerializer GetSerializer(ArchiveContent content)
        {
            ISerializer retVal = null;
            if (logger.IsInfoEnabled) { logger.Info("GetSerializer " + content); }
            // TryGetValue leaves retVal null on a miss, which sends control into the switch.
            m_Serializers.TryGetValue(content, out retVal);
            if (retVal == null)
            {
                switch (content)
                {
                    case ArchiveContent.Measures:
                        retVal = new MeasuresSerializer();
                        // Each case adds under the key that just missed, so the cache holds at
                        // most one instance per kind.
                        m_Serializers.Add(ArchiveContent.Measures, retVal);
                        break;
                    case ArchiveContent.Tariffs:
                        retVal = new TariffsSerializer();
                        m_Serializers.Add(ArchiveContent.Tariffs, retVal);
                        break;
                    case ArchiveContent.CameraArchives:
                        retVal = new CameraArchiveSerializer();
                        m_Serializers.Add(ArchiveContent.CameraArchives, retVal);
                        break;
                    case ArchiveContent.Journal:
                        retVal = new JournalSerializer();
                        m_Serializers.Add(ArchiveContent.Journal, retVal);
                        break;
                    case ArchiveContent.Resources:
                        retVal = new CustomResourcesSerializer();
                        m_Serializers.Add(ArchiveContent.Resources, retVal);
                        break;
                    case ArchiveContent.Subscriptions:
                        retVal = new SubscriptionsSerializer();
                        m_Serializers.Add(ArchiveContent.Subscriptions, retVal);
                        break;
                    case ArchiveContent.CameraPresets:
                        retVal = new CameraPresetsSerializer();
                        m_Serializers.Add(ArchiveContent.CameraPresets, retVal);
                        break;
                    // Unhandled kinds return null and are not cached, so each request for them
                    // runs the switch again.
                    default:
                        break;
                }
            }
            return retVal;
        }
            
    }
}
