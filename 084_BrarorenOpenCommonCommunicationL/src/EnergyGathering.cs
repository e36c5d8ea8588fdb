/*
 * Defines EnergyGathering, a HistoryItem subtype carrying one integer EnergyType, with its Ice
 * marshaling code and a helper for moving it as a class instance. The helper pairs an input stream
 * with a ParamPatcher, so a caller invokes read and then takes value. Marshaling writes the
 * EnergyType slice before delegating to HistoryItem, and both read__ overloads consume that same
 * order. ice_isA answers by searching the sorted ids__ table.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    using Ice;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class EnergyGatheringHelper
    {
        public EnergyGatheringHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // Keying the patcher to EnergyGathering's static id ties the pending read to this
            // type.
            _pp = new IceInternal.ParamPatcher
            <EnergyGathering>(EnergyGathering.ice_staticId());
        }

        public static void write(Ice.OutputStream outS__, EnergyGathering v__)
        {
            // Static because writing uses neither the stored stream nor the patcher.
            outS__.writeObject(v__);
        }

        public void read()
        {
            // The stream delivers the instance to the patcher rather than returning it, so value
            // must be read afterwards.
            _in.readObject(_pp);
        }

        public EnergyGathering value
        {
            get
            {
                // Returns the patcher's current value cast to EnergyGathering, which is meaningful
                // only once the stream has patched it.
                return (EnergyGathering)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<EnergyGathering> _pp;
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    using Ice;

    [ComVisible(false)]
    public class EnergyGathering : Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int EnergyType;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public EnergyGathering(): 
            base()
        {
        }

        /**
         * Constructs a fully initialized instance.
         **/
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public EnergyGathering(
            int Id,
            string Name,
            int EnergyType) : 
            base(Id, Name)
        {
            // Id and Name go to HistoryItem's constructor, and only EnergyType is kept here. The
            // default constructor leaves it at 0.
            this.EnergyType = EnergyType;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool ice_isA(string s)
		{
			// Ordinal binary search over ids__, so the table must stay sorted for any lookup to
			// succeed.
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
			// Index 0 is this type's own id because 'EnergyGathering' sorts before 'HistoryItem'
			// ('E' before 'H').
			return ids__[0];
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override string ice_id(global::Ice.Current current__)
		{
			return ids__[0];
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static new string ice_staticId()
		{
			return ids__[0];
		}

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void write__(IceInternal.BasicStream os__)
		{
            // Writes the type id, then the EnergyType slice, then the HistoryItem part through
            // base.write__. Both read__ overloads mirror this order.
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
			os__.writeInt(EnergyType);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			// Skips the type id when the caller has already read it. true is passed down because
			// the base slice starts with its own type id.
			if(rid__)
			{
				is__.readTypeId();
			}
            is__.startReadSlice();
			EnergyType = is__.readInt();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            // Uses the same layout as the BasicStream overload, on the public stream API.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(EnergyType);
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
            EnergyType = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Ordinal order: EnergyGathering, then HistoryItem, then ::Ice::Object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static new readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::EnergyGathering",
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
			"::Ice::Object"
		};
    } // class EnergyGathering
} // module ContractsV2
