/*
 * Reports the home server's configuration version over HTTP. A GET with no path segments reads the
 * versions from the injected HomeServer device, copies AllVersion into a VersionHttpBO and
 * serializes that single object. Any path segment gives FormatException, and POST, PUT and DELETE
 * throw NotSupportedException.
 */
using System;
using System.Collections.Generic;

using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.Http.BusinessObjects;
using Braroren.Open.Common.Http.Serializers;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.Http.Processors
{
    public class VersionProcessor : IProcessor
    {
        /// <summary>
        /// Backing field for HomeServer; GetConfigurationVersion dereferences it, so it must be set
        /// before a GET.
        /// </summary>
        private IHomeServerDevice m_HomeServer;
        public IHomeServerDevice HomeServer
        {
            get { return m_HomeServer; }
            set
            {
                if (m_HomeServer == value)
                    return;

                m_HomeServer = value;
            }
        }

        public HttpVerb HttpVerbs { get; set; }
        public string ProcessorPath { get; set; }

        public string GetProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationType)
        {
            string result = string.Empty;

            var version = GetConfigurationVersion(parameters, queries);

            var serializer = SerializerAccessor.GetSerializer<VersionHttpBO>(serializationType);
            // A single object is serialized here, where the camera and device processors serialize
            // lists. The generic type is inferred from version.
            result = serializer.Serialize(version);

            return result;
        }

        /// <summary>
        /// Queries are accepted but not read. Only the bare path with zero segments is served.
        /// </summary>
        private VersionHttpBO GetConfigurationVersion(List<string> parameters, Dictionary<string, string> queries)
        {
            int nbParameters = parameters.Count;
            switch (nbParameters)
            {
                case 0: return GetConfigurationVersion();
                default: throw new FormatException("HTTP not valid url");
            }
        }

        private VersionHttpBO GetConfigurationVersion()
        {
            ConfigurationVersions configurationVersions = m_HomeServer.GetConfigurationVersions();
            return ConvertBOtoHttp(configurationVersions);
        }

        public string PostProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationMode)
        {
            throw new NotSupportedException();
        }

        public string PutProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationMode)
        {
            throw new NotSupportedException();
        }

        public string DeleteProcess(List<string> parameters, Dictionary<string, string> queries, string body, SerializationMode serializationMode)
        {
            throw new NotSupportedException();
        }
        
        /// <summary>
        /// Only AllVersion is carried across, and it becomes the Id of the HTTP object.
        /// </summary>
        private VersionHttpBO ConvertBOtoHttp(ConfigurationVersions version)
        {
            return new VersionHttpBO()
            {
                Id = version.AllVersion
            };
        }
    }
}
