/*
 * Marshals a device property record that adds two integer ids, UsageId and EnergyGatheringId, to
 * the DeviceProperty fields so it can travel over Ice. DevicePropertyV2Helper pairs an
 * Ice.InputStream with a ParamPatcher. A caller writes an instance with the static write, or calls
 * read and then takes value. Each write__ overload emits this class's slice first and then hands
 * the stream to the base class. Each read__ overload consumes the same layout in the same order.
 * Type checks run against the ids__ table, which must stay sorted.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    using Ice;

    /// <summary>
    /// Keeps one input stream and one patcher, so a helper instance serves a single pending
    /// DevicePropertyV2 read.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DevicePropertyV2Helper
    {
        public DevicePropertyV2Helper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher is keyed to DevicePropertyV2's static id, so the stream can check the
            // type of the instance it delivers against it.
            _pp = new IceInternal.ParamPatcher
            <DevicePropertyV2>(DevicePropertyV2.ice_staticId());
        }

        /// <summary>
        /// Static because writing needs neither the stored stream nor the patcher. The instance
        /// goes out as an object reference, and the stream marshals its data.
        /// </summary>
        public static void write(Ice.OutputStream outS__, DevicePropertyV2 v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            // The result is not returned here. The stream fills the patcher when the instance is
            // unmarshaled, and value reads it from there.
            _in.readObject(_pp);
        }

        public DevicePropertyV2 value
        {
            get
            {
                // Casts whatever the patcher currently holds, so it is meaningful only after
                // read() and after the stream has supplied the instance.
                return (DevicePropertyV2)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<DevicePropertyV2> _pp;
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    using Ice;

    /// <summary>
    /// Overrides the Ice type-identity and slice marshaling hooks so the two added ints travel
    /// ahead of the inherited fields.
    /// </summary>
    [ComVisible(false)]
    public class DevicePropertyV2 : Braroren.Open.Common.CommunicationLayer.ContractsV2.DeviceProperty
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int UsageId;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int EnergyGatheringId;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public DevicePropertyV2(): 
            base()
        {
        }

        /**
         * Constructs a fully initialized instance.
         **/
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public DevicePropertyV2(
            int Id,
            string Name,
            int PropertyDataType,
            string DeviceUrn,
            int SubscriptionId,
            bool IsSchedulationEnabled,
            int CurrentYear,
            byte[] SchedulationDefinition,
            string MeasureCreationDate,
            int MeasureType,
            string MeasurePeriodicity,
            int MeasureMaxSize,
            bool IsMeasureEnabled,
            string MeasureLastGarbage,
            string MeasureGarbagePeriodicity,
            byte[] MeasureReferenceModes,
            int MeasureSavePolicy,
            int UsageId,
            int EnergyGatheringId) : 
            base(Id, Name, PropertyDataType, DeviceUrn, SubscriptionId, IsSchedulationEnabled, CurrentYear, SchedulationDefinition, MeasureCreationDate, MeasureType, MeasurePeriodicity, MeasureMaxSize, IsMeasureEnabled, MeasureLastGarbage, MeasureGarbagePeriodicity, MeasureReferenceModes, MeasureSavePolicy)
        {
            // The first 17 arguments pass to the base constructor in the same order. Only the last
            // two are stored here.
            this.UsageId = UsageId;
            this.EnergyGatheringId = EnergyGatheringId;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool ice_isA(string s)
		{
			// BinarySearch gives correct answers only while ids__ stays in ordinal order. A
			// non-negative index means s is listed, which includes the base types and
			// ::Ice::Object.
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
			// Index 1 holds this type's own id because DeviceProperty sorts ahead of it. Adding an
			// id that sorts earlier would shift this index.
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
            // Wire layout is the type id, then UsageId, then EnergyGatheringId, then the base
            // slices through base.write__. Both read__ overloads must consume fields in exactly
            // this order.
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
			os__.writeInt(UsageId);
			os__.writeInt(EnergyGatheringId);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			// rid__ is false when the caller has already consumed the type id. The base call
			// passes true because the base slice begins with its own type id.
			if(rid__)
			{
				is__.readTypeId();
			}
            is__.startReadSlice();
			UsageId = is__.readInt();
			EnergyGatheringId = is__.readInt();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            // Writes the same layout as the BasicStream overload, using the public stream's
            // startSlice and endSlice.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(UsageId);
            outS__.writeInt(EnergyGatheringId);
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
            // A field order different from write__ would misread the two ints and shift every base
            // field after them.
            inS__.startSlice();
            UsageId = inS__.readInt();
            EnergyGatheringId = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Kept in ordinal order for ice_isA's binary search. For example, every '::Braroren' entry
        /// sorts before '::Ice::Object' because 'B' precedes 'I'.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static new readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperty",
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicePropertyV2",
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
			"::Ice::Object"
		};
    } // class DevicePropertyV2
} // module ContractsV2
