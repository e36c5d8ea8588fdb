/*
 * Carries a stored measure history entry over Ice as a HistoryItem subtype. The entry holds a
 * device property id, a date string, a size, raw value bytes and an in-RAM flag. The helper class
 * reads the entry as a patched class instance and writes it as an object reference. Each write__
 * emits the five fields in a fixed order inside one slice, followed by the HistoryItem slice. Each
 * read__ reads them back in the same order, so that field order is the wire contract between the
 * two sides.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    using Ice;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class MeasureHistoryHelper
    {
        public MeasureHistoryHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher is keyed to MeasureHistory's static id, which ties this helper's single
            // pending read to that type.
            _pp = new IceInternal.ParamPatcher
            <MeasureHistory>(MeasureHistory.ice_staticId());
        }

        public static void write(Ice.OutputStream outS__, MeasureHistory v__)
        {
            // Static because writing needs no stored stream or patcher.
            outS__.writeObject(v__);
        }

        public void read()
        {
            // Fills the patcher through the stream, and value exposes the result once the instance
            // has been delivered.
            _in.readObject(_pp);
        }

        public MeasureHistory value
        {
            get
            {
                // Casts the patcher's current value, so it should be read only after the stream
                // has supplied the instance.
                return (MeasureHistory)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<MeasureHistory> _pp;
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    using Ice;

    [ComVisible(false)]
    public class MeasureHistory : Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int DevicePropertyId;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string HistoryDate;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int MeasureSize;

        /// <summary>
        /// Raw bytes marshaled as a byte sequence without any decoding here. MeasureSize travels
        /// separately, and nothing in this class checks it against the array length.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public byte[] Values;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public bool IsStoredInRam;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public MeasureHistory(): 
            base()
        {
        }

        /**
         * Constructs a fully initialized instance.
         **/
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public MeasureHistory(
            int Id,
            string Name,
            int DevicePropertyId,
            string HistoryDate,
            int MeasureSize,
            byte[] Values,
            bool IsStoredInRam) : 
            base(Id, Name)
        {
            // Values is stored by reference, so later changes to the caller's array appear in this
            // instance.
            this.DevicePropertyId = DevicePropertyId;
            this.HistoryDate = HistoryDate;
            this.MeasureSize = MeasureSize;
            this.Values = Values;
            this.IsStoredInRam = IsStoredInRam;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool ice_isA(string s)
		{
			// An ordinal binary search, so ids__ must stay sorted for ice_isA to find any entry.
			return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool ice_isA(string s, global::Ice.Current current__)
		{
			return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override string[] ice_ids()
		{
			return ids__;
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override string[] ice_ids(global::Ice.Current current__)
		{
			return ids__;
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override string ice_id()
		{
			// Index 1 because 'HistoryItem' sorts before 'MeasureHistory' ('H' before 'M').
			return ids__[1];
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override string ice_id(global::Ice.Current current__)
		{
			return ids__[1];
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static new string ice_staticId()
		{
			return ids__[1];
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void write__(IceInternal.BasicStream os__)
		{
            // The slice order is int, string, int, byte sequence, bool, and then base.write__ adds
            // the HistoryItem slice.
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
			os__.writeInt(DevicePropertyId);
			os__.writeString(HistoryDate);
			os__.writeInt(MeasureSize);
			os__.writeByteSeq(Values);
			os__.writeBool(IsStoredInRam);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			// rid__ is false when the type id was already consumed. The base call passes true so
			// HistoryItem reads its own id.
			if(rid__)
			{
				is__.readTypeId();
			}
            is__.startReadSlice();
			DevicePropertyId = is__.readInt();
			// Reads must follow the write order exactly. A single mismatch would misread every
			// later field and the base slice.
			HistoryDate = is__.readString();
			MeasureSize = is__.readInt();
			Values = is__.readByteSeq();
			IsStoredInRam = is__.readBool();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            // Uses the same field order as the BasicStream overload, expressed with the public
            // stream's slice calls.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(DevicePropertyId);
            outS__.writeString(HistoryDate);
            outS__.writeInt(MeasureSize);
            outS__.writeByteSeq(Values);
            outS__.writeBool(IsStoredInRam);
            outS__.endSlice();
            base.write__(outS__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            DevicePropertyId = inS__.readInt();
            HistoryDate = inS__.readString();
            MeasureSize = inS__.readInt();
            // Values receives a new array from the stream each time rather than filling the
            // existing one.
            Values = inS__.readByteSeq();
            IsStoredInRam = inS__.readBool();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Ordinal order: HistoryItem, MeasureHistory, ::Ice::Object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static new readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::MeasureHistory",
			"::Ice::Object"
		};
    } // class MeasureHistory
} // module ContractsV2
