/*
 * Defines Usage, a HistoryItem subtype holding one integer EnergyType, along with its Ice
 * marshaling and a helper that moves it as a class instance. Its field and slice layout match
 * EnergyGathering's. On the wire the two differ only by the type id written at the start of the
 * slice. read__ consumes the optional type id, then the EnergyType slice, then hands off to
 * HistoryItem.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    using Ice;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class UsageHelper
    {
        public UsageHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher is keyed to Usage's static id, so the stream can check the type it
            // delivers.
            _pp = new IceInternal.ParamPatcher
            <Usage>(Usage.ice_staticId());
        }

        public static void write(Ice.OutputStream outS__, Usage v__)
        {
            // Static because writing needs no stored stream or patcher.
            outS__.writeObject(v__);
        }

        public void read()
        {
            // The instance arrives through the patcher, and value exposes it afterwards.
            _in.readObject(_pp);
        }

        public Usage value
        {
            get
            {
                // Casts the patcher's current value, which is valid only once the stream has
                // supplied it.
                return (Usage)_pp.value;
            }
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<Usage> _pp;
    }
}

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;
    using Ice;

    [ComVisible(false)]
    public class Usage : Braroren.Open.Common.CommunicationLayer.ContractsV2.HistoryItem
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int EnergyType;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public Usage(): 
            base()
        {
        }

        /**
         * Constructs a fully initialized instance.
         **/
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public Usage(
            int Id,
            string Name,
            int EnergyType) : 
            base(Id, Name)
        {
            // Id and Name go to HistoryItem, and EnergyType stays here. The default constructor
            // leaves it at 0.
            this.EnergyType = EnergyType;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override bool ice_isA(string s)
		{
			// The ordinal binary search depends on ids__ being sorted.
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
			// Index 1 because 'HistoryItem' sorts before 'Usage' ('H' before 'U').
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
            // Writes the type id, then EnergyType, then the HistoryItem slice through
            // base.write__. The read side must match this order.
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
			os__.writeInt(EnergyType);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public override void read__(IceInternal.BasicStream is__, bool rid__)
		{
			// Skips the type id when the caller has already read it. true is passed down so
			// HistoryItem reads its own.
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
        /// Ordinal order: HistoryItem, Usage, ::Ice::Object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
		public static new readonly string[] ids__ = 
		{
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItem",
			"::Braroren::Open::Common::CommunicationLayer::ContractsV2::Usage",
			"::Ice::Object"
		};
    } // class Usage
} // module ContractsV2
