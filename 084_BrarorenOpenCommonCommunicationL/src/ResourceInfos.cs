// Slice classes of the resource transfer contract that no file held, written in the slice2cs 3.4.2
// pattern of their siblings (CustomResourceInfo, MultipleArchivePresetInfo, the ServerEvent subclasses);
// their members follow the callers in 068 (ObjectConverter, ICEResourceTransferServant) and 025.
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class AResourceInfo : Ice.ObjectImpl
    {
        /// <summary>
        /// AResourceInfo is the base of the resource descriptions below, and its five fields make
        /// up the first slice that every subclass puts on the wire. What defines the wire layout is
        /// the order of the write and read calls, not the order of these declarations. Both ends
        /// must use the same sequence: Id, ResourceName, ResourceSize, CreationDate, ResourceUrl.
        /// </summary>
        public string Id;

        public string ResourceName;

        /// <summary>
        /// Marshaled with writeInt/readInt as a signed 32-bit value, so the field can only carry
        /// sizes from int.MinValue to int.MaxValue; nothing here checks the sign.
        /// </summary>
        public int ResourceSize;

        /// <summary>
        /// Carried as a plain string; no date format is parsed or checked here, so sender and
        /// receiver must agree on its text form themselves.
        /// </summary>
        public string CreationDate;

        public string ResourceUrl;

        /// <summary>
        /// Leaves every string null and ResourceSize zero; the read__ overloads then fill all five
        /// fields from the stream, so an instance built this way is complete only after a read.
        /// </summary>
        public AResourceInfo()
        {
        }

        /// <summary>
        /// Stores the arguments as given, with no validation or copying; the subclasses chain to
        /// this constructor to fill the base slice's fields.
        /// </summary>
        public AResourceInfo(string Id, string ResourceName, int ResourceSize, string CreationDate, string ResourceUrl)
        {
            this.Id = Id;
            this.ResourceName = ResourceName;
            this.ResourceSize = ResourceSize;
            this.CreationDate = CreationDate;
            this.ResourceUrl = ResourceUrl;
        }

        /// <summary>
        /// The test is a binary search, so it is correct only while ids__ stays sorted in ordinal
        /// order; a type id missing from the array, including any id of a subclass, returns false.
        /// </summary>
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Same lookup as the overload without a dispatch context; the Current argument is ignored,
        /// so local and dispatched type checks give the same answer.
        /// </summary>
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// Returns the shared static array itself rather than a copy, so callers must not change
        /// its elements: that would affect every instance and could break the sorted order ice_isA
        /// depends on.
        /// </summary>
        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Index 0 holds this class's own id because "::Braroren..." sorts before "::Ice::Object"
        /// in ordinal order ('B' is below 'I').
        /// </summary>
        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        /// <summary>
        /// Declared static new so it hides the inherited static member; the write__ overloads call
        /// this class's version to tag the slice with this class's own type id.
        /// </summary>
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Holds this class's type id and every ancestor's, kept in ordinal order for ice_isA. Any
        /// new entry must go in its sorted position, and the ice_id methods' index must then point
        /// at this class's own id.
        /// </summary>
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
            "::Ice::Object"
        };

        /// <summary>
        /// Writes this class's slice, type id first, and then hands the stream to the base. A
        /// subclass writes its own slice before calling this method, so on the wire the
        /// most-derived slice comes first and this one follows.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            // The type id goes before the slice data so the reader can tell which class the
            // following slice belongs to.
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(Id);
            os__.writeString(ResourceName);
            os__.writeInt(ResourceSize);
            os__.writeString(CreationDate);
            os__.writeString(ResourceUrl);
            os__.endWriteSlice();
            // Ends with the Ice.Object part so the chain of slices is closed for the receiver.
            base.write__(os__);
        }

        /// <summary>
        /// Reads the fields back in exactly the order write__ wrote them; a mismatch would shift
        /// every later value and mis-decode the message.
        /// </summary>
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            // rid__ is false when the caller has already taken the type id off the stream, so it
            // must not be read twice.
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            Id = is__.readString();
            ResourceName = is__.readString();
            ResourceSize = is__.readInt();
            CreationDate = is__.readString();
            ResourceUrl = is__.readString();
            is__.endReadSlice();
            // Passes true because the next slice in the stream starts with its own type id, which
            // the base must consume.
            base.read__(is__, true);
        }

        /// <summary>
        /// Same layout as the BasicStream overload, but for the public stream API; the two
        /// overloads must stay in step or data written by one would not be readable by the other.
        /// </summary>
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(Id);
            outS__.writeString(ResourceName);
            outS__.writeInt(ResourceSize);
            outS__.writeString(CreationDate);
            outS__.writeString(ResourceUrl);
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Mirror of the Ice.InputStream write overload, with the same rid__ rule and the same
        /// field order.
        /// </summary>
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            Id = inS__.readString();
            ResourceName = inS__.readString();
            ResourceSize = inS__.readInt();
            CreationDate = inS__.readString();
            ResourceUrl = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class CameraArchiveInfo : AResourceInfo
    {
        /// <summary>
        /// CameraArchiveInfo adds two strings in its own slice, placed on the wire ahead of the
        /// AResourceInfo slice.
        /// </summary>
        public string CameraURN;

        public string NotificationId;

        public CameraArchiveInfo()
        {
        }

        /// <summary>
        /// The first five arguments go to the AResourceInfo constructor; only the last two are
        /// stored here.
        /// </summary>
        public CameraArchiveInfo(string Id, string ResourceName, int ResourceSize, string CreationDate, string ResourceUrl, string CameraURN, string NotificationId) : base(Id, ResourceName, ResourceSize, CreationDate, ResourceUrl)
        {
            this.CameraURN = CameraURN;
            this.NotificationId = NotificationId;
        }

        /// <summary>
        /// Answers true for this class's id, for AResourceInfo's and for Ice::Object's, so a
        /// CameraArchiveInfo passes a type check for its base.
        /// </summary>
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

        /// <summary>
        /// Index 1, not 0, because "...AResourceInfo" sorts before "...CameraArchiveInfo" ('A' is
        /// below 'C'), which pushes this class's own id into second place.
        /// </summary>
        public override string ice_id()
        {
            return ids__[1];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[1];
        }

        public static new string ice_staticId()
        {
            return ids__[1];
        }

        /// <summary>
        /// Sorted as AResourceInfo, CameraArchiveInfo, Ice::Object; ice_isA relies on this order.
        /// </summary>
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CameraArchiveInfo",
            "::Ice::Object"
        };

        /// <summary>
        /// Writes CameraURN and NotificationId first and then calls the base, giving the wire
        /// order: this slice, the AResourceInfo slice, the Ice.Object part.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(CameraURN);
            os__.writeString(NotificationId);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Reads CameraURN then NotificationId, matching the write order, and then calls the base
        /// reader to fill the five inherited fields.
        /// </summary>
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            CameraURN = is__.readString();
            NotificationId = is__.readString();
            is__.endReadSlice();
            // true because the AResourceInfo slice that follows carries its own type id.
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            // The public stream overload writes the same two strings in the same order.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(CameraURN);
            outS__.writeString(NotificationId);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            // Mirrors the Ice.InputStream write overload field for field.
            inS__.startSlice();
            CameraURN = inS__.readString();
            NotificationId = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class CameraPresetInfo : AResourceInfo
    {
        /// <summary>
        /// CameraPresetInfo's slice holds only CameraURN; the rest of the data comes from the
        /// AResourceInfo slice.
        /// </summary>
        public string CameraURN;

        public CameraPresetInfo()
        {
        }

        /// <summary>
        /// Passes the common five fields to the base constructor and keeps CameraURN here.
        /// </summary>
        public CameraPresetInfo(string Id, string ResourceName, int ResourceSize, string CreationDate, string ResourceUrl, string CameraURN) : base(Id, ResourceName, ResourceSize, CreationDate, ResourceUrl)
        {
            this.CameraURN = CameraURN;
        }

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

        /// <summary>
        /// Index 1, since "...AResourceInfo" sorts ahead of "...CameraPresetInfo".
        /// </summary>
        public override string ice_id()
        {
            return ids__[1];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[1];
        }

        public static new string ice_staticId()
        {
            return ids__[1];
        }

        /// <summary>
        /// The same sorted three-entry layout as CameraArchiveInfo, with this class's id in the
        /// middle.
        /// </summary>
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CameraPresetInfo",
            "::Ice::Object"
        };

        /// <summary>
        /// One string in this slice, then the base slices.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeString(CameraURN);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            // A single read between start and end, matching the single write.
            is__.startReadSlice();
            CameraURN = is__.readString();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            // Matches the BasicStream overload so both stream APIs produce the same layout.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.writeString(CameraURN);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            // Mirrors the Ice.InputStream write overload.
            inS__.startSlice();
            CameraURN = inS__.readString();
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class MultipleArchiveCameraInfo : AResourceInfo
    {
        /// <summary>
        /// A list of Criteria class instances marshaled by reference; after a read it is never
        /// null, though it may be empty.
        /// </summary>
        public global::System.Collections.Generic.List<Criteria> Criterias;

        public MultipleArchiveCameraInfo()
        {
        }

        /// <summary>
        /// Stores the caller's list reference as is, so later changes made by the caller show up in
        /// what gets marshaled.
        /// </summary>
        public MultipleArchiveCameraInfo(string Id, string ResourceName, int ResourceSize, string CreationDate, string ResourceUrl, global::System.Collections.Generic.List<Criteria> Criterias) : base(Id, ResourceName, ResourceSize, CreationDate, ResourceUrl)
        {
            this.Criterias = Criterias;
        }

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

        /// <summary>
        /// Index 1, since "...AResourceInfo" sorts before "...MultipleArchiveCameraInfo".
        /// </summary>
        public override string ice_id()
        {
            return ids__[1];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[1];
        }

        public static new string ice_staticId()
        {
            return ids__[1];
        }

        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MultipleArchiveCameraInfo",
            "::Ice::Object"
        };

        /// <summary>
        /// Writes the element count and then one object reference per element, then passes on to
        /// the base slice.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // A null list is written as a count of zero, so the receiver gets an empty list, not
            // null; null and empty cannot be told apart after a round trip.
            if(Criterias == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(Criterias.Count);
                for(int ix__ = 0; ix__ < Criterias.Count; ++ix__)
                {
                    // Each element is written with writeObject as a class reference, not inline,
                    // so the actual Criteria data is marshaled by the stream's object handling and
                    // not inside this slice.
                    os__.writeObject(Criterias[ix__]);
                }
            }
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // Reads the element count and checks it against the bytes left in the stream, using 4
            // as the least size per element, so a corrupt count is rejected before the list is
            // allocated.
            int sz__ = is__.readAndCheckSeqSize(4);
            // A fresh list with capacity sz__ replaces whatever Criterias held before. With sz__ =
            // 3 the list starts empty with room for three, and the patchers below fill positions
            // 0, 1 and 2.
            Criterias = new global::System.Collections.Generic.List<Criteria>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // Each ListPatcher remembers the list and the index ix__ and places the decoded
                // Criteria there once that instance is unmarshaled, checking it against the given
                // type id. Until then the entries are not yet in place, so the list should not be
                // read before the stream has finished decoding its objects.
                is__.readObject(new IceInternal.ListPatcher<Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__));
            }
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            // Same null-as-zero rule as the BasicStream overload.
            if(Criterias == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(Criterias.Count);
                for(int ix__ = 0; ix__ < Criterias.Count; ++ix__)
                {
                    outS__.writeObject(Criterias[ix__]);
                }
            }
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            // Same count check and list rebuild as the BasicStream reader.
            int sz__ = inS__.readAndCheckSeqSize(4);
            Criterias = new global::System.Collections.Generic.List<Criteria>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // As above, the patcher fills position ix__ when the referenced Criteria instance
                // is decoded.
                inS__.readObject(new IceInternal.ListPatcher<Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__));
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class ResourcesServerEvent : ServerEvent
    {
        /// <summary>
        /// Declared with element type AResourceInfo, so it can hold the CameraArchiveInfo,
        /// CameraPresetInfo and MultipleArchiveCameraInfo subclasses as well;
        /// ResourceInfoListHelper handles its encoding.
        /// </summary>
        public global::System.Collections.Generic.List<AResourceInfo> ResourcesInfo;

        public ResourcesServerEvent()
        {
        }

        /// <summary>
        /// EventKind and EventData go to the ServerEvent constructor; only the list is stored here.
        /// </summary>
        public ResourcesServerEvent(string EventKind, global::System.Collections.Generic.Dictionary<string, string> EventData, global::System.Collections.Generic.List<AResourceInfo> ResourcesInfo) : base(EventKind, EventData)
        {
            this.ResourcesInfo = ResourcesInfo;
        }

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

        /// <summary>
        /// Index 0 because "...ResourcesServerEvent" sorts before "...ServerEvent" ('R' is below
        /// 'S').
        /// </summary>
        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Sorted as ResourcesServerEvent, ServerEvent, Ice::Object, so ice_isA also answers true
        /// for the ServerEvent id.
        /// </summary>
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourcesServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };

        /// <summary>
        /// This slice contains only the encoded resource list; the event kind and data are written
        /// afterwards by the ServerEvent part.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // The list's entire encoding is delegated to ResourceInfoListHelper, and the read
            // overloads use the same helper, which keeps both directions consistent.
            ResourceInfoListHelper.write(os__, ResourcesInfo);
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            // The decoded list replaces the field; its contents are whatever
            // ResourceInfoListHelper.read returns.
            ResourcesInfo = ResourceInfoListHelper.read(is__);
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            // The public stream overload delegates to the helper's overload for Ice.OutputStream.
            ResourceInfoListHelper.write(outS__, ResourcesInfo);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            // Decodes with the helper's overload for Ice.InputStream.
            ResourcesInfo = ResourceInfoListHelper.read(inS__);
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class ResourcesAddedServerEvent : ResourcesServerEvent
    {
        /// <summary>
        /// ResourcesAddedServerEvent adds no fields and inherits the resource list from
        /// ResourcesServerEvent; its type id alone is what marks the event as this kind.
        /// </summary>
        public ResourcesAddedServerEvent()
        {
        }

        /// <summary>
        /// Passes all three arguments straight up the chain.
        /// </summary>
        public ResourcesAddedServerEvent(string EventKind, global::System.Collections.Generic.Dictionary<string, string> EventData, global::System.Collections.Generic.List<AResourceInfo> ResourcesInfo) : base(EventKind, EventData, ResourcesInfo)
        {
        }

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
            // Index 0 because "...ResourcesAddedServerEvent" sorts ahead of
            // "...ResourcesServerEvent" ('A' is below 'S').
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Four entries in ordinal order: this class, ResourcesServerEvent, ServerEvent,
        /// Ice::Object.
        /// </summary>
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourcesAddedServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourcesServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };

        /// <summary>
        /// Even though this slice has no data, it is still written with its type id, so the
        /// receiver can rebuild the specific subclass instead of a plain ResourcesServerEvent.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Consumes the empty slice so the stream is positioned at the ResourcesServerEvent slice
        /// before the base reads it.
        /// </summary>
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            // Same empty tagged slice on the public stream API.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            // The empty slice still has to be entered and left to keep the stream in step.
            inS__.startSlice();
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class ResourcesDeletedServerEvent : ResourcesServerEvent
    {
        /// <summary>
        /// ResourcesDeletedServerEvent, like the Added variant, carries no data of its own, only
        /// its type id.
        /// </summary>
        public ResourcesDeletedServerEvent()
        {
        }

        public ResourcesDeletedServerEvent(string EventKind, global::System.Collections.Generic.Dictionary<string, string> EventData, global::System.Collections.Generic.List<AResourceInfo> ResourcesInfo) : base(EventKind, EventData, ResourcesInfo)
        {
        }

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
            // Index 0, since "...ResourcesDeletedServerEvent" sorts ahead of
            // "...ResourcesServerEvent" ('D' is below 'S').
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Sorted as this class, ResourcesServerEvent, ServerEvent, Ice::Object.
        /// </summary>
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourcesDeletedServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourcesServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };

        /// <summary>
        /// An empty slice tagged with this class's id, followed by the inherited slices.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            // Reads the empty slice and then hands the stream to ResourcesServerEvent for the
            // list.
            is__.startReadSlice();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            // Same empty tagged slice for the public stream API.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class ResourcesUpdatedServerEvent : ResourcesServerEvent
    {
        /// <summary>
        /// ResourcesUpdatedServerEvent, like its two siblings, has no fields of its own.
        /// </summary>
        public ResourcesUpdatedServerEvent()
        {
        }

        public ResourcesUpdatedServerEvent(string EventKind, global::System.Collections.Generic.Dictionary<string, string> EventData, global::System.Collections.Generic.List<AResourceInfo> ResourcesInfo) : base(EventKind, EventData, ResourcesInfo)
        {
        }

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
            // Index 1, not 0: "...ResourcesServerEvent" sorts before
            // "...ResourcesUpdatedServerEvent" because 'S' is below 'U', so the base's id comes
            // first.
            return ids__[1];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[1];
        }

        public static new string ice_staticId()
        {
            return ids__[1];
        }

        /// <summary>
        /// This class's own id sits second, and ice_isA depends on this sorted order.
        /// </summary>
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourcesServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourcesUpdatedServerEvent",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
            "::Ice::Object"
        };

        /// <summary>
        /// An empty slice that exists only to carry this class's type id ahead of the
        /// ResourcesServerEvent slice.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.endWriteSlice();
            base.write__(os__);
        }

        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            // Reads the empty slice before the base reads the resource list and the event fields.
            is__.startReadSlice();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public partial class GetClientResourceRequest : GetResourceRequest
    {
        /// <summary>
        /// PacketSize is carried as a 32-bit signed int in this class's own slice; nothing here
        /// checks its range.
        /// </summary>
        public int PacketSize;

        /// <summary>
        /// Index is carried as a 64-bit long, so it can go past the 32-bit range that
        /// AResourceInfo's ResourceSize has.
        /// </summary>
        public long Index;

        public GetClientResourceRequest()
        {
        }

        /// <summary>
        /// ResourceInfo, Compressed and RequestId are stored by the GetResourceRequest constructor;
        /// only PacketSize and Index are set here.
        /// </summary>
        public GetClientResourceRequest(AResourceInfo ResourceInfo, bool Compressed, string RequestId, int PacketSize, long Index) : base(ResourceInfo, Compressed, RequestId)
        {
            this.PacketSize = PacketSize;
            this.Index = Index;
        }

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
            // Index 0 because "...GetClientResourceRequest" sorts before "...GetResourceRequest"
            // ('C' is below 'R').
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Sorted as GetClientResourceRequest, GetResourceRequest, Ice::Object, so a request of
        /// this class also passes ice_isA for GetResourceRequest.
        /// </summary>
        public static new readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetClientResourceRequest",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetResourceRequest",
            "::Ice::Object"
        };

        /// <summary>
        /// Writes PacketSize and then Index in this slice, then lets GetResourceRequest write its
        /// own slice.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.writeInt(PacketSize);
            os__.writeLong(Index);
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// Reads PacketSize and then Index, the same order as the write; swapping them would
        /// misread the bytes, because an int and a long differ in width.
        /// </summary>
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            PacketSize = is__.readInt();
            Index = is__.readLong();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            // Same int-then-long order on the public stream API.
            outS__.writeInt(PacketSize);
            outS__.writeLong(Index);
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            // Mirrors the Ice.InputStream write overload before delegating to the base reader.
            PacketSize = inS__.readInt();
            Index = inS__.readLong();
            inS__.endSlice();
            base.read__(inS__, true);
        }
    }
}
