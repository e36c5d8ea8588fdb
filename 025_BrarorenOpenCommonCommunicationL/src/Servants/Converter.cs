/*
 * Brings versioned server contract objects up to the newest shape the client works with. A house
 * configuration version record becomes a HouseConfigurationVersionsV3, and a server info record
 * becomes a ServerInfoDataV5. A source that already has the newest type is returned as it is.
 * Otherwise a new object is built: the fields the matched type exposes are copied and the rest are
 * filled with fixed defaults.
 */
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Servants
{
    internal static class Converter
    {
        public static HouseConfigurationVersionsV3 ConvertHouseConfigurationVersions(HouseConfigurationVersions source)
        {
            // An object already of the newest type is returned by reference, not copied, so
            // changes to the result also show on the source.
            if (source is HouseConfigurationVersionsV3) return (HouseConfigurationVersionsV3)source;

            // V2 and every other source get the same result: the eight shared version fields are
            // copied and the last two arguments are set to empty strings.
            if(source is HouseConfigurationVersionsV2)
                return new HouseConfigurationVersionsV3(source.HouseConfigurationVersion, source.GroupsVersion, source.DevicesVersion, source.CamerasVersion, 
                    source.SequencesVersion, source.ServerSettingsVersion, source.HouseStatusesVersion, source.TariffsVersion, "", "");

            return new HouseConfigurationVersionsV3(source.HouseConfigurationVersion, source.GroupsVersion, source.DevicesVersion, source.CamerasVersion,
                    source.SequencesVersion, source.ServerSettingsVersion, source.HouseStatusesVersion, source.TariffsVersion, "", "");
        }


        public static ServerInfoDataV5 ConvertServerInfoData(ServerInfoData source)
        {
            // Checks run from newest to oldest, and the first match decides which fields are read
            // from the source.
            if (source is ServerInfoDataV5) return (ServerInfoDataV5)source;

            if(source is ServerInfoDataV4)
            {
                var serverInfoData = (ServerInfoDataV4) source;
                // A V4 source keeps its UtcOffset and TimeZoneInformation. Every branch passes 11
                // as the final argument.
                return new ServerInfoDataV5(serverInfoData.CurrencySymbol, serverInfoData.DataBaseVersion, serverInfoData.LastStartTime, serverInfoData.MaxMeasures,
                    serverInfoData.OSVersion, serverInfoData.PlatformIdentifier, serverInfoData.ServerName, serverInfoData.ServerUrn, 
                    serverInfoData.Version, serverInfoData.BaseUrl, serverInfoData.Latitude, serverInfoData.Longitude, serverInfoData.UtcOffset, serverInfoData.TimeZoneInformation, 11d);
            }

            if (source is ServerInfoDataV3)
            {
                var serverInfoData = (ServerInfoDataV3)source;
                // V3 and V2 sources keep their latitude and longitude but get UtcOffset 0 and an
                // empty TimeZoneInformation element.
                return new ServerInfoDataV5(serverInfoData.CurrencySymbol, serverInfoData.DataBaseVersion, serverInfoData.LastStartTime, serverInfoData.MaxMeasures,
                    serverInfoData.OSVersion, serverInfoData.PlatformIdentifier, serverInfoData.ServerName, serverInfoData.ServerUrn,
                    serverInfoData.Version, serverInfoData.BaseUrl, serverInfoData.Latitude, serverInfoData.Longitude, 0, "<TimeZoneInformation/>", 11d);
            }

            if(source is ServerInfoDataV2)
            {
                var serverInfoData = (ServerInfoDataV2) source;
                return new ServerInfoDataV5(serverInfoData.CurrencySymbol, serverInfoData.DataBaseVersion, serverInfoData.LastStartTime, serverInfoData.MaxMeasures,
                    serverInfoData.OSVersion, serverInfoData.PlatformIdentifier, serverInfoData.ServerName, serverInfoData.ServerUrn,
                    serverInfoData.Version, serverInfoData.BaseUrl, serverInfoData.Latitude, serverInfoData.Longitude, 0, "<TimeZoneInformation/>", 11d);
            }
            // A source matching none of the versioned types also gets 0 for latitude and
            // longitude, so only its ten base fields survive the conversion.
            return new ServerInfoDataV5(source.CurrencySymbol, source.DataBaseVersion, source.LastStartTime, source.MaxMeasures, source.OSVersion, 
                source.PlatformIdentifier, source.ServerName, source.ServerUrn, source.Version, source.BaseUrl, 0d, 0d, 0, "<TimeZoneInformation/>", 11d);
        }
    }
}
