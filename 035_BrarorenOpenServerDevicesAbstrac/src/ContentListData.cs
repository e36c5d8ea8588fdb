/*
 * Pairs a list of archive Content items with a portal availability flag that defaults to false.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.DataBaseArchive;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ContentListData
    {
        public List<Content> ArchiveContentList;
        public bool IsPortalAvailable;
    }
}
