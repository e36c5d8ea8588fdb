/*
 * Defines the Ice class types that move resources over the communication layer. ResourceData
 * carries a byte payload with a request id, a compression flag and two integers. ResourceResult
 * and ResourceInfoListResult pair a payload or a list of AResourceInfo objects with a
 * ResultContainer. GetResourceRequest and CreateResourceRequest carry an AResourceInfo. Each class
 * marshals its own fields in a fixed order through two parallel write__/read__ pairs, one for the
 * runtime's BasicStream and one for the public Ice.OutputStream/InputStream API, and then hands
 * the stream to its base class. Object-valued fields are not read directly: a nested Patcher__ or
 * a ListPatcher is registered with the stream and fills the field once the referenced instance is
 * decoded, while the Helper classes do the same for a single top-level object.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    /// <summary>
    /// A flat class with no object-valued members, so both read__ overloads assign every field
    /// straight from the stream and need no patcher.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class ResourceData : Ice.ObjectImpl
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public byte[] Data;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string RequestId;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public bool Compressed;

        /// <summary>
        /// TotalSize and Checksum travel as plain 32-bit ints. Nothing here computes them or
        /// compares them with Data, so any agreement between the three is left to whoever fills and
        /// reads the object.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int TotalSize;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public int Checksum;

        /// <summary>
        /// Leaves every field at its default: null array and string, false, and 0. A read__ call
        /// then overwrites all five fields.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResourceData()
        {
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResourceData(byte[] Data, string RequestId, bool Compressed, int TotalSize, int Checksum)
        {
            this.Data = Data;
            this.RequestId = RequestId;
            this.Compressed = Compressed;
            this.TotalSize = TotalSize;
            this.Checksum = Checksum;
        }

        #region Slice type-related members

        /// <summary>
        /// Type ids of this class, most-derived first. ice_isA binary-searches this array, so it
        /// must also stay in ordinal order. '::Braroren…' sorts before '::Ice::Object' because 'B'
        /// (0x42) precedes 'I' (0x49), which satisfies both requirements at once.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceData", 
            "::Ice::Object"
        };

        /// <summary>
        /// Reports whether this object supports type id s by ordinal binary search over ids__,
        /// where a non-negative index means found. For example, '::Ice::Object' is found at index
        /// 1, and any id not listed yields a negative index and false.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Same lookup as the overload above; the Current of a dispatched call is accepted but not
        /// consulted.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Returns the static array itself rather than a copy, so callers must not modify it: it is
        /// the same table ice_isA searches.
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
        /// ice_id, its Current overload and ice_staticId all return ids__[0], the most-derived type
        /// id.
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
        /// 'new' hides the base class's static method of the same name. write__ calls this to tag
        /// the slice with this class's own id.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Writes the type id, then this class's slice with the five fields in declaration order,
        /// then the base part. Fields carry no names on the wire, so read__ must use exactly this
        /// order. Swapping TotalSize and Checksum on one side only would make the reader silently
        /// exchange the two values.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            // The start/end pair brackets this class's fields so the stream can record the slice's
            // extent.
            os__.startWriteSlice();
            os__.writeByteSeq(Data);
            os__.writeString(RequestId);
            os__.writeBool(Compressed);
            os__.writeInt(TotalSize);
            os__.writeInt(Checksum);
            os__.endWriteSlice();
            // The base class's part follows this slice, so the most-derived data comes first in
            // the stream.
            base.write__(os__);
        }

        /// <summary>
        /// Reads back in the same order write__ used. rid__ says whether the type id is still
        /// unread. When it is true the id is read and discarded here; when it is false the caller
        /// has already consumed it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            Data = is__.readByteSeq();
            RequestId = is__.readString();
            Compressed = is__.readBool();
            TotalSize = is__.readInt();
            Checksum = is__.readInt();
            is__.endReadSlice();
            // The base part begins with its own type id, so true is passed for the base to consume
            // it.
            base.read__(is__, true);
        }

        /// <summary>
        /// Same layout as the BasicStream overload, but through the public stream API. Both
        /// overloads must keep the identical field order so either stream type produces the same
        /// encoding.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeByteSeq(Data);
            outS__.writeString(RequestId);
            outS__.writeBool(Compressed);
            outS__.writeInt(TotalSize);
            outS__.writeInt(Checksum);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Counterpart of the BasicStream read__, with the same field order and the same handling
        /// of rid__.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            Data = inS__.readByteSeq();
            RequestId = inS__.readString();
            Compressed = inS__.readBool();
            TotalSize = inS__.readInt();
            Checksum = inS__.readInt();
            inS__.endSlice();
            base.read__(inS__, true);
        }
        #endregion
    }

    /// <summary>
    /// Moves one top-level ResourceResult through a stream. write sends it as an object reference.
    /// Reading happens in two steps: read registers _pp with the stream, and value yields the
    /// instance only after the stream has decoded it and patched _pp.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourceResultHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ResourceResult> _pp;
        public ResourceResultHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ResourceResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceResult");
        }

        public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceResult v__)
        {
            // Static, because writing needs none of the helper's reading state.
            outS__.writeObject(v__);
        }

        public void read()
        {
            // Does not return the object. The stream calls _pp back once the instance has been
            // decoded, which can happen after this method returns.
            _in.readObject(_pp);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceResult value
        {
            get
            {
                // Casts whatever _pp has received. Read this only after the stream has finished
                // patching its pending objects; before that, _pp has not been given the instance.
                return (Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceResult)_pp.value;
            }
        }
    }

    /// <summary>
    /// Pairs a ResourceData payload with a ResultContainer. Both members are Ice objects, so they
    /// travel as references and are read back through Patcher__ using member indexes 0 and 1.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class ResourceResult : Ice.ObjectImpl
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResourceData Resource;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResultContainer RequestResult;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResourceResult()
        {
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResourceResult(ResourceData Resource, ResultContainer RequestResult)
        {
            this.Resource = Resource;
            this.RequestResult = RequestResult;
        }

        #region Slice type-related members

        /// <summary>
        /// '::Braroren…' sorts before '::Ice::Object' here as well, which keeps the binary search
        /// in ice_isA valid.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceResult", 
            "::Ice::Object"
        };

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
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Writes both members as object references in member order: Resource, then RequestResult.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(Resource);
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Each readObject call registers a Patcher__ tagged with a member index: 0 fills Resource
        /// and 1 fills RequestResult. Either field may still be unassigned when read__ returns and
        /// is set only when the stream patches it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // The index passed here must match the case in Patcher__.patch that assigns the same
            // field.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceData",
                                          this, 0));
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer",
                                          this, 1));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Public-stream version of the write above, with the same member order.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(Resource);
            outS__.writeObject(RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Public-stream version of the read above, with the same patcher indexes.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceData",
                                           this, 0));
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer",
                                           this, 1));
            inS__.endSlice();
            base.read__(inS__, true);
        }
        
        /// <summary>
        /// Callback the stream invokes with a decoded object. _member selects which field of
        /// _instance receives it. For example, the patcher built with member 1 casts v to
        /// ResultContainer and stores it in RequestResult.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<ResourceResult>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance, int member) : base(type)
            {
                // The instance handed in must be a ResourceResult, or this cast throws when the
                // patcher is constructed.
                _instance = (ResourceResult) instance;
                _member = member;
            }

            /// <summary>
            /// An InvalidCastException from either assignment is passed to IceInternal.Ex.throwUOE
            /// along with the received object's id from v.ice_id(), so a wrongly typed object
            /// surfaces as an Ice exception.
            /// </summary>
            public override void patch(Ice.Object v)
            {
                try
                {
                    // An index other than 0 or 1 matches no case and assigns nothing.
                    switch(_member)
                    {
                        case 0:
                            _instance.Resource = (ResourceData) v;
                            _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceData";
                            break;
                                                case 1:
                            _instance.RequestResult = (ResultContainer) v;
                            _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                            break;
                                                                    }
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private ResourceResult _instance;
            private int _member;
			private string _typeId;
        }
        #endregion
    }

    /// <summary>
    /// Same two-step pattern as ResourceResultHelper, applied to a top-level GetResourceRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetResourceRequestHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetResourceRequest> _pp;
        public GetResourceRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetResourceRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetResourceRequest");
        }

        public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceRequest value
        {
            get
            {
                return (Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceRequest)_pp.value;
            }
        }
    }

    /// <summary>
    /// Carries an AResourceInfo reference, a compression flag and a request id. Only ResourceInfo
    /// needs a patcher; the bool and the string are read inline.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class GetResourceRequest : Ice.ObjectImpl
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public AResourceInfo ResourceInfo;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public bool Compressed;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public string RequestId;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetResourceRequest()
        {
        }

        /// <summary>
        /// Stores the three arguments as given, without checking any of them.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public GetResourceRequest(AResourceInfo ResourceInfo, bool Compressed, string RequestId)
        {
            this.ResourceInfo = ResourceInfo;
            this.Compressed = Compressed;
            this.RequestId = RequestId;
        }

        #region Slice type-related members

        /// <summary>
        /// Ordinal order again holds, with '::Braroren…' before '::Ice::Object', as ice_isA's
        /// binary search requires.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetResourceRequest", 
            "::Ice::Object"
        };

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
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Slice order is the ResourceInfo reference, then Compressed, then RequestId, and read__
        /// must follow it.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(ResourceInfo);
            os__.writeBool(Compressed);
            os__.writeString(RequestId);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Compressed and RequestId are set directly, but ResourceInfo arrives through Patcher__.
        /// Right after read__ returns, the two plain fields are filled while ResourceInfo may not
        /// be yet.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
                                          this));
            Compressed = is__.readBool();
            RequestId = is__.readString();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Public-stream write with the same three-field order.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(ResourceInfo);
            outS__.writeBool(Compressed);
            outS__.writeString(RequestId);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Public-stream read, with the same split between the patched reference and the inline
        /// fields.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo", 
                                           this));
            Compressed = inS__.readBool();
            RequestId = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }
        
        /// <summary>
        /// There is only one object-valued field, so this patcher needs no member index.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<GetResourceRequest>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
            {
                _instance = (GetResourceRequest) instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    // The cast also accepts any type derived from AResourceInfo. Anything else
                    // throws InvalidCastException and is reported through throwUOE.
                    _instance.ResourceInfo = (AResourceInfo) v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo";
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private GetResourceRequest _instance;
			private string _typeId;
        }
        #endregion
    }

    /// <summary>
    /// Same two-step pattern, applied to a top-level ResourceInfoListResult.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ResourceInfoListResultHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ResourceInfoListResult> _pp;
        public ResourceInfoListResultHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<ResourceInfoListResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceInfoListResult");
        }

        public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceInfoListResult v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceInfoListResult value
        {
            get
            {
                return (Braroren.Open.Common.CommunicationLayer.ContractsV2.ResourceInfoListResult)_pp.value;
            }
        }
    }

    /// <summary>
    /// Holds a list of AResourceInfo objects plus a ResultContainer. The list is sent as a counted
    /// sequence of object references, and each reference is patched into its own slot.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class ResourceInfoListResult : Ice.ObjectImpl
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public System.Collections.Generic.List<AResourceInfo> ResourceInfos;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResultContainer RequestResult;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResourceInfoListResult()
        {
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public ResourceInfoListResult(System.Collections.Generic.List<AResourceInfo> ResourceInfos, ResultContainer RequestResult)
        {
            this.ResourceInfos = ResourceInfos;
            this.RequestResult = RequestResult;
        }

        #region Slice type-related members

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceInfoListResult", 
            "::Ice::Object"
        };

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
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Writes a count, one reference per element, and then RequestResult. A null list is
        /// written as count 0, the same as an empty list, so the reader cannot tell the two apart.
        /// For example, three items produce size 3 followed by three references.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            if(ResourceInfos == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(ResourceInfos.Count);
                for(int ix__ = 0; ix__ < ResourceInfos.Count; ++ix__)
                {
                    os__.writeObject(ResourceInfos[ix__]);
                }
            }
            os__.writeObject(RequestResult);
            os__.endWriteSlice();
            base.write__(os__);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // Reads the element count. 4 is passed as the minimum encoded size of one element so
            // the stream can check the count against the bytes remaining before the list is
            // allocated.
            int szx__ = is__.readAndCheckSeqSize(4);
            // The reader always creates a new list, so after reading ResourceInfos is never null,
            // even when the sender had null. szx__ sets only the initial capacity.
            ResourceInfos = new System.Collections.Generic.List<AResourceInfo>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                // One ListPatcher per element, each bound to index ix__, so every decoded object
                // is placed at its own position in ResourceInfos.
                IceInternal.ListPatcher<AResourceInfo> Patcher__ = new IceInternal.ListPatcher<AResourceInfo>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo", ResourceInfos, ix__);
                is__.readObject(Patcher__);
            }
            // The class's own Patcher__ handles only RequestResult; list elements never pass
            // through it.
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer",
                                          this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Public-stream write with the same null-as-zero rule for the list.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(ResourceInfos == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(ResourceInfos.Count);
                for(int ix__ = 0; ix__ < ResourceInfos.Count; ++ix__)
                {
                    outS__.writeObject(ResourceInfos[ix__]);
                }
            }
            outS__.writeObject(RequestResult);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Public-stream read, matching the BasicStream version step for step.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            // The same minimum element size of 4 is used for the count check on this path.
            int szx__ = inS__.readAndCheckSeqSize(4);
            ResourceInfos = new System.Collections.Generic.List<AResourceInfo>(szx__);
            for(int ix__ = 0; ix__ < szx__; ++ix__)
            {
                IceInternal.ListPatcher<AResourceInfo> Patcher__ = new IceInternal.ListPatcher<AResourceInfo>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo", ResourceInfos, ix__);
                inS__.readObject(Patcher__);
            }
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer",
                                           this));
            inS__.endSlice();
            base.read__(inS__, true);
        }
        
        /// <summary>
        /// Fills RequestResult only. The elements of ResourceInfos are assigned by their
        /// ListPatchers instead.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<ResourceInfoListResult>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
            {
                _instance = (ResourceInfoListResult) instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    // A decoded object that is not a ResultContainer fails this cast and is
                    // reported through throwUOE.
                    _instance.RequestResult = (ResultContainer) v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer";
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private ResourceInfoListResult _instance;
			private string _typeId;
        }
        #endregion
    }

    /// <summary>
    /// Same two-step pattern, applied to a top-level CreateResourceRequest.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CreateResourceRequestHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<CreateResourceRequest> _pp;
        public CreateResourceRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<CreateResourceRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::CreateResourceRequest");
        }

        public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.ContractsV2.CreateResourceRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.CreateResourceRequest value
        {
            get
            {
                return (Braroren.Open.Common.CommunicationLayer.ContractsV2.CreateResourceRequest)_pp.value;
            }
        }
    }

    /// <summary>
    /// Carries only an AResourceInfo reference, so its slice holds a single object reference and
    /// nothing else.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class CreateResourceRequest : Ice.ObjectImpl
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public AResourceInfo ResourceInfo;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public CreateResourceRequest()
        {
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public CreateResourceRequest(AResourceInfo ResourceInfo)
        {
            this.ResourceInfo = ResourceInfo;
        }

        #region Slice type-related members

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CreateResourceRequest", 
            "::Ice::Object"
        };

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
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Writes the type id, the one reference and then the base part. read__ must mirror this
        /// sequence.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeObject(ResourceInfo);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// ResourceInfo is assigned later by Patcher__, not during this call.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if (rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo", this));
            is__.endReadSlice();
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeObject(ResourceInfo);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Public-stream counterpart, with the same single patched member.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if (rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.readObject(new Patcher__("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo", this));
            inS__.endSlice();
            base.read__(inS__, true);
        }
        
        /// <summary>
        /// Patcher for the one object field, so it needs no member index.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public sealed class Patcher__ : IceInternal.Patcher<CreateResourceRequest>
        {
            internal Patcher__(string type, Ice.ObjectImpl instance) : base(type)
            {
                _instance = (CreateResourceRequest) instance;
            }

            public override void patch(Ice.Object v)
            {
                try
                {
                    // The cast accepts AResourceInfo or any type derived from it. Any other type
                    // throws InvalidCastException and is reported through throwUOE.
                    _instance.ResourceInfo = (AResourceInfo) v;
                    _typeId = "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo";
                }
                catch(System.InvalidCastException)
                {
                    IceInternal.Ex.throwUOE(_typeId, v.ice_id());
                }
            }

            private CreateResourceRequest _instance;
			private string _typeId;
        }
        #endregion
    }

    /// <summary>
    /// Same two-step helper for GetResourceInfoRequest. value casts whatever the ParamPatcher
    /// received to that type, so it is meaningful only after the stream has patched _pp.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetResourceInfoRequestHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<GetResourceInfoRequest> _pp;
        public GetResourceInfoRequestHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            _pp = new IceInternal.ParamPatcher<GetResourceInfoRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetResourceInfoRequest");
        }

        public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            _in.readObject(_pp);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest value
        {
            get
            {
                return (Braroren.Open.Common.CommunicationLayer.ContractsV2.GetResourceInfoRequest)_pp.value;
            }
        }
    }

}
