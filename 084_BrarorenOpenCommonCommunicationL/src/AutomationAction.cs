/*
 * Carries one action as an Ice class value made of an integer id, a method name and an
 * int-to-string parameter map, marshaled through either Ice's internal BasicStream or its public
 * OutputStream/InputStream API. Each write__ overload emits the type id, then one slice holding
 * Id, MethodName and Parameters in that order, then lets the Ice.ObjectImpl base write its own
 * part. Each read__ overload consumes the same fields in the same order, so a change to one side
 * must be matched on the other. The ids__ table answers every type-identity query.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class AutomationAction : Ice.ObjectImpl
    {
        public int Id;

        public string MethodName;

        public System.Collections.Generic.Dictionary<int, string> Parameters;

        public AutomationAction()
        {
        }

        public AutomationAction(int Id, string MethodName, System.Collections.Generic.Dictionary<int, string> Parameters)
        {
            this.Id = Id;
            this.MethodName = MethodName;
            this.Parameters = Parameters;
        }

        /// <summary>
        /// Type ids of this class and its base, kept in ordinal sorted order because ice_isA
        /// binary-searches them: "::Braroren..." sorts before "::Ice::Object" since 'B' precedes
        /// 'I'. A new id must keep that order, and the most-derived id must stay at index 0, which
        /// ice_id and ice_staticId return.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = new string[] { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationAction", "::Ice::Object" };

        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static string ice_staticId()
        {
            return ids__[0];
        }

        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(Id);
            os__.writeString(MethodName);
            // IntStringDictionaryHelper encodes the map, and its read at the decode side must
            // consume exactly what is written here, or every later field in the stream shifts.
            IntStringDictionaryHelper.write(os__, Parameters);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            // rid__ is true when the caller has not yet consumed this slice's type id; the base
            // call passes true so Ice.ObjectImpl reads its own type id the same way.
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            Id = is__.readInt();
            MethodName = is__.readString();
            Parameters = IntStringDictionaryHelper.read(is__);
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(Id);
            outS__.writeString(MethodName);
            IntStringDictionaryHelper.write(outS__, Parameters);
            outS__.endSlice();
            base.write__(outS__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            // Mirrors the OutputStream write above field for field, so this path and the
            // BasicStream path stay wire-compatible.
            inS__.startSlice();
            Id = inS__.readInt();
            MethodName = inS__.readString();
            Parameters = IntStringDictionaryHelper.read(inS__);
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }
}
