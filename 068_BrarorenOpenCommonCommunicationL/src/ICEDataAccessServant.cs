/*
 * Serves house configuration data to remote clients over Ice and relays configuration-version
 * changes back to them. Each remote call first looks up the caller's session through the session
 * servant, using this servant's identity string and the caller's Ice identity. The request is then
 * converted with ObjectConverter, passed to the home server, and the result converted back. If no
 * session is found, the call returns an InvalidSessionId result. The constructor subscribes to the
 * home server's version-change event, and the handler pushes each change to clients as a server
 * event through the same session servant.
 */
using Braroren.Open.Common.CommunicationLayer.Contracts.Enumerations;
using System;
using System.Collections.Generic;
using Ice;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Common.CommunicationLayer.Contracts;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using HouseConfigurationResult = Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseConfigurationResult;


namespace Braroren.Open.Common.CommunicationLayer.ICEHosts
{
    class ICEDataAccessServant : DataAccessServantDisp_, IServant
    {
        private readonly static log4net.ILog logger = log4net.LogManager.GetLogger("Server.ICE.DataAccessServant");

        private const string HOUSE_CONFIGURATION_CHANGED_EVENT = "HouseConfigurationChanged";

        private IHomeServerDevice m_HomeServer;

        /// <summary>
        /// Shared by both paths: it resolves sessions for incoming calls and delivers outgoing
        /// server events.
        /// </summary>
        private ICESessionServant m_SessionServant;

        private Ice.Communicator m_Communicator;
        public string VersionNumber
        {
            get
            {
                return "3.2.0.0";
            }
        }

        /// <summary>
        /// One fixed string serves three roles: the identity used to build this servant's proxy,
        /// the key for session lookups, and the source name on fired events.
        /// </summary>
        public string IdentityString
        {
            get 
            {
                return "DataAccessServant";
            }
        }

        public Ice.Communicator Communicator
        {
            get
            {
                return m_Communicator;
            }
        }

        public ICEDataAccessServant(IHomeServerDevice homeserver, ICESessionServant iceSessionServant, Communicator communicator)
        {
            m_HomeServer = homeserver;
            m_SessionServant = iceSessionServant;
            m_Communicator = communicator;

            // Subscribing in the constructor ties this servant to the home server's event. Clean
            // unsubscribes it.
            m_HomeServer.ConfigurationVersionsChanged += new Action<Server.Devices.AbstractDevices.ADataContract.ConfigurationVersions>(OnConfigurationVersionsChanged);
        }

        /// <summary>
        /// Returns null when there is no Ice context; otherwise the proxy is built with an
        /// unchecked cast, which skips Ice's remote type check.
        /// </summary>
        public Ice.ObjectPrx GetProxy(Ice.Current iceContext)
        {
            Ice.ObjectPrx result = null;

            if (iceContext != null)
            {
                result = ICETools.GetServantPrx(this.IdentityString, this, iceContext, DataAccessServantPrxHelper.uncheckedCast);
            }

            return result;
        }

