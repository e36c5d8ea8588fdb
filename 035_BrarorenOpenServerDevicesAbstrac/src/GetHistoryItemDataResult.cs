/*
 * Returns the raw bytes of one named piece of history item data, together with the type, name and
 * id that identify it and the Result of the request. The byte array is stored by reference.
 */
using System;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class GetHistoryItemDataResult
    {
		public HistoryItemType Type { get; set; }
		public string DataName { get; set; }
		public int Id { get; set; }
		public byte[] Data { get; set; }
		public Result RequestResult { get; set; }

        public GetHistoryItemDataResult()
        {
        }

        public GetHistoryItemDataResult(HistoryItemType type, String dataName, int id, byte[] data, Result res)
        {
            Type = type;
            DataName = dataName;
            Id = id;
			Data = data;
			RequestResult = res;
        }
    }
}
