/*
 * Defines Ice class types for a session record and for three result types that pair session or
 * event data with a ResultContainer, plus helper classes that read and write these results as Ice
 * objects through a stream. Each class keeps its data in public fields and answers Ice type
 * queries from a static, sorted ids__ array. Each class encodes itself by writing its type id,
 * then one slice of fields in declared order, then calling the Ice.ObjectImpl base; every read
 * method consumes the same items in the same order. Two stream APIs are handled side by side: the
 * internal BasicStream and the public OutputStream/InputStream. Fields and list elements that hold
 * other Ice classes are not assigned on the spot but through patcher objects that the stream calls
 * with the decoded instance. A helper is used by building it over an InputStream, calling read,
 * and only then taking value.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;

    /// <summary>
    /// Holds one session's descriptive values as public fields with no validation; the dates and
    /// Duration are kept as strings and are not parsed anywhere in this class.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class SessionData : Ice.ObjectImpl
    {
        #region Slice data members

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string SessionId;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string CreationDate;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string LastPingDate;

        /// <summary>
        /// Carried as a plain int; any value passes through encode and decode unchanged.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int ClientType;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string FrameworkVersion;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string SoftwareVersion;

        /// <summary>
        /// May be null; the two write paths handle null differently, see write__ below.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<string> EventsToSubscribe;

        /// <summary>
        /// Like ClientType, an int written and read as is, with no range check here.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int EventingMode;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int NumberOfEvents;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string Duration;

        #endregion

        #region Constructors

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SessionData()
        {
        }

        /// <summary>
        /// Each argument is stored as given, so the list passed in is the same object the instance
        /// holds, not a copy.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SessionData(string SessionId, string CreationDate, string LastPingDate, int ClientType, string FrameworkVersion, string SoftwareVersion, global::System.Collections.Generic.List<string> EventsToSubscribe, int EventingMode, int NumberOfEvents, string Duration)
        {
            this.SessionId = SessionId;
            this.CreationDate = CreationDate;
            this.LastPingDate = LastPingDate;
            this.ClientType = ClientType;
            this.FrameworkVersion = FrameworkVersion;
            this.SoftwareVersion = SoftwareVersion;
            this.EventsToSubscribe = EventsToSubscribe;
            this.EventingMode = EventingMode;
            this.NumberOfEvents = NumberOfEvents;
            this.Duration = Duration;
        }

        #endregion

        #region Implementation of Ice::Object

        #region Slice type-related members

        /// <summary>
        /// Must stay sorted in ordinal order because ice_isA binary-searches it; "::Braroren::..."
        /// sorts before "::Ice::Object" since 'B' comes before 'I'. The first entry is this class's
        /// own id, which ice_id and ice_staticId return.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionData",
            "::Ice::Object"
        };

        /// <summary>
        /// Binary search returns a non-negative index only on an exact ordinal match:
        /// "::Ice::Object" is found at index 1, so the result is true, while any unlisted id yields
        /// a negative value and false.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Same lookup as the overload above; the Current argument is not used.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, global::IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Returns the shared static array itself, so callers must not change its entries, or every
        /// instance's type answers and the sort order that ice_isA relies on would change.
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

        /// <summary>
        /// Static so the id is available without an instance; write__ uses it as the type id that
        /// precedes the slice.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public new static string ice_staticId()
        {
            return ids__[0];
        }

        #endregion

        #region Marshaling support

        /// <summary>
        /// Writes the type id, then this class's slice with the ten fields in declared order, then
        /// hands the stream to the base. read__ consumes exactly this sequence, so adding or
        /// reordering a field means changing all four marshaling methods at the same position.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(this.SessionId);
            os__.writeString(this.CreationDate);
            os__.writeString(this.LastPingDate);
            os__.writeInt(this.ClientType);
            os__.writeString(this.FrameworkVersion);
            os__.writeString(this.SoftwareVersion);
            // A null list is written with count 0, so null and an empty list produce the same
            // bytes and cannot be told apart after reading.
            os__.writeStringSeq(this.EventsToSubscribe == null ? 0 : this.EventsToSubscribe.Count, this.EventsToSubscribe);
            os__.writeInt(this.EventingMode);
            os__.writeInt(this.NumberOfEvents);
            os__.writeString(this.Duration);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// rid__ tells whether the type id is still in the stream: true means it is read and
        /// skipped here, false means the caller has already consumed it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            // The reads below must follow the field order of write__ exactly; one mismatch shifts
            // every later value.
            is__.startReadSlice();
            this.SessionId = is__.readString();
            this.CreationDate = is__.readString();
            this.LastPingDate = is__.readString();
            this.ClientType = is__.readInt();
            this.FrameworkVersion = is__.readString();
            this.SoftwareVersion = is__.readString();
            // Filled through an out parameter, so the field is replaced by whatever list the
            // stream produces.
            is__.readStringSeq(out this.EventsToSubscribe);
            this.EventingMode = is__.readInt();
            this.NumberOfEvents = is__.readInt();
            this.Duration = is__.readString();
            is__.endReadSlice();
            // Passes true because the base slice is preceded by its own type id in the encoding
            // written by write__.
            base.read__(is__, true);
        }

        /// <summary>
        /// Same layout as the BasicStream overload, using the public OutputStream API.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(this.SessionId);
            outS__.writeString(this.CreationDate);
            outS__.writeString(this.LastPingDate);
            outS__.writeInt(this.ClientType);
            outS__.writeString(this.FrameworkVersion);
            outS__.writeString(this.SoftwareVersion);
            // Passes null straight through for a null list; otherwise ToArray makes a snapshot
            // copy of the current entries.
            outS__.writeStringSeq(this.EventsToSubscribe == null ? null : this.EventsToSubscribe.ToArray());
            outS__.writeInt(this.EventingMode);
            outS__.writeInt(this.NumberOfEvents);
            outS__.writeString(this.Duration);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Mirror of the OutputStream write__ above; rid__ has the same meaning as in the
        /// BasicStream overload.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            this.SessionId = inS__.readString();
            this.CreationDate = inS__.readString();
            this.LastPingDate = inS__.readString();
            this.ClientType = inS__.readInt();
            this.FrameworkVersion = inS__.readString();
            this.SoftwareVersion = inS__.readString();
            // Always stores a fresh List built from the array the stream returns, so the field
            // never shares storage with the stream's result.
            this.EventsToSubscribe = new global::System.Collections.Generic.List<string>(inS__.readStringSeq());
            this.EventingMode = inS__.readInt();
            this.NumberOfEvents = inS__.readInt();
            this.Duration = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        #endregion

        #endregion
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;

    /// <summary>
    /// Reads or writes one GetSessionDataResult as an Ice object. For reading, construct it over
    /// the stream, call read, and then take value; the instance is delivered through the patcher,
    /// not returned by read.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetSessionDataResultHelper
    {
        private global::Ice.InputStream _in;
        /// <summary>
        /// Receives the decoded GetSessionDataResult; the id string given to it names the type
        /// expected at this position.
        /// </summary>
        private IceInternal.ParamPatcher<GetSessionDataResult> _pp;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetSessionDataResultHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetSessionDataResult>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSessionDataResult");
        }

        /// <summary>
        /// Static because writing needs no helper state; the whole result goes out as one object
        /// reference.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static void write(global::Ice.OutputStream outS__, GetSessionDataResult v__)
        {
            outS__.writeObject(v__);
        }

        /// <summary>
        /// Hands the patcher to the stream, which stores the decoded instance in it; value reflects
        /// that instance only after the stream has called the patcher.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public void read()
        {
            _in.readObject(_pp);
        }

        /// <summary>
        /// Returns whatever the patcher holds, so read must have run first.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetSessionDataResult value
        {
            get
            {
                return _pp.value;
            }
        }
    }

    /// <summary>
    /// Pairs one SessionData with a ResultContainer. Both fields are Ice class references, so they
    /// are written as object references with writeObject rather than as inline fields.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class GetSessionDataResult : Ice.ObjectImpl
    {
        #region Slice data members

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public SessionData SessionDataResponse;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResultContainer RequestResult;

        #endregion

        #region Implementation of Ice::Object

        #region Slice type-related members

        /// <summary>
        /// Sorted for ice_isA as in SessionData: "::Braroren::..." precedes "::Ice::Object".
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSessionDataResult",
            "::Ice::Object"
        };

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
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
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public new static string ice_staticId()
        {
            return ids__[0];
        }

        #endregion

        #region Marshaling support

        /// <summary>
        /// Writes the two references in the order SessionDataResponse, RequestResult; the read
        /// methods expect that order.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(this.SessionDataResponse);
            os__.writeObject(this.RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Does not assign the fields directly; each readObject gets a Patcher__ whose member index
        /// says which field to fill once the object is available.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // Index 0 targets SessionDataResponse and index 1 targets RequestResult, matching the
            // switch in Patcher__.patch.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionData", this, 0));
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(this.SessionDataResponse);
            outS__.writeObject(this.RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Same sequence as the BasicStream read__ above, on the public InputStream API.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionData", this, 0));
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this, 1));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Callback the stream uses to hand a decoded object back; it stores the object into one
        /// field of the owning GetSessionDataResult, chosen by _member.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<GetSessionDataResult>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance, int member) : base(type)
            {
                // The owner arrives typed as Ice.ObjectImpl and is cast at once, so passing an
                // object of another class fails here with InvalidCastException, before any
                // patching.
                _instance = (GetSessionDataResult)instance;
                _member = member;
            }
            
            /// <summary>
            /// Casts v to the field's type and assigns it; for example, member 1 with a
            /// ResultContainer sets RequestResult. A member value other than 0 or 1 matches no case
            /// and assigns nothing.
            /// </summary>
            public override void patch(Ice.Object v)
            {
                try
                {
                    switch(_member)
                    {
                    case 0:
                        _instance.SessionDataResponse = (SessionData)v;
                        _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionData";
                        break;
                    case 1:
                        _instance.RequestResult = (ResultContainer)v;
                        _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                        break;
                    }
                }
                catch(InvalidCastException)
                {
                    // When the cast fails, _typeId and the received object's ice_id are handed to
                    // IceInternal.Ex.throwUOE.
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private GetSessionDataResult _instance;
            /// <summary>
            /// Set by the constructor to 0 or 1 by the read__ methods of this class.
            /// </summary>
            private int _member;
            private string _typeId;
        }
        #endregion

        #region Constructors

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetSessionDataResult()
        {
        }

        /// <summary>
        /// Stores both references as given; neither is copied or checked for null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetSessionDataResult(SessionData SessionDataResponse, ResultContainer RequestResult)
        {
            this.SessionDataResponse = SessionDataResponse;
            this.RequestResult = RequestResult;
        }

        #endregion
        #endregion
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;

    /// <summary>
    /// Same pattern as GetSessionDataResultHelper, for GetSessionsDataResult: construct over a
    /// stream, call read, then take value.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetSessionsDataResultHelper
    {
        private global::Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetSessionsDataResult> _pp;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetSessionsDataResultHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetSessionsDataResult>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSessionsDataResult");
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static void write(global::Ice.OutputStream outS__, GetSessionsDataResult v__)
        {
            outS__.writeObject(v__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public void read()
        {
            _in.readObject(_pp);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetSessionsDataResult value
        {
            get
            {
                return _pp.value;
            }
        }
    }

    /// <summary>
    /// Carries a list of SessionData records together with a ResultContainer; the list is written
    /// as a counted run of object references.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class GetSessionsDataResult : Ice.ObjectImpl
    {
        #region Slice data members

        /// <summary>
        /// May be null when written; a read always replaces it with a new list.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<SessionData> SessionsDataResponse;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResultContainer RequestResult;

        #endregion

        #region Implementation of Ice::Object

        #region Slice type-related members

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSessionsDataResult",
            "::Ice::Object"
        };

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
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
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public new static string ice_staticId()
        {
            return ids__[0];
        }

        #endregion

        #region Marshaling support

        /// <summary>
        /// Writes a size and then one object reference per element. A list of 3 writes size 3
        /// followed by three references; a null list writes only size 0, so it reads back as an
        /// empty list, not null.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            if(this.SessionsDataResponse == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(this.SessionsDataResponse.Count);
                for(int i = 0; i < this.SessionsDataResponse.Count; i++)
                {
                    os__.writeObject(this.SessionsDataResponse[i]);
                }
            }
            os__.writeObject(this.RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // The count read here becomes the new list's initial capacity and the loop's bound, so
            // the list object exists before any element is decoded.
            int szSessionsDataResponse__ = is__.readAndCheckSeqSize(4);
            SessionsDataResponse = new global::System.Collections.Generic.List<SessionData>(szSessionsDataResponse__);
            for(int SessionsDataResponse_tmp__ = 0; SessionsDataResponse_tmp__ < szSessionsDataResponse__; SessionsDataResponse_tmp__++)
            {
                // Each element gets its own ListPatcher holding the list and index i, so an object
                // the stream supplies later is put at that index.
                IceInternal.ListPatcher<SessionData> SessionsDataResponse____h462B5C6_ListPatcher = new IceInternal.ListPatcher<SessionData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionData", 
                                 this.SessionsDataResponse, SessionsDataResponse_tmp__);
                is__.readObject(SessionsDataResponse____h462B5C6_ListPatcher);
            }
            // This Patcher__ takes no member index because RequestResult is the only single class
            // field to fill.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(this.SessionsDataResponse == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(this.SessionsDataResponse.Count);
                for(int i = 0; i < this.SessionsDataResponse.Count; i++)
                {
                    outS__.writeObject(this.SessionsDataResponse[i]);
                }
            }
            outS__.writeObject(this.RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Same layout as the BasicStream read__ above, using the InputStream API, and with the
        /// same ordering requirement relative to write__.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(global::Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            int szSessionsDataResponse__ = inS__.readAndCheckSeqSize(4);
            SessionsDataResponse = new global::System.Collections.Generic.List<SessionData>(szSessionsDataResponse__);
            for(int SessionsDataResponse_tmp__ = 0; SessionsDataResponse_tmp__ < szSessionsDataResponse__; SessionsDataResponse_tmp__++)
            {
                IceInternal.ListPatcher<SessionData> SessionsDataResponse____h462B5C6_ListPatcher = new IceInternal.ListPatcher<SessionData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionData", 
                                 this.SessionsDataResponse, SessionsDataResponse_tmp__);
                inS__.readObject(SessionsDataResponse____h462B5C6_ListPatcher);
            }
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Single-purpose patcher: whatever object it receives is cast to ResultContainer and
        /// stored in RequestResult.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<GetSessionsDataResult>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
            {
                _instance = (GetSessionsDataResult)instance;
            }
            
            /// <summary>
            /// A successful cast assigns the field; a failed cast lands in the catch block and goes
            /// to throwUOE.
            /// </summary>
            public override void patch(Ice.Object v)
            {
                try
                {
                    _instance.RequestResult = (ResultContainer)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                }
                catch(InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private GetSessionsDataResult _instance;
            private string _typeId;
        }
        #endregion

        #region Constructors

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetSessionsDataResult()
        {
        }

        /// <summary>
        /// Stores the list reference as given, so later changes to the caller's list are visible
        /// through this instance.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetSessionsDataResult(global::System.Collections.Generic.List<SessionData> SessionsDataResponse, ResultContainer RequestResult)
        {
            this.SessionsDataResponse = SessionsDataResponse;
            this.RequestResult = RequestResult;
        }

        #endregion
        #endregion
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetPendingEventsResultHelper
    {
        private global::Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetPendingEventsResult> _pp;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetPendingEventsResultHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetPendingEventsResult>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetPendingEventsResult");
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static void write(global::Ice.OutputStream outS__, GetPendingEventsResult v__)
        {
            outS__.writeObject(v__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public void read()
        {
            _in.readObject(_pp);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetPendingEventsResult value
        {
            get
            {
                return _pp.value;
            }
        }
    }

    /// <summary>
    /// Carries a list of ServerEvent objects and a ResultContainer; its encoding has the same shape
    /// as GetSessionsDataResult, with ServerEvent elements.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class GetPendingEventsResult : Ice.ObjectImpl
    {
        #region Slice data members

        /// <summary>
        /// A null Events list is written as size 0 and therefore reads back as an empty list.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<ServerEvent> Events;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResultContainer RequestResult;

        #endregion

        #region Implementation of Ice::Object

        #region Slice type-related members

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetPendingEventsResult",
            "::Ice::Object"
        };

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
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
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override string ice_id(global::Ice.Current current__)
        {
            return ids__[0];
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public new static string ice_staticId()
        {
            return ids__[0];
        }

        #endregion

        #region Marshaling support

        /// <summary>
        /// Size first, then each event as an object reference, then RequestResult, then the base;
        /// the read methods expect this exact order.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            if(this.Events == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(this.Events.Count);
                for(int i = 0; i < this.Events.Count; i++)
                {
                    os__.writeObject(this.Events[i]);
                }
            }
            os__.writeObject(this.RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // Reads the event count, creates the list with that capacity, and queues one
            // ListPatcher per index so each decoded ServerEvent lands at its position.
            int szEvents__ = is__.readAndCheckSeqSize(4);
            Events = new global::System.Collections.Generic.List<ServerEvent>(szEvents__);
            for(int Events_tmp__ = 0; Events_tmp__ < szEvents__; Events_tmp__++)
            {
                IceInternal.ListPatcher<ServerEvent> Events____h462B5C6_ListPatcher = new IceInternal.ListPatcher<ServerEvent>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent", 
                                 this.Events, Events_tmp__);
                is__.readObject(Events____h462B5C6_ListPatcher);
            }
            // RequestResult is read after all event references, matching its place in write__.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(global::Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(this.Events == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(this.Events.Count);
                for(int i = 0; i < this.Events.Count; i++)
                {
                    outS__.writeObject(this.Events[i]);
                }
            }
            outS__.writeObject(this.RequestResult);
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
            // Same per-index patching as the BasicStream read__ above; the loop bound comes from
            // the size read just before it.
            int szEvents__ = inS__.readAndCheckSeqSize(4);
            Events = new global::System.Collections.Generic.List<ServerEvent>(szEvents__);
            for(int Events_tmp__ = 0; Events_tmp__ < szEvents__; Events_tmp__++)
            {
                IceInternal.ListPatcher<ServerEvent> Events____h462B5C6_ListPatcher = new IceInternal.ListPatcher<ServerEvent>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent", 
                                 this.Events, Events_tmp__);
                inS__.readObject(Events____h462B5C6_ListPatcher);
            }
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }

        /// <summary>
        /// Fills only RequestResult on the owning GetPendingEventsResult; the events are filled by
        /// the ListPatchers.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<GetPendingEventsResult>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
            {
                _instance = (GetPendingEventsResult)instance;
            }
            
            public override void patch(Ice.Object v)
            {
                try
                {
                    _instance.RequestResult = (ResultContainer)v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                }
                catch(InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private GetPendingEventsResult _instance;
            private string _typeId;
        }
        #endregion

        #region Constructors

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetPendingEventsResult()
        {
        }

        /// <summary>
        /// Both references are stored as given, without copying or null checks.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetPendingEventsResult(global::System.Collections.Generic.List<ServerEvent> Events, ResultContainer RequestResult)
        {
            this.Events = Events;
            this.RequestResult = RequestResult;
        }

        #endregion
        #endregion
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Reads or writes one GetServantProxyRequest as an Ice object, in the same way as the result
    /// helpers above.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetServantProxyRequestHelper
    {
        private global::Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetServantProxyRequest> _pp;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetServantProxyRequestHelper(global::Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetServantProxyRequest>(
                "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServantProxyRequest");
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static void write(global::Ice.OutputStream outS__, GetServantProxyRequest v__)
        {
            // The request goes out as a single object reference; no helper state is used.
            outS__.writeObject(v__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public void read()
        {
            // The decoded request reaches the patcher only when the stream calls it, so value
            // should be read after this call.
            _in.readObject(_pp);
        }
        /// <summary>
        /// Returns the instance the patcher received during read.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetServantProxyRequest value
        {
            get
            {
                return _pp.value;
            }
        }
    }
}