        public override Common.CommunicationLayer.ContractsV2.HouseConfigurationResult GetHouseConfiguration(Common.CommunicationLayer.ContractsV2.GetHouseConfigurationRequest houseConfigRequest, Ice.Current iceCurrent)
        {
            HouseConfigurationResult result = null;

            // A null request gets UnknownError with no configuration, before any session check.
            if (houseConfigRequest == null)
            {
                result = new HouseConfigurationResult(null, new ResultContainer((int)ICEErrorCode.UnknownError, null));
            }
            else
            {
                if (logger.IsInfoEnabled)
                {
                    logger.InfoFormat("GetHouseConfiguration (ElementTypeFlags: {0}, SerializerType: {1}, Compressed: {2})", houseConfigRequest.ElementTypes, "NONE", houseConfigRequest.Compressed);
                }

                // A null session here means the caller did not open a session with this servant,
                // so no configuration is returned.
                ICESession iceSession = m_SessionServant.GetSession(IdentityString, iceCurrent.id);

                if (iceSession != null)
                {
                    // The transport request becomes the server-side request type; the cast assumes
                    // the converter returns exactly that type.
                    Server.Devices.AbstractDevices.ADataContract.GetHouseConfigurationRequest houseConfigurationRequest = (Server.Devices.AbstractDevices.ADataContract.GetHouseConfigurationRequest)ObjectConverter.ConvertFrom(houseConfigRequest);
                    // Only USER clients are limited to the USER publication scope; every other
                    // client type, for example an administrative one, gets ALL.
                    houseConfigurationRequest.PublicationScope = (iceSession.ClientType == Common.Enumerations.ClientType.USER) ? Braroren.Open.Common.Enumerations.PublicationScope.USER : Braroren.Open.Common.Enumerations.PublicationScope.ALL;

                    Server.Devices.AbstractDevices.ADataContract.HouseConfigurationResult houseConfigResult = m_HomeServer.GetHouseConfiguration(houseConfigurationRequest);

                    // The server result is converted back into the transport result type that the
                    // Ice interface returns.
                    result = (HouseConfigurationResult)ObjectConverter.ConvertTo(houseConfigResult);
                }
                else
                {
                    // no session
                    if (logger.IsInfoEnabled) { logger.InfoFormat("No session has been found when calling GetHouseConfiguration"); }
                    result = new HouseConfigurationResult(null, new ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
                }
            }

            return result;
        }

        public override Common.CommunicationLayer.ContractsV2.HouseConfigurationVersionsResult GetHouseConfigurationVersions(Ice.Current iceCurrent)
        {
            HouseConfigurationVersionsResult result = null;

            ICESession iceSession = m_SessionServant.GetSession(IdentityString, iceCurrent.id);

            if (iceSession != null)
            {
                // Unlike GetHouseConfiguration, this has no request argument, so the session check
                // is the only guard.
                ConfigurationVersions resultVersions = m_HomeServer.GetConfigurationVersions();

                result = new HouseConfigurationVersionsResult();
                result.ConfigurationVersions = (HouseConfigurationVersionsV3)ObjectConverter.ConvertTo(resultVersions);
                // Success is marked with a parameterless ResultContainer, while the failure branch
                // passes the InvalidSessionId code.
                result.RequestResult = new ResultContainer();
            }
            else
            {
                // no session
                if (logger.IsInfoEnabled) { logger.InfoFormat("No session has been found when calling GetHouseConfigurationVersions"); }
                result = new HouseConfigurationVersionsResult(null, new ResultContainer((int)ICEErrorCode.InvalidSessionId, null));
            }

            return result;
        }

        /// <summary>
        /// Removing a newly created delegate still detaches the original handler, because C#
        /// delegates compare equal when they share a target and method. Without this call, the home
        /// server keeps a reference to this servant and keeps invoking it.
        /// </summary>
        public void Clean()
        {
            m_HomeServer.ConfigurationVersionsChanged -= new Action<Server.Devices.AbstractDevices.ADataContract.ConfigurationVersions>(OnConfigurationVersionsChanged);
        }

        /// <summary>
        /// Copies the server-side versions into the transport type field by field. The ten
        /// arguments must stay in the same order as the HouseConfigurationVersionsV3 constructor
        /// parameters, or the versions land in the wrong fields.
        /// </summary>
        private void OnConfigurationVersionsChanged(ConfigurationVersions versions)
        {
            if (logger.IsInfoEnabled) { logger.InfoFormat("OnConfigurationVersionsChanged event"); }

            HouseConfigurationVersionsChangedServerEvent versionChangedEvent = new HouseConfigurationVersionsChangedServerEvent(IdentityString, null,
               new Braroren.Open.Common.CommunicationLayer.ContractsV2.HouseConfigurationVersionsV3(
                   versions.AllVersion,
                   versions.GroupsVersion,
                   versions.DevicesVersion,
                   versions.CamerasVersion,
                   versions.SequencesVersion,
                   versions.ServerSettingsVersion,
                   versions.HouseStatusesVersion,
                   versions.TariffsVersion,
                   versions.TimeProgramsVersion,
                   versions.ProfilesVersion));

            // A single event goes out as a one-element list, because FireServerEvents takes a
            // batch.
            m_SessionServant.FireServerEvents(new List<ServerEvent>() { versionChangedEvent });
        }

    }
}
