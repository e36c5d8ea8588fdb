/*
 * Defines the Ice class types that carry request and reply payloads: a ping reply, a
 * servant-version listing, a session request and a bundle of servant proxies. It also defines
 * helper classes that move some of these objects as top-level values over the public stream API.
 * Each class marshals itself in two parallel forms, one against the internal BasicStream and one
 * against Ice.OutputStream/InputStream. Each form writes the type id, then one slice of the
 * class's own fields, then the Ice::Object base slice. Scalars, strings, sequences and proxies are
 * read inline in order, while class-typed fields travel as object references and are assigned
 * later by a nested Patcher__. The wire carries no field names, so each write method and its
 * matching read method must list the fields in exactly the same order.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;
    using Ice;

    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class PingResult : global::Ice.ObjectImpl
    {
        /// <summary>
        /// Class-typed member, so it is sent as an object reference; on read it is not assigned
        /// inline but later by Patcher__ with member index 0.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SessionDetails SessionDetailsResponse;
    
        /// <summary>
        /// Also sent as an object reference and filled in by Patcher__ with member index 1; that
        /// index appears in both read__ overloads and in the patch switch, so renumbering one means
        /// changing all three.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer RequestResult;
    
    
        /// <summary>
        /// Leaves both references null until they are assigned directly or filled by read__ through
        /// the patchers.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public PingResult()
            : base()
        {
        }
    
        /// <summary>
        /// Stores the given references as they are; nothing is validated, and the referenced
        /// objects stay shared with the caller.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public PingResult(
            SessionDetails SessionDetailsResponse, 
            global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer RequestResult)
        {
            this.SessionDetailsResponse = SessionDetailsResponse;
            this.RequestResult = RequestResult;
        }
    
        /// <summary>
        /// Looks the id up with Array.BinarySearch and an ordinal comparer, which is only correct
        /// because ids__ is kept in ordinal order. For example, "::Ice::Object" is found at index 1
        /// and yields true, while any id not among the two entries gives a negative index and
        /// false.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s,
                                                     global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }
        
        /// <summary>
        /// Same lookup as the overload above; the Current argument plays no part in the answer.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s,
                                                     global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }
        
        /// <summary>
        /// Returns the shared static array itself, not a copy, so a caller that changes an entry
        /// alters the answers of every instance and can break the sorted order that ice_isA depends
        /// on.
        /// </summary>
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
        
        /// <summary>
        /// Entry 0 is this class's own id. It sorts ahead of "::Ice::Object" because, after the
        /// common "::" prefix, 'B' comes before 'I' in ordinal order, so index 0 holds the most
        /// specific id.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id()
        {
            return ids__[0];
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Static so that code without an instance, such as write__ below, can emit the type id;
        /// the 'new' modifier hides the base class's static member of the same name.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Receives a class instance from the stream after a readObject call and stores it in the
        /// field chosen by _member. Member 0 sets SessionDetailsResponse, member 1 sets
        /// RequestResult, and any other number leaves both fields untouched.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : global::IceInternal.Patcher<PingResult>
        {
            /// <summary>
            /// The expected type id goes to the base patcher. The instance argument must really be
            /// a PingResult, otherwise this cast throws InvalidCastException while the reader is
            /// being built.
            /// </summary>
            internal Patcher__(string type, global::Ice.ObjectImpl instance, int member)
                : base(type)
            {
                _instance = (PingResult)instance;
                _member = member;
            }

            /// <summary>
            /// Called by the stream once the referenced object has been decoded, which may be after
            /// read__ has already returned.
            /// </summary>
            public override void patch(global::Ice.Object v)
            {
                try
                {
                    // The member number chosen in read__ decides which field this call writes;
                    // read__ uses 0 for the first reference and 1 for the second, matching the
                    // order in which they were written.
                    switch(_member)
                    {
                        case 0:
                            _instance.SessionDetailsResponse = (SessionDetails)v;
                            _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionDetails";
                            break;
                        case 1:
                            _instance.RequestResult = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer)v;
                            _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                            break;
                    }
                }
                catch(global::System.InvalidCastException)
                {
                    global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private PingResult _instance;
            private int _member;
            private string _typeId;
        }
    
        /// <summary>
        /// Must stay in ascending ordinal order because ice_isA binary-searches it, and entry 0
        /// must remain this class's own id because ice_id and ice_staticId return that entry.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = new string[]
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::PingResult",
            "::Ice::Object"
        };
        
        /// <summary>
        /// Writes the type id first so the receiver can choose the class, then one slice holding
        /// the two references in the order SessionDetailsResponse, RequestResult, and finally the
        /// base slice.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // writeObject records a reference rather than writing the fields of the referenced
            // instance inline, which is why the reading side has to go through a patcher instead
            // of a direct assignment.
            os__.writeObject(SessionDetailsResponse);
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }
        
        /// <summary>
        /// rid__ says whether the type id is still unread. A caller that has already consumed the
        /// id to pick the class passes false, and the id is skipped here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // The patchers get member numbers 0 and 1 in the same order that write__ emitted the
            // references; each field is set whenever the stream delivers that instance.
            is__.readObject(new PingResult.Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionDetails", this, 0));
            is__.readObject(new PingResult.Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            is__.endReadSlice();
            // Passes true so the base reads the type id that base.write__ placed in front of its
            // own slice.
            base.read__(is__, true);
        }
        
        /// <summary>
        /// Mirror of the BasicStream writer for the public stream API, with startSlice/endSlice in
        /// place of startWriteSlice/endWriteSlice; both writers must emit identical content so
        /// either reader can decode it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(SessionDetailsResponse);
            outS__.writeObject(RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }
        
        /// <summary>
        /// Mirror of the BasicStream reader; the rid__ handling, the patcher member numbers and the
        /// field order must match the writer above.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new PingResult.Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionDetails", this, 0));
            inS__.readObject(new PingResult.Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }

    /// <summary>
    /// Carries a GetServantVersionsResult as a top-level value over the public stream API. Writing
    /// is a static one-liner, but reading needs an instance, because the decoded object is
    /// collected by a ParamPatcher that this object owns.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetServantVersionsResultHelper
    {
        public GetServantVersionsResultHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher is created with this class's type id and holds the decoded object until
            // value is asked for.
            _pp = new global::IceInternal.ParamPatcher<GetServantVersionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServantVersionsResult");
        }

        public static void write(global::Ice.OutputStream outS__, GetServantVersionsResult v__)
        {
            // Only an object reference goes out here, as for class-typed fields inside the classes
            // themselves.
            outS__.writeObject(v__);
        }

        /// <summary>
        /// Only hands the patcher to the stream. The object can be delivered later, so value should
        /// be read only after the stream has finished resolving class instances.
        /// </summary>
        public void read()
        {
            _in.readObject(_pp);
        }

        /// <summary>
        /// Casts whatever the patcher currently holds, so it is meaningful only after read has been
        /// called and the instance has been delivered.
        /// </summary>
        public GetServantVersionsResult value
        {
            get
            {
                return (GetServantVersionsResult)_pp.value;
            }
        }

        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<GetServantVersionsResult> _pp;
    }
    
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class GetServantVersionsResult : global::Ice.ObjectImpl
    {
        /// <summary>
        /// Written inline as a string and read back in the same position, before the dictionary.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string CommunicationLayerVersion;
    
        /// <summary>
        /// Marshaled through StringDictionaryHelper in both stream forms; read__ replaces this
        /// field with the decoded dictionary instead of merging into an existing one.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.Dictionary<string, string> ServantVersions;
    
        /// <summary>
        /// The only class-typed member of this class, so its Patcher__ needs no member number.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer RequestResult;
    
    
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetServantVersionsResult()
            : base()
        {
        }
    
        /// <summary>
        /// Stores the given references as they are; the dictionary is shared with the caller, not
        /// copied.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetServantVersionsResult(
            string CommunicationLayerVersion, 
            global::System.Collections.Generic.Dictionary<string, string> ServantVersions, 
            global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer RequestResult)
        {
            this.CommunicationLayerVersion = CommunicationLayerVersion;
            this.ServantVersions = ServantVersions;
            this.RequestResult = RequestResult;
        }
    
        /// <summary>
        /// Binary search over the two ordered ids, for example returning true for "::Ice::Object"
        /// and false for any id that is not listed.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s,
                                                     global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s,
                                                     global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }
        
        /// <summary>
        /// Hands out the shared static array, so callers must not modify it.
        /// </summary>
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
        
        /// <summary>
        /// Because RequestResult is the only class-typed field here, there is no member switch:
        /// every patch call assigns that field.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : global::IceInternal.Patcher<GetServantVersionsResult>
        {
            internal Patcher__(string type, global::Ice.ObjectImpl instance)
                : base(type)
            {
                _instance = (GetServantVersionsResult)instance;
            }

            /// <summary>
            /// A cast failure is turned into an Ice exception carrying the received object's type
            /// id.
            /// </summary>
            public override void patch(global::Ice.Object v)
            {
                try
                {
                    _instance.RequestResult = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                }
                catch(global::System.InvalidCastException)
                {
                    global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private GetServantVersionsResult _instance;
            private string _typeId;
        }
    
        /// <summary>
        /// Kept in ordinal order with this class's own id first, for the binary search in ice_isA
        /// and for the entry-0 lookups.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = new string[]
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServantVersionsResult",
            "::Ice::Object"
        };
        
        /// <summary>
        /// Wire order is the version string, the string dictionary, the result reference, then the
        /// base slice; both read__ overloads consume the data in exactly this order.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(CommunicationLayerVersion);
            StringDictionaryHelper.write(os__, ServantVersions);
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            CommunicationLayerVersion = is__.readString();
            ServantVersions = StringDictionaryHelper.read(is__);
            // Unlike the two fields above, which are set immediately, RequestResult is assigned
            // through the patcher whenever the instance is delivered.
            is__.readObject(new GetServantVersionsResult.Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }
        
        /// <summary>
        /// Public-stream mirror of the writer above; the three fields must stay in the same order.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(CommunicationLayerVersion);
            StringDictionaryHelper.write(outS__, ServantVersions);
            outS__.writeObject(RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }
        
        /// <summary>
        /// Public-stream mirror of the reader above, including skipping the type id when rid__ is
        /// false.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            CommunicationLayerVersion = inS__.readString();
            ServantVersions = StringDictionaryHelper.read(inS__);
            inS__.readObject(new GetServantVersionsResult.Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }
    
    /// <summary>
    /// Carries a SessionProxyRequest as a top-level value over the public stream API, using the
    /// same read-then-value sequence as the other helpers here.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SessionProxyRequestHelper
    {
        public SessionProxyRequestHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher is created with the SessionProxyRequest type id and holds the decoded
            // request.
            _pp = new global::IceInternal.ParamPatcher<SessionProxyRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionProxyRequest");
        }

        public static void write(global::Ice.OutputStream outS__, SessionProxyRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            // The request may be delivered after this returns, so value should be read only once
            // the stream has resolved its class instances.
            _in.readObject(_pp);
        }

        public SessionProxyRequest value
        {
            get
            {
                // Casts whatever the patcher holds at the time of the call.
                return (SessionProxyRequest)_pp.value;
            }
        }

        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<SessionProxyRequest> _pp;
    }
    
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class SessionProxyRequest : global::Ice.ObjectImpl
    {
        /// <summary>
        /// Plain int, written and read as is; neither side checks its range or meaning.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int ClientType;
    
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string FrameworkVersion;
    
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string SoftwareVersion;
    
        /// <summary>
        /// Class-typed, so on read it is filled in through Patcher__ rather than in sequence with
        /// the neighbouring fields.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public AuthenticationCredentials CredentialsInformation;
    
        /// <summary>
        /// Plain int read between the credential reference and Duration; its position in the slice
        /// is fixed by write__.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int EventingMode;
    
        /// <summary>
        /// Kept as a string on the wire; no parsing or format check happens here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string Duration;
    
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int Count;
    
        /// <summary>
        /// The BasicStream writer sends a null list with count 0, so the receiver cannot tell a
        /// null list from an empty one.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<string> EventsToSubscribe;
    
    
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SessionProxyRequest()
            : base()
        {
        }
    
        /// <summary>
        /// Stores all eight values as given; the credentials object and the event list are shared
        /// with the caller.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SessionProxyRequest(
            int ClientType, 
            string FrameworkVersion, 
            string SoftwareVersion, 
            AuthenticationCredentials CredentialsInformation, 
            int EventingMode, 
            string Duration, 
            int Count, 
            global::System.Collections.Generic.List<string> EventsToSubscribe)
        {
            this.ClientType = ClientType;
            this.FrameworkVersion = FrameworkVersion;
            this.SoftwareVersion = SoftwareVersion;
            this.CredentialsInformation = CredentialsInformation;
            this.EventingMode = EventingMode;
            this.Duration = Duration;
            this.Count = Count;
            this.EventsToSubscribe = EventsToSubscribe;
        }
    
        /// <summary>
        /// Same ordered binary search as the other classes; the Current overload below gives the
        /// same answer.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s,
                                                     global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s,
                                                     global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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
        
        /// <summary>
        /// CredentialsInformation is the only class-typed field, so every patch call targets it and
        /// no member number is needed.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : global::IceInternal.Patcher<SessionProxyRequest>
        {
            internal Patcher__(string type, global::Ice.ObjectImpl instance)
                : base(type)
            {
                _instance = (SessionProxyRequest)instance;
            }

            /// <summary>
            /// A received object that is not AuthenticationCredentials fails the cast and is
            /// reported as an Ice exception carrying its actual type id.
            /// </summary>
            public override void patch(global::Ice.Object v)
            {
                try
                {
                    _instance.CredentialsInformation = (AuthenticationCredentials)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AuthenticationCredentials";
                }
                catch(global::System.InvalidCastException)
                {
                    global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private SessionProxyRequest _instance;
            private string _typeId;
        }
    
        /// <summary>
        /// Ordinal order with the own id first is required by ice_isA's binary search and by the
        /// entry-0 lookups.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = new string[]
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionProxyRequest",
            "::Ice::Object"
        };
        
        /// <summary>
        /// Eight fields in fixed order: ClientType, FrameworkVersion, SoftwareVersion, the
        /// credential reference, EventingMode, Duration, Count, then EventsToSubscribe. Inserting a
        /// field anywhere means changing all four marshaling methods in the same way.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(ClientType);
            os__.writeString(FrameworkVersion);
            os__.writeString(SoftwareVersion);
            os__.writeObject(CredentialsInformation);
            os__.writeInt(EventingMode);
            os__.writeString(Duration);
            os__.writeInt(Count);
            // The element count is passed separately from the list. For example, a list of two
            // names is written with count 2, while a null list is written with count 0.
            os__.writeStringSeq(EventsToSubscribe == null ? 0 : EventsToSubscribe.Count, EventsToSubscribe);
            os__.endWriteSlice();
            base.write__(os__);
        }
        
        /// <summary>
        /// Reads the eight fields back in the writer's order; only the credentials are deferred to
        /// the patcher.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            ClientType = is__.readInt();
            FrameworkVersion = is__.readString();
            SoftwareVersion = is__.readString();
            is__.readObject(new SessionProxyRequest.Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AuthenticationCredentials", this));
            EventingMode = is__.readInt();
            Duration = is__.readString();
            Count = is__.readInt();
            // Fills the field through an out parameter, replacing any list that was there before.
            is__.readStringSeq(out EventsToSubscribe);
            is__.endReadSlice();
            base.read__(is__, true);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeInt(ClientType);
            outS__.writeString(FrameworkVersion);
            outS__.writeString(SoftwareVersion);
            outS__.writeObject(CredentialsInformation);
            outS__.writeInt(EventingMode);
            outS__.writeString(Duration);
            outS__.writeInt(Count);
            // The public writer takes an array, so the list is copied with ToArray; a null list is
            // passed on as null.
            outS__.writeStringSeq(EventsToSubscribe == null ? null : EventsToSubscribe.ToArray());
            outS__.endSlice();
            base.write__(outS__);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            ClientType = inS__.readInt();
            FrameworkVersion = inS__.readString();
            SoftwareVersion = inS__.readString();
            inS__.readObject(new SessionProxyRequest.Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AuthenticationCredentials", this));
            EventingMode = inS__.readInt();
            Duration = inS__.readString();
            Count = inS__.readInt();
            // Wraps the decoded array in a new List, so the field holds its own list rather than
            // the array returned by the stream.
            EventsToSubscribe = new global::System.Collections.Generic.List<string>(inS__.readStringSeq());
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }

    /// <summary>
    /// Carries a GetAllServantResult as a top-level value over the public stream API, following the
    /// same read-then-value sequence as the helpers above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetAllServantResultHelper
    {
        public GetAllServantResultHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher is created with the GetAllServantResult type id and keeps the decoded
            // instance.
            _pp = new global::IceInternal.ParamPatcher<GetAllServantResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetAllServantResult");
        }

        public static void write(global::Ice.OutputStream outS__, GetAllServantResult v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public GetAllServantResult value
        {
            get
            {
                // Casts whatever the patcher holds, so it is meaningful only after read and the
                // stream's delivery of the instance.
                return (GetAllServantResult)_pp.value;
            }
        }

        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<GetAllServantResult> _pp;
    }
    
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class GetAllServantResult : global::Ice.ObjectImpl
    {
        /// <summary>
        /// The proxy fields are not class instances. They are written and read inline through their
        /// PrxHelper types, so none of them passes through Patcher__.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ServerServantPrx ServerServantProxy;
    
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public DataAccessServantPrx DataAccessServantProxy;
    
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResourceTransferServantPrx ResourceTransferServantProxy;
    
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public AutomationServantPrx AutomationServantProxy;
    
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public DeviceServantPrx DeviceServantProxy;
    
        /// <summary>
        /// The only class-typed member of this class, delivered through Patcher__ after the proxies
        /// have already been read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer RequestResult;
    
    
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetAllServantResult()
            : base()
        {
        }
    
        /// <summary>
        /// Stores the five proxies and the result reference as given, without checking any of them.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetAllServantResult(
            ServerServantPrx ServerServantProxy, 
            DataAccessServantPrx DataAccessServantProxy, 
            ResourceTransferServantPrx ResourceTransferServantProxy, 
            AutomationServantPrx AutomationServantProxy, 
            DeviceServantPrx DeviceServantProxy, 
            global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer RequestResult)
        {
            this.ServerServantProxy = ServerServantProxy;
            this.DataAccessServantProxy = DataAccessServantProxy;
            this.ResourceTransferServantProxy = ResourceTransferServantProxy;
            this.AutomationServantProxy = AutomationServantProxy;
            this.DeviceServantProxy = DeviceServantProxy;
            this.RequestResult = RequestResult;
        }
    
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s,
                                                     global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s,
                                                     global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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
        
        /// <summary>
        /// A single class-typed field means there is no member switch: every patch call assigns
        /// RequestResult.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : global::IceInternal.Patcher<GetAllServantResult>
        {
            internal Patcher__(string type, global::Ice.ObjectImpl instance)
                : base(type)
            {
                _instance = (GetAllServantResult)instance;
            }

            /// <summary>
            /// A wrong class fails the cast and is reported through the Ice exception helper with
            /// the received object's type id.
            /// </summary>
            public override void patch(global::Ice.Object v)
            {
                try
                {
                    _instance.RequestResult = (global::Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                }
                catch(global::System.InvalidCastException)
                {
                    global::IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private GetAllServantResult _instance;
            private string _typeId;
        }
    
        /// <summary>
        /// Ordered for binary search, with this class's own id at index 0.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ = new string[]
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetAllServantResult",
            "::Ice::Object"
        };
        
        /// <summary>
        /// Five proxies in fixed order followed by the result reference. The BasicStream form calls
        /// each helper's write__/read__ methods, while the public-stream form below calls
        /// write/read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            ServerServantPrxHelper.write__(os__, ServerServantProxy);
            DataAccessServantPrxHelper.write__(os__, DataAccessServantProxy);
            ResourceTransferServantPrxHelper.write__(os__, ResourceTransferServantProxy);
            AutomationServantPrxHelper.write__(os__, AutomationServantProxy);
            DeviceServantPrxHelper.write__(os__, DeviceServantProxy);
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // Proxies are decoded immediately and in the writer's order; only RequestResult waits
            // for the patcher.
            ServerServantProxy = ServerServantPrxHelper.read__(is__);
            DataAccessServantProxy = DataAccessServantPrxHelper.read__(is__);
            ResourceTransferServantProxy = ResourceTransferServantPrxHelper.read__(is__);
            AutomationServantProxy = AutomationServantPrxHelper.read__(is__);
            DeviceServantProxy = DeviceServantPrxHelper.read__(is__);
            is__.readObject(new GetAllServantResult.Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            // Public-stream mirror of the writer above; the proxy order must stay identical
            // between the two forms.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            ServerServantPrxHelper.write(outS__, ServerServantProxy);
            DataAccessServantPrxHelper.write(outS__, DataAccessServantProxy);
            ResourceTransferServantPrxHelper.write(outS__, ResourceTransferServantProxy);
            AutomationServantPrxHelper.write(outS__, AutomationServantProxy);
            DeviceServantPrxHelper.write(outS__, DeviceServantProxy);
            outS__.writeObject(RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            // Decodes the proxies in the same order as both writers, then registers the patcher
            // for the result reference.
            ServerServantProxy = ServerServantPrxHelper.read(inS__);
            DataAccessServantProxy = DataAccessServantPrxHelper.read(inS__);
            ResourceTransferServantProxy = ResourceTransferServantPrxHelper.read(inS__);
            AutomationServantProxy = AutomationServantPrxHelper.read(inS__);
            DeviceServantProxy = DeviceServantPrxHelper.read(inS__);
            inS__.readObject(new GetAllServantResult.Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }

    /// <summary>
    /// Same pattern as the other helpers, for GetServerServantResult values: a static write, then
    /// read followed by value on an instance bound to one input stream.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetServerServantResultHelper
    {
        public GetServerServantResultHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher is created with the GetServerServantResult type id and keeps the decoded
            // instance for value.
            _pp = new global::IceInternal.ParamPatcher<GetServerServantResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServerServantResult");
        }

        public static void write(global::Ice.OutputStream outS__, GetServerServantResult v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            // Only registers the patcher with the stream; the object can arrive once the stream
            // resolves its class instances.
            _in.readObject(_pp);
        }

        public GetServerServantResult value
        {
            get
            {
                // Casts whatever the patcher holds to GetServerServantResult at the time of the
                // call.
                return (GetServerServantResult)_pp.value;
            }
        }

        private global::Ice.InputStream _in;
        private global::IceInternal.ParamPatcher<GetServerServantResult> _pp;
    }    
}
