/*
 * Marshals the contract types of an Ice-based communication layer: a list of tariff objects, three
 * result classes, helpers that read or write a single class instance, and typed proxy helpers for
 * two interfaces. Most types have a pair of write and read paths, one on the runtime's internal
 * BasicStream and one on the public OutputStream/InputStream API, and each pair must encode the
 * same fields in the same order. Class-typed values are not returned by read calls. Instead a
 * patcher object is handed to the stream, which assigns the decoded instance into a list slot, a
 * field or a helper. Proxy helpers turn untyped proxies into typed ones, optionally asking the
 * remote object to confirm its type first.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using global::System;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.Text;
    using global::System.Runtime.InteropServices;
    using global::Ice;
    using global::IceUtilInternal;
    using global::Braroren.Open.Common.CommunicationLayer.ContractsV2;

    /// <summary>
    /// Encodes a sequence of ElectricalDeviceTariff class instances as a count followed by one
    /// object reference per element. A null list and an empty list produce the same bytes, so a
    /// reader always gets back a non-null list.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ElectricalDeviceTariffListHelper
    {
        /// <summary>
        /// Writes the count, then each element in list order. The reader binds each patcher to an
        /// element index, so the order on the wire is the order of the rebuilt list.
        /// </summary>
        public static void write(IceInternal.BasicStream os__, List<ElectricalDeviceTariff> v__)
        {
            // Null is encoded as size 0, which is indistinguishable from an empty list after
            // reading.
            if(v__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                for(int ix__ = 0; ix__ < v__.Count; ++ix__)
                {
                    os__.writeObject(v__[ix__]);
                }
            }
        }
        
        public static List<ElectricalDeviceTariff> read(IceInternal.BasicStream is__)
        {
            List<ElectricalDeviceTariff> v__;
            // Each element takes at least four encoded bytes, so the size check can refuse a count
            // the remaining data could not hold. For example, a count of 1000 needs at least 4000
            // more bytes.
            const int szSize__ = 4;
            int sz__ = is__.readAndCheckSeqSize(szSize__);
            // The capacity only reserves room. The list starts with no elements, and the patchers
            // place each decoded instance at its index.
            v__ = new List<ElectricalDeviceTariff>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // The patcher keeps the list and slot ix__, and the type id lets the stream check
                // the decoded instance. The assignment may happen after this call, when the stream
                // reaches the instance data, so the list should not be assumed complete the moment
                // read returns.
                IceInternal.ListPatcher<ElectricalDeviceTariff> v__2 = new IceInternal.ListPatcher<ElectricalDeviceTariff>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ElectricalDeviceTariff", v__, ix__);
                is__.readObject(v__2);
            }
            return v__;
        }

        /// <summary>
        /// Same encoding as the BasicStream overload, through the public stream API. A change to
        /// either overload must be mirrored in the other.
        /// </summary>
        public static void write(Ice.OutputStream outS__, List<ElectricalDeviceTariff> v__)
        {
            if(v__ == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(v__.Count);
                for(int ix__ = 0; ix__ < v__.Count; ++ix__)
                {
                    outS__.writeObject(v__[ix__]);
                }
            }
        }

        /// <summary>
        /// Public-API counterpart of the BasicStream reader, with the same four-byte minimum per
        /// element and the same index-bound patchers.
        /// </summary>
        public static List<ElectricalDeviceTariff> read(Ice.InputStream inS__)
        {
            List<ElectricalDeviceTariff> v__;
            const int szSize__ = 4;
            int sz__ = inS__.readAndCheckSeqSize(szSize__);
            v__ = new List<ElectricalDeviceTariff>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                var v__2 = new IceInternal.ListPatcher<ElectricalDeviceTariff>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ElectricalDeviceTariff", v__, ix__);
                inS__.readObject(v__2);
            }
            return v__;
        }
    }
    
    /// <summary>
    /// Result class that adds one integer to MethodResult. Its wire form is its own type id and
    /// slice followed by whatever MethodResult writes, so an instance can travel wherever a
    /// MethodResult is expected.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class ChangeCodeMethodResult : Braroren.Open.Common.CommunicationLayer.ContractsV2.MethodResult
    {
        #region Data members
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int ChangeCodeResult;
        #endregion // Data members

        #region Constructors
        
        /// <summary>
        /// Leaves ChangeCodeResult at 0 until read__ or the caller assigns it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ChangeCodeMethodResult() : base()
        {
            
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ChangeCodeMethodResult(int ChangeCodeResult) : base()
        {
            this.ChangeCodeResult = ChangeCodeResult;
        }

        #endregion // Constructors

        #region Slice operations
        
        /// <summary>
        /// Binary search over ids__ with ordinal comparison, so ids__ must stay in ordinal order.
        /// Asking for the MethodResult id finds index 1 and returns true; an unknown id gives a
        /// negative index and false.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Same check as the overload without Current; the dispatch context is ignored.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Returns the shared static array itself rather than a copy. Any change made to it affects
        /// every instance and the sorted order that ice_isA relies on.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// ids__[0] is this class's own id only because it sorts first among the three entries. An
        /// added id sorting before it would change what this returns.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        /// <summary>
        /// The new modifier hides MethodResult's static id, so a lookup through this class reports
        /// the derived id.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }
        #endregion // Slice operations
        
        #region Marshaling support
        
        /// <summary>
        /// Writes the most-derived part first: the type id, then a slice holding only
        /// ChangeCodeResult, then the base class appends its own part. The slice brackets let a
        /// receiver that does not know this class skip it and still decode the MethodResult part.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(ChangeCodeResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// rid__ says whether this class's type id is still in the stream. A caller that has
        /// already consumed it to pick the class passes false. The base part is always preceded by
        /// its own id on the wire, hence the base call with true.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            ChangeCodeResult = is__.readInt();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Public-API form of the same layout: id, one-int slice, then the base part. Field order
        /// inside the slice must match read__.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(ChangeCodeResult);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Mirrors the BasicStream reader: optional id, this slice's integer, then the base part
        /// with its id.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            ChangeCodeResult = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }
        #endregion // Marshaling support
        /// <summary>
        /// Type ids in ordinal order: this class, its base, then the root object id. Both ice_isA
        /// and ice_id depend on this ordering.
        /// </summary>
        public static readonly new string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ChangeCodeMethodResult", 
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MethodResult", 
            "::Ice::Object"
        };
    }
    
    /// <summary>
    /// Result class adding a validity flag and a SecurityStatusData instance to MethodResult.
    /// Because SecurityStatus is a class, it is written as an object reference and read back
    /// through Patcher__ instead of being assigned directly by read__.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class CheckCodeMethodResult : Braroren.Open.Common.CommunicationLayer.ContractsV2.MethodResult
    {
        #region Data members
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public bool IsValid;
        
        /// <summary>
        /// On read this is set by Patcher__, not by read__ itself, so it can still be unassigned
        /// right after read__ returns.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SecurityStatusData SecurityStatus;
        #endregion // Data members

        #region Constructors
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public CheckCodeMethodResult() : base()
        {
            
        }

        /// <summary>
        /// Stores both values as given; SecurityStatus is kept by reference.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public CheckCodeMethodResult(bool IsValid, SecurityStatusData SecurityStatus) : base()
        {
            this.IsValid = IsValid;
            this.SecurityStatus = SecurityStatus;
        }

        #endregion // Constructors

        #region Slice operations
        
        /// <summary>
        /// Ordinal binary search over ids__, which is sorted: CheckCodeMethodResult, then
        /// MethodResult, then the root object id.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Returns this class's own id, which sits at index 0 because it sorts before the other two
        /// entries.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }
        #endregion // Slice operations
        
        #region Marshaling support
        
        /// <summary>
        /// Writes the bool first, then the object reference, then the base part. read__ decodes in
        /// the same order, and the reference is the only member resolved indirectly.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeBool(IsValid);
            os__.writeObject(SecurityStatus);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Receives the decoded SecurityStatusData from the stream and stores it in the owning
        /// result. The owner arrives typed as ObjectImpl, so it is cast once in the constructor.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<CheckCodeMethodResult>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
            {
                _instance = (CheckCodeMethodResult)instance;
            }
            
            /// <summary>
            /// If the stream delivers an instance of another class, the cast fails and the catch
            /// reports it through throwUOE, so InvalidCastException does not escape to the stream.
            /// </summary>
            public override void patch(Ice.Object v)
            {
                try
                {
                    _instance.SecurityStatus = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SecurityStatusData)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusData";
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }
            
            private CheckCodeMethodResult _instance;
            private string _typeId;
        };

        /// <summary>
        /// The expected type id given to Patcher__ lets the stream check the referenced instance.
        /// IsValid must be read before the reference because write__ wrote them in that order.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            IsValid = is__.readBool();
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusData", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Public-API layout, identical to the BasicStream writer: bool, object reference, then the
        /// base part.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeBool(IsValid);
            outS__.writeObject(SecurityStatus);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Same decoding as the BasicStream reader. The reference is handed to a new Patcher__
        /// bound to this instance.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            IsValid = inS__.readBool();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusData", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }
        #endregion // Marshaling support
        
        /// <summary>
        /// Sorted ordinally, as ice_isA's binary search requires; the own id comes first for
        /// ice_id.
        /// </summary>
        public static readonly new string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CheckCodeMethodResult", 
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MethodResult", 
            "::Ice::Object"
        };
    }
    
    /// <summary>
    /// Class deriving straight from ObjectImpl that pairs a SecurityStatusData with a
    /// ResultContainer. Both members are class references, so both are read through one Patcher__
    /// type that is told, by a member index, which field to fill.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class SecurityStatusResult : Ice.ObjectImpl
    {
        #region Data members
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SecurityStatusData SecurityStatusInfo;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResultContainer RequestResult;
        #endregion // Data members

        #region Constructors
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SecurityStatusResult() : base()
        {
            
        }

        /// <summary>
        /// Both members are stored by reference without checks; either may be null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SecurityStatusResult(SecurityStatusData SecurityStatusInfo, ResultContainer RequestResult) : base()
        {
            this.SecurityStatusInfo = SecurityStatusInfo;
            this.RequestResult = RequestResult;
        }

        #endregion // Constructors

        #region Slice operations
        
        /// <summary>
        /// Ordinal binary search over a two-entry sorted array: this class's id, then the root
        /// object id.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids()
        {
            return ids__;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static string ice_staticId()
        {
            return ids__[0];
        }
        #endregion // Slice operations
        
        #region Marshaling support
        
        /// <summary>
        /// SecurityStatusInfo goes first and RequestResult second. The member indexes 0 and 1 used
        /// in read__ follow this order.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(SecurityStatusInfo);
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// The member index picks the field to fill: 0 for SecurityStatusInfo and 1 for
        /// RequestResult. Any other index leaves both fields untouched.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<SecurityStatusResult>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance, int member) : base(type)
            {
                _instance = (SecurityStatusResult)instance;
                _member = member;
            }

            /// <summary>
            /// Sets the field chosen by _member. A cast failure means the stream delivered an
            /// instance of a different class and is reported through throwUOE.
            /// </summary>
            public override void patch(Ice.Object v)
            {
                try
                {
                    switch(_member)
                    {
                        case 0:
                            _instance.SecurityStatusInfo = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.SecurityStatusData)v;
                            _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusData";
                            break;
                        case 1:
                            _instance.RequestResult = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer)v;
                            _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                            break;
                    }
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }
            
            private SecurityStatusResult _instance;
            private int _member;
            private string _typeId;
        };

        /// <summary>
        /// Registers two patchers, one per field, in the order write__ emitted the references. Each
        /// may fire later than this call, when the instance it refers to is decoded.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusData", this, 0));
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Public-API writer with the same member order, so index 0 and 1 in the readers still
        /// match.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(SecurityStatusInfo);
            outS__.writeObject(RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Same two patchers and member indexes as the BasicStream reader; the type id strings must
        /// stay paired with the right index.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusData", this, 0));
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            inS__.endSlice();
            base.read__(inS__, true);
        }
        #endregion // Marshaling support
        
        /// <summary>
        /// Only two entries, because the base is the root object. The own id sorts before the root
        /// id, which keeps ids__[0] correct for ice_id.
        /// </summary>
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusResult", 
            "::Ice::Object"
        };
    }

    /// <summary>
    /// Reads or writes one DeviceServant class instance over the public stream API. Each helper
    /// serves a single value: the constructor fixes the input stream and a fresh ParamPatcher, read
    /// registers that patcher, and value returns what the patcher received.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DeviceServantHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<DeviceServant> _pp;
        
        public DeviceServantHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            // The type id lets the patcher check that the decoded instance is a DeviceServant.
            _pp = new IceInternal.ParamPatcher<DeviceServant>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceServant");
        }

        /// <summary>
        /// Static and independent of any helper's state, so writing needs no helper instance.
        /// </summary>
        public static void write(Ice.OutputStream outS__, DeviceServant v__)
        {
            outS__.writeObject(v__);
        }
        
        /// <summary>
        /// Does not return the instance. The stream passes it to _pp, possibly only after further
        /// reading, so value should be taken once the stream has delivered its instances.
        /// </summary>
        public void read()
        {
            _in.readObject(_pp);
        }
        
        /// <summary>
        /// Casts whatever the patcher holds. Before the instance has arrived, this is not the
        /// decoded value.
        /// </summary>
        public DeviceServant value
        {
            get
            {
                return (DeviceServant)_pp.value;
            }
        }
    }

    /// <summary>
    /// Same single-value pattern as DeviceServantHelper, bound to ChangeCodeMethodResult's type id.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ChangeCodeMethodResultHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ChangeCodeMethodResult> _pp;
        
        public ChangeCodeMethodResultHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ChangeCodeMethodResult>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ChangeCodeMethodResult");
        }

        public static void write(Ice.OutputStream outS__, ChangeCodeMethodResult v__)
        {
            outS__.writeObject(v__);
        }
        
        /// <summary>
        /// Registers the patcher; the result becomes available through value only after the stream
        /// hands over the instance.
        /// </summary>
        public void read()
        {
            _in.readObject(_pp);
        }
        
        public ChangeCodeMethodResult value
        {
            get
            {
                return (ChangeCodeMethodResult)_pp.value;
            }
        }
    }

    /// <summary>
    /// Single-value reader and writer for CheckCodeMethodResult. Its nested SecurityStatus is
    /// patched separately by the class's own read__.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CheckCodeMethodResultHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<CheckCodeMethodResult> _pp;
        
        public CheckCodeMethodResultHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<CheckCodeMethodResult>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CheckCodeMethodResult");
        }

        public static void write(Ice.OutputStream outS__, CheckCodeMethodResult v__)
        {
            outS__.writeObject(v__);
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        /// <summary>
        /// The cast succeeds only for a CheckCodeMethodResult or a subclass, since the patcher was
        /// created with that class's id.
        /// </summary>
        public CheckCodeMethodResult value
        {
            get
            {
                return (CheckCodeMethodResult)_pp.value;
            }
        }
    }

    /// <summary>
    /// Single-value reader and writer for SecurityStatusResult. Both of its members are filled by
    /// its own patchers once the outer instance is decoded.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SecurityStatusResultHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<SecurityStatusResult> _pp;
        
        public SecurityStatusResultHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<SecurityStatusResult>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SecurityStatusResult");
        }

        public static void write(Ice.OutputStream outS__, SecurityStatusResult v__)
        {
            outS__.writeObject(v__);
        }
        
        public void read()
        {
            _in.readObject(_pp);
        }
        
        public SecurityStatusResult value
        {
            get
            {
                return (SecurityStatusResult)_pp.value;
            }
        }
    }

    /// <summary>
    /// Typed proxy support for DeviceProperties. It casts from any object proxy, with or without a
    /// remote type check, and reads or writes proxies on both stream APIs. Each conversion that
    /// cannot reuse the source builds a new helper and fills it with copyFrom__.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DevicePropertiesPrxHelper : Ice.ObjectPrxHelperBase, DevicePropertiesPrx
    {
        /// <summary>
        /// Returns null for null input. A proxy that already implements the typed interface comes
        /// back as is, with no remote call. Otherwise the remote object is asked ice_isA with this
        /// interface's id, which costs a round trip, and a negative answer yields null.
        /// </summary>
        public static DevicePropertiesPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            DevicePropertiesPrx d = b as DevicePropertiesPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                var h = new DevicePropertiesPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// Same as the plain overload, except that the context dictionary is sent along with the
        /// ice_isA request.
        /// </summary>
        public static DevicePropertiesPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            DevicePropertiesPrx d = b as DevicePropertiesPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                var h = new DevicePropertiesPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Targets facet f via ice_facet and always performs the remote check, even if b is already
        /// typed. A missing facet is not treated as an error: FacetNotExistException is caught and
        /// null returned, while other failures of the call propagate.
        /// </summary>
        public static DevicePropertiesPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    var h = new DevicePropertiesPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {}
            return null;
        }
        
        /// <summary>
        /// Facet cast whose ice_isA request also carries the given context.
        /// </summary>
        public static DevicePropertiesPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    var h = new DevicePropertiesPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {}
            return null;
        }
        
        /// <summary>
        /// No remote call: any non-null proxy is wrapped as a DeviceProperties proxy, so a type
        /// mismatch is not detected here.
        /// </summary>
        public static DevicePropertiesPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            DevicePropertiesPrx d = b as DevicePropertiesPrx;
            if(d == null)
            {
                var h = new DevicePropertiesPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Always builds a new helper for facet f, without checking that the facet or the interface
        /// exists.
        /// </summary>
        public static DevicePropertiesPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            var h = new DevicePropertiesPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public new static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// The runtime picks between two delegate factories. The M delegate marshals requests for a
        /// remote object, and the D delegate dispatches directly to a servant in the same
        /// communicator.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new DevicePropertiesDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new DevicePropertiesDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, DevicePropertiesPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        /// <summary>
        /// A null proxy on the wire yields null. Otherwise the untyped proxy is wrapped without any
        /// remote check, as in uncheckedCast.
        /// </summary>
        public static DevicePropertiesPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                var result = new DevicePropertiesPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, DevicePropertiesPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        /// <summary>
        /// Public-API reader with the same null handling and unchecked wrapping as read__.
        /// </summary>
        public static DevicePropertiesPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                var result = new DevicePropertiesPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        /// <summary>
        /// ids__[0] is the interface id used in every checked cast; the root object id sorts after
        /// it.
        /// </summary>
        public static readonly new string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperties", 
            "::Ice::Object"
        };
    }

    /// <summary>
    /// Same conversion and marshaling logic as the DeviceProperties helper, bound to the
    /// ElectricalDeviceTariff interface id and its delegates. This is the proxy-side counterpart to
    /// the tariff class instances carried by the list helper.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ElectricalDeviceTariffPrxHelper : Ice.ObjectPrxHelperBase, ElectricalDeviceTariffPrx
    {
        /// <summary>
        /// Null gives null. An already typed proxy is returned without a round trip; otherwise
        /// ice_isA decides between a new helper and null.
        /// </summary>
        public static ElectricalDeviceTariffPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ElectricalDeviceTariffPrx d = b as ElectricalDeviceTariffPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                var h = new ElectricalDeviceTariffPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        public static ElectricalDeviceTariffPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ElectricalDeviceTariffPrx d = b as ElectricalDeviceTariffPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                var h = new ElectricalDeviceTariffPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// The facet proxy is checked remotely. A facet that does not exist produces null rather
        /// than an exception.
        /// </summary>
        public static ElectricalDeviceTariffPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    var h = new ElectricalDeviceTariffPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {}
            return null;
        }
        
        public static ElectricalDeviceTariffPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    var h = new ElectricalDeviceTariffPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {}
            return null;
        }
        
        /// <summary>
        /// Wraps without contacting the remote object, so only a later call can reveal a wrong
        /// type.
        /// </summary>
        public static ElectricalDeviceTariffPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ElectricalDeviceTariffPrx d = b as ElectricalDeviceTariffPrx;
            if(d == null)
            {
                var h = new ElectricalDeviceTariffPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
        
        /// <summary>
        /// Creates the facet proxy and wraps it unconditionally.
        /// </summary>
        public static ElectricalDeviceTariffPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            var h = new ElectricalDeviceTariffPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public new static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Delegate factories for the marshaled and direct invocation paths, returning the
        /// tariff-specific classes.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ElectricalDeviceTariffDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ElectricalDeviceTariffDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, ElectricalDeviceTariffPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        /// <summary>
        /// An absent proxy stays null; a present one is wrapped without a type check.
        /// </summary>
        public static ElectricalDeviceTariffPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                var result = new ElectricalDeviceTariffPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, ElectricalDeviceTariffPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        /// <summary>
        /// Public-API counterpart of read__ with the same null behavior.
        /// </summary>
        public static ElectricalDeviceTariffPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                var result = new ElectricalDeviceTariffPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        /// <summary>
        /// The interface id first, used by checkedCast, followed by the root object id.
        /// </summary>
        public static readonly new string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ElectricalDeviceTariff", 
            "::Ice::Object"
        };
    }
}
