/*
 * Carries a byte payload for one named piece of history item data, identified by type, data name
 * and id, in the same shape as GetHistoryItemDataRequest plus Data. The array is stored by
 * reference.
 */
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class SetHistoryItemDataRequest
    {
		public HistoryItemType Type { get; set; }
		public String DataName { get; set; }
		public int Id { get; set; }
		public byte[] Data  { get; set; }

        public SetHistoryItemDataRequest()
        {
        }

        public SetHistoryItemDataRequest(HistoryItemType type, String dataName, int id, byte[] data)
        {
            Type = type;
            DataName = dataName;
            Id = id;
            Data = data;
        }
    }
}
