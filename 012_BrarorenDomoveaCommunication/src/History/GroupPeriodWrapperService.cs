/*
 * Remembers, for each history group id, which period view mode was last chosen, and persists this
 * table as XML through the caching service under a fixed object name. The table is loaded once in
 * the constructor, and unknown groups read as Day. Writes update the in-memory dictionary under a
 * lock and are saved back only while the history cache runs in Local mode. A stored file that
 * cannot be read or parsed is removed from the cache and replaced by an empty table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Braroren.Domovea.Business.Caching.Enums;
using Braroren.Domovea.Business.Caching.Models;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Communication.Common;
using Braroren.Domovea.Communication.History.Model;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Interfaces;

namespace Braroren.Domovea.Communication.History
{
    /// <summary>
    /// Group period wrapper service
    /// </summary>
    public class GroupPeriodWrapperService : CommunicationServiceBase, IGroupPeriodWrapperService
    {
        /// <summary>
        /// Root element name, shared by the serializer root on load and the XElement on save, so
        /// the written format can be read back.
        /// </summary>
        private const string ELEMENT_NAME_GROUPS_PERIOD = "GroupsPeriod";
        /// <summary>
        /// One child element per group; loading reads these through the GroupPeriod model, so its
        /// XML names have to agree with the ones written here.
        /// </summary>
        private const string ELEMENT_NAME_GROUP_PERIOD = "GroupPeriod";

        /// <summary>
        /// Serializes updates to the dictionary together with the save that follows them.
        /// </summary>
        private readonly object m_Lock = new object();

        private readonly ICachingService m_CachingService;
        private readonly IHistoryCacheService m_HistoryCacheService;

        /// <summary>
        /// Maps group id to chosen period; LoadFromXml returns an empty dictionary rather than null
        /// on each of its failure paths.
        /// </summary>
        private readonly Dictionary<String, PeriodViewMode> m_GroupsPeriod;

        private StoreId m_StoreId;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cachingService">Caching service</param>
        /// <param name="historyCacheService">History cache service</param>
        public GroupPeriodWrapperService(ICachingService cachingService, IHistoryCacheService historyCacheService)
        {
            AssertArgumentNotNull(cachingService, "cachingService", "GroupPeriodWrapperService.ctor");
            AssertArgumentNotNull(historyCacheService, "historyCacheService", "GroupPeriodWrapperService.ctor");

            m_CachingService = cachingService;
            m_HistoryCacheService = historyCacheService;
            lock (m_Lock)
            {
                m_GroupsPeriod = LoadFromXml();
            }
        }

        /// <summary>
        /// Gets the period for a given group
        /// </summary>
        /// <param name="groupId">Group id</param>
        /// <returns>The period</returns>
        public PeriodViewMode GetPeriodViewModeFromGroup(string groupId)
        {
            // Groups that were never set get Day.
            if (m_GroupsPeriod != null && m_GroupsPeriod.ContainsKey(groupId))
            {
                return m_GroupsPeriod[groupId];
            }
            return PeriodViewMode.Day;
        }

        /// <summary>
        /// Sets the period for a given group
        /// </summary>
        /// <param name="groupId">Group id</param>
        /// <param name="period">The period</param>
        public void SetPeriodViewModeToGroup(string groupId, PeriodViewMode period)
        {
            lock (m_Lock)
            {
                if (m_GroupsPeriod != null)
                {
                    if (m_GroupsPeriod.ContainsKey(groupId))
                    {
                        m_GroupsPeriod[groupId] = period;
                    }
                    else
                    {
                        m_GroupsPeriod.Add(groupId, period);
                    }

                    // In other cache modes the change stays only in memory and is gone once the
                    // service is recreated.
                    if (m_HistoryCacheService.CurrentMode == HistoryCacheMode.Local)
                    {
                        SaveToXml();
                    }
                }
            }
        }

        private StoreId GetStoreId()
        {
            // Created on first use and reused for both load and save.
            return m_StoreId ?? (m_StoreId = new StoreId { ObjectName = "GroupsPeriod.xml" });
        }

        private Dictionary<string, PeriodViewMode> LoadFromXml()
        {
            StoreId storeId = GetStoreId();
            if (m_CachingService.IsStored(storeId))
            {
                using (Stream stream = m_CachingService.GetAsStream(storeId))
                {
                    if (stream != null)
                    {
                        try
                        {
                            XmlSerializer serializer = new XmlSerializer(typeof(GroupPeriod[]),
                                new XmlRootAttribute { ElementName = ELEMENT_NAME_GROUPS_PERIOD });
                            // ToDictionary throws on a duplicate GroupId, and that error, like any
                            // parse error, is handled by the catch below.
                            return ((GroupPeriod[])serializer.Deserialize(stream)).ToDictionary(i => i.GroupId, i => i.Period);
                        }
                        catch (Exception e)
                        {
                            Logger.Warn("Invalid or malformed file (" + e.Message + ")", LoggerType.All);
                            // The unreadable entry is removed, so the next save writes a fresh
                            // file.
                            m_CachingService.UnStoreObject(storeId);
                            return new Dictionary<string, PeriodViewMode>();
                        }
                    }
                    else
                    {
                        // A stored entry that yields no stream is removed as well.
                        m_CachingService.UnStoreObject(storeId);
                    }
                }
            }
            return new Dictionary<string, PeriodViewMode>();
        }

        private void SaveToXml()
        {
            StoreId storeId = GetStoreId();
            String xml = SerializeDictionary();
            if (!String.IsNullOrEmpty(xml))
            {
                // Overwrites the stored document with the whole current table.
                m_CachingService.Store(storeId, xml);
            }
        }

        private string SerializeDictionary()
        {
            // Period is written through the enum's text form, such as Period="Day", which is the
            // form XmlSerializer reads enums from.
            XDocument doc = new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XElement(ELEMENT_NAME_GROUPS_PERIOD, m_GroupsPeriod.Select(
                    x => new XElement(ELEMENT_NAME_GROUP_PERIOD,
                                      new XAttribute("GroupId", x.Key),
                                      new XAttribute("Period", x.Value)))));
            return doc.ToString(SaveOptions.None);
        }
    }
}
