/*
 * Returns house configuration bytes with a version string and a flag that tells whether Data is
 * compressed. Nothing here compresses or decompresses the bytes.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class HouseConfigurationResponse
    {
        public bool Compressed { get; set; }

        public byte[] Data { get; set; }

        public string Version { get; set; }

        public HouseConfigurationResponse()
        {
        }

        /// <summary>
        /// The argument order is data, isCompressed, version, while the property order is
        /// Compressed, Data, Version.
        /// </summary>
        public HouseConfigurationResponse(byte[] data, bool isCompressed, string version)
        {
            Compressed = isCompressed;
            Data = data;
            Version = version;
        }
    }
}
