/*
 * Wraps the remote data-access servant on the client side. It fetches the house configuration as
 * XML and its version record, and turns version-change events pushed by the server into a .NET
 * event. Every request runs as a lambda passed to the session's ExecuteAction, which returns the
 * lambda's result. Inside the lambda, a nonzero ErrorCode is handed to ExceptionManager, while a
 * zero one leads to the response being converted to a client type. Clean drops the remote proxy,
 * after which requests have no servant to call.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Exceptions;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Servants
{
    public class DataAccessServantProxy : IServantProxy
    {
        /// <summary>
        /// Session that every request is routed through; set once in the constructor.
        /// </summary>
        private readonly ClientSession m_Session;
        /// <summary>
        /// Typed remote proxy. It is not readonly so that Clean can set it to null.
        /// </summary>
        private DataAccessServantPrx m_DataAccessServantPrx;

        public DataAccessServantProxy(ClientSession session, DataAccessServantPrx dataAccessServant)
        {
            m_Session = session;
            m_DataAccessServantPrx = dataAccessServant;
        }


        /// <summary>
        /// Ice's checkedCast asks the remote object whether it supports the DataAccessServant
        /// interface and yields null if it does not, which leaves the proxy field null.
        /// </summary>
        public DataAccessServantProxy(ClientSession session, Ice.ObjectPrx dataAccessServant)
            : this(session, DataAccessServantPrxHelper.checkedCast(dataAccessServant))
        {

        }


        /// <summary>
        /// Retrieves the house configuration from the connected server.
        /// </summary>
        public XElement GetHouseConfiguration()
        {
            return m_Session.ExecuteAction(() =>
            {                
                // Asks for uncompressed data, which ParseHouseConfigurationResponse reads directly
                // as XML, with the fixed element-type value 511. The overload below passes a
                // caller-chosen part instead.
                var getHouseConfigurationRequest = new GetHouseConfigurationRequest
                                                       {Compressed = false, ElementTypes = 511};

                var houseConfigurationResult = m_DataAccessServantPrx.GetHouseConfiguration(getHouseConfigurationRequest);

                if(houseConfigurationResult.RequestResult.ErrorCode != 0)
                {
                    // If ThrowMethodException returns instead of throwing, the caller receives
                    // null.
                    ExceptionManager.ThrowMethodException(houseConfigurationResult.RequestResult);
                    return null;
                }

                return ParseHouseConfigurationResponse(houseConfigurationResult.HouseConfiguration);
            
            });
        }


        /// <summary>
        /// Retrieves the specified part of the house configuration from the connected server.
        /// </summary>
        /// <param name="configurationPart">Specifies the part of the housconfiguration that should
        /// be retrieved.</param>
        public XElement GetHouseConfiguration(ElementType configurationPart)
        {
            return m_Session.ExecuteAction(() =>
            {
                var getHouseConfigurationRequest = new GetHouseConfigurationRequest
                                                       {Compressed = false, ElementTypes = (Int32)configurationPart};

                var houseConfigurationResult = m_DataAccessServantPrx.GetHouseConfiguration(getHouseConfigurationRequest);

                if (houseConfigurationResult.RequestResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(houseConfigurationResult.RequestResult);
                    return null;
                }

                return ParseHouseConfigurationResponse(houseConfigurationResult.HouseConfiguration);
            });
        }


        /// <summary>
        /// Parses the response of the <seealso cref="GetHouseConfiguration()"/> method calls.
        /// </summary>
        private static XElement ParseHouseConfigurationResponse(HouseConfigurationResponse houseConfiguration)
        {
            // The raw bytes are read as an XML document. Data must be non-null, or the
            // MemoryStream constructor throws ArgumentNullException.
            using (var stream = new MemoryStream(houseConfiguration.Data))
            {
                // DTDs are processed, but with no resolver, so external entities and DTD files are
                // not fetched.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
                using (var reader = XmlReader.Create(stream, settings))
                {
                    XDocument doc = XDocument.Load(reader);

                    // The XDocument owns its own tree, so the root stays usable after the reader
                    // and stream are disposed.
                    return doc.Root;
                }
            }
        }


        /// <summary>
        /// Retrieves information about the version of the house configuration from the connected server.
        /// </summary>
        public HouseConfigurationVersionsV3 GetHouseConfigurationVersions()
        {
            return m_Session.ExecuteAction(() =>
            {
                var houseConfigurationVersionsResult = m_DataAccessServantPrx.GetHouseConfigurationVersions();

                if(houseConfigurationVersionsResult.RequestResult.ErrorCode != 0)
                {
                    ExceptionManager.ThrowMethodException(houseConfigurationVersionsResult.RequestResult);
                    return null;
                }

                // Whatever version the server sends is brought up to V3, so callers and event
                // handlers see one type.
                return Converter.ConvertHouseConfigurationVersions(houseConfigurationVersionsResult.ConfigurationVersions);
            });
        }

        #region Events


        public event EventHandler<HouseConfigurationVersionsEventArgs> HouseConfigurationChanged;


        private void FireHouseConfigurationChangedEvent(HouseConfigurationVersionsV3 houseConfigurationVersions)
        {
            // Raising the event with no subscribers would throw NullReferenceException, hence the
            // check.
            if (HouseConfigurationChanged != null)
            {
                HouseConfigurationChanged(this, new HouseConfigurationVersionsEventArgs(houseConfigurationVersions));
            }
        }
        #endregion

        #region IServantProxy

        public string ServantIdentity
        {
            get { return "DataAccessServant"; }
        }


        public void ProcessServerEvents(System.Collections.Generic.IEnumerable<ServerEvent> serverEvents)
        {
            // A null batch is ignored, and events of other types within a batch are skipped.
            if (serverEvents == null) return;

            foreach (var serverEvent in serverEvents)
            {
                var houseConfigurationVersionsChanged = serverEvent as HouseConfigurationVersionsChangedServerEvent;
                if(houseConfigurationVersionsChanged != null)
                {
                    var houseConfigurationVersions =
                        Converter.ConvertHouseConfigurationVersions(houseConfigurationVersionsChanged.ConfigurationVersions);

                    // One event is raised for each matching server event, in batch order.
                    FireHouseConfigurationChangedEvent(houseConfigurationVersions);
                }
            }
        }


        public void Clean()
        {
            // Only the proxy is released; event subscribers stay attached.
            m_DataAccessServantPrx = null;
        }
        #endregion
    }
}
