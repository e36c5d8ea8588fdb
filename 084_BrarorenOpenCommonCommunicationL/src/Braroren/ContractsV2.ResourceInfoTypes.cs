/*
 * Defines several resource kinds that extend AResourceInfo and lets Ice streams carry them as
 * class instances. Each subclass writes its own type id, then one slice holding its own fields,
 * then calls the base writer so the base slice follows; each reader walks the same parts in the
 * same order. Every subclass has two parallel marshaling paths, one over IceInternal.BasicStream
 * and one over Ice.OutputStream/InputStream, and the two must encode identical layouts. The small
 * Helper classes wrap one instance for the public stream API: a static write, and a read that
 * registers a patcher whose value the caller collects afterwards.
 */
namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {
                    /// <summary>
                    /// Wraps MultipleArchivePresetInfo for the Ice.InputStream/OutputStream API.
                    /// Writing needs no instance, but reading does, because the decoded object is
                    /// delivered through a patcher: the caller constructs the helper around a
                    /// stream, calls read, and only then takes value.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class MultipleArchivePresetInfoHelper
                    {
                        /// <summary>
                        /// Hands the whole instance to the stream as a class object rather than
                        /// writing its fields here; the stream in turn drives the instance's
                        /// write__ overload for Ice.OutputStream, which produces the slices laid
                        /// out further down.
                        /// </summary>
                        public static void write(Ice.OutputStream outS__, MultipleArchivePresetInfo v__)
                        {
                            outS__.writeObject(v__);
                        }
                        
                        /// <summary>
                        /// Only registers the patcher with the stream and returns; the instance may
                        /// be decoded later, so value means nothing until the stream has handed the
                        /// object to _pp.
                        /// </summary>
                        public void read()
                        {
                            _in.readObject(_pp);
                        }
                        
                        /// <summary>
                        /// Casts whatever the patcher currently holds; because the patcher was
                        /// created with this class's type id, the object it receives is expected to
                        /// be a MultipleArchivePresetInfo.
                        /// </summary>
                        public MultipleArchivePresetInfo value
                        {
                            get
                            {
                                return (MultipleArchivePresetInfo)_pp.value;
                            }
                        }
                        
                        /// <summary>
                        /// Stores the stream for the later read call and creates the patcher keyed
                        /// by the Slice type id, which must stay equal to
                        /// MultipleArchivePresetInfo.ids__[1] for the expected type to match.
                        /// </summary>
                        public MultipleArchivePresetInfoHelper(Ice.InputStream inS__)
                        {
                            _in = inS__;
                            _pp = new IceInternal.ParamPatcher<MultipleArchivePresetInfo>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::MultipleArchivePresetInfo");
                        }
                        
                        /// <summary>
                        /// Used only by read; the static write takes its stream as a parameter
                        /// instead.
                        /// </summary>
                        private Ice.InputStream _in;
                        /// <summary>
                        /// Receives the decoded instance once the stream supplies it; value reads
                        /// from here.
                        /// </summary>
                        private IceInternal.ParamPatcher<MultipleArchivePresetInfo> _pp;
                    }
                }
            }
        }
    }
}

namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {
                    [System.Runtime.InteropServices.ComVisible(false)]
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public partial class MultipleArchivePresetInfo : AResourceInfo
                    {
                        /// <summary>
                        /// Sequence of Criteria class instances. A null list is encoded exactly
                        /// like an empty one, so after a round trip the receiver gets an empty
                        /// list, never null.
                        /// </summary>
                        public System.Collections.Generic.List<Criteria> Criterias;
                        
                        /// <summary>
                        /// Leaves Criterias null and the inherited fields at their defaults; read__
                        /// or the caller fills them in.
                        /// </summary>
                        public MultipleArchivePresetInfo()
                        {
                        }
                        
                        /// <summary>
                        /// Passes the five shared values to AResourceInfo and keeps the caller's
                        /// list reference itself, so later changes to that list are visible through
                        /// this instance.
                        /// </summary>
                        public MultipleArchivePresetInfo(string Id, string ResourceName, int ResourceSize, string CreationDate, string ResourceUrl, System.Collections.Generic.List<Criteria> Criterias) : 
                                base(Id, ResourceName, ResourceSize, CreationDate, ResourceUrl)
                        {
                            this.Criterias = Criterias;
                        }
                        
                        /// <summary>
                        /// Binary search only works because ids__ is in ordinal order: the two
                        /// "::Braroren..." ids sort before "::Ice::Object", and AResourceInfo sorts
                        /// before MultipleArchivePresetInfo. Example: "::Ice::Object" is found at
                        /// index 2 and gives true; an id missing from the array gives a negative
                        /// index and false.
                        /// </summary>
                        public override bool ice_isA(string s)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
                        }
                        
                        /// <summary>
                        /// Same membership test as the one-argument form; the Current argument
                        /// plays no part.
                        /// </summary>
                        public override bool ice_isA(string s, Ice.Current current__)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
                        }
                        
                        /// <summary>
                        /// Returns the shared static array itself, not a copy, so writing into the
                        /// result would change what ice_isA and ice_id report for every instance.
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
                        /// Index 1 holds this class's own id only because of the sort order of
                        /// ids__; an added id that sorts before it would shift the index and make
                        /// this report the wrong type.
                        /// </summary>
                        public override string ice_id()
                        {
                            return ids__[1];
                        }
                        
                        public override string ice_id(Ice.Current current__)
                        {
                            return ids__[1];
                        }
                        
                        /// <summary>
                        /// Hides the base class's static id; write__ calls it to get the type id
                        /// that precedes this class's slice.
                        /// </summary>
                        public static new string ice_staticId()
                        {
                            return ids__[1];
                        }
                        
                        /// <summary>
                        /// Writes the most derived part first: this class's type id, then its
                        /// fields inside one slice, then the base class appends its own part. The
                        /// BasicStream reader below consumes them in exactly that order.
                        /// </summary>
                        public override void write__(IceInternal.BasicStream os__)
                        {
                            os__.writeTypeId(MultipleArchivePresetInfo.ice_staticId());
                            os__.startWriteSlice();
                            // A null list takes the same path as an empty one: size 0 and no
                            // elements. Example: a list of three Criteria writes size 3 followed
                            // by three object writes, for indices 0, 1 and 2.
                            if(Criterias == null)
                            {
                                os__.writeSize(0);
                            }
                            else
                            {
                                os__.writeSize(Criterias.Count);
                                for(int ix__ = 0; ix__ < Criterias.Count; ++ix__)
                                {
                                    // Each element is passed to the stream as a class instance
                                    // through writeObject, not as inline fields.
                                    os__.writeObject(Criterias[ix__]);
                                }
                            }
                            // Closes the slice opened above so the reader can find where this
                            // class's data ends and the base part begins.
                            os__.endWriteSlice();
                            // Must come after endWriteSlice, since the reader handles this slice
                            // before it calls the base reader.
                            base.write__(os__);
                        }
                        
                        /// <summary>
                        /// rid__ says whether this class's type id is still in the stream ahead of
                        /// its slice; if the caller has already consumed it, passing false skips
                        /// the read so the slice starts at the right place.
                        /// </summary>
                        public override void read__(IceInternal.BasicStream is__, bool rid__)
                        {
                            if(rid__)
                            {
                                is__.readTypeId();
                            }
                            // Pairs with startWriteSlice in the BasicStream writer; both sides
                            // must bracket the same fields.
                            is__.startReadSlice();
                            // The 4 is the minimum number of bytes one element occupies, which
                            // lets the stream reject a size the remaining data could not hold
                            // before the list is allocated. Example: a size of 3 requires at least
                            // 12 bytes left.
                            int szx__ = is__.readAndCheckSeqSize(4);
                            // Always builds a new list, replacing any earlier one; capacity is
                            // preset to szx__, and the entries are supplied through the patchers
                            // rather than added in this loop.
                            Criterias = new System.Collections.Generic.List<Criteria>(szx__);
                            for(int ix__ = 0; ix__ < szx__; ++ix__)
                            {
                                // Each patcher remembers the target list and its own index, so a
                                // Criteria decoded later still lands in its slot. Example: with
                                // szx__ = 3, patchers for indices 0, 1 and 2 are registered in
                                // turn.
                                IceInternal.ListPatcher<Criteria> loc__ =
                                    new IceInternal.ListPatcher<Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__);
                                // Registers the patcher; the element need not be available when
                                // this call returns.
                                is__.readObject(loc__);
                            }
                            is__.endReadSlice();
                            // The base part follows this slice in the data, so it is read last;
                            // passing true makes the base reader consume the type id in front of
                            // its slice.
                            base.read__(is__, true);
                        }
                        
                        /// <summary>
                        /// Same layout as the BasicStream writer, expressed through the public
                        /// stream API; a change to the fields must be made in both writers and both
                        /// readers or the two paths will disagree.
                        /// </summary>
                        public override void write__(Ice.OutputStream outS__)
                        {
                            outS__.writeTypeId(MultipleArchivePresetInfo.ice_staticId());
                            outS__.startSlice();
                            if(Criterias == null)
                            {
                                outS__.writeSize(0);
                            }
                            else
                            {
                                // As in the other writer, the count goes first so the reader can
                                // size its list and its patcher loop.
                                outS__.writeSize(Criterias.Count);
                                for(int ix__ = 0; ix__ < Criterias.Count; ++ix__)
                                {
                                    outS__.writeObject(Criterias[ix__]);
                                }
                            }
                            // Closes this class's slice before the base part is appended.
                            outS__.endSlice();
                            base.write__(outS__);
                        }
                        
                        /// <summary>
                        /// Public-stream counterpart of the BasicStream reader: optional type id,
                        /// this class's slice with the Criteria sequence, then the base part with
                        /// its type id.
                        /// </summary>
                        public override void read__(Ice.InputStream inS__, bool rid__)
                        {
                            if(rid__)
                            {
                                inS__.readTypeId();
                            }
                            inS__.startSlice();
                            // Same bound check as the other reader, at least 4 bytes per announced
                            // element.
                            int szx__ = inS__.readAndCheckSeqSize(4);
                            // A fresh list every time; a previous Criterias list on this instance
                            // is dropped, not merged.
                            Criterias = new System.Collections.Generic.List<Criteria>(szx__);
                            for(int ix__ = 0; ix__ < szx__; ++ix__)
                            {
                                // Index ix__ ties each future Criteria to its position, keeping
                                // the sent order.
                                IceInternal.ListPatcher<Criteria> loc__ = new IceInternal.ListPatcher<Criteria>(
                                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__);
                                inS__.readObject(loc__);
                            }
                            inS__.endSlice();
                            // Read after this slice, with true so the base reader takes its own
                            // type id first.
                            base.read__(inS__, true);
                        }
                        
                        /// <summary>
                        /// Type ids this class answers to, kept in ordinal order for the binary
                        /// search in ice_isA, with the class's own id at index 1 for ice_id. The
                        /// base id and "::Ice::Object" are listed so checks against either ancestor
                        /// succeed. readonly only fixes the array reference; its elements can still
                        /// be assigned.
                        /// </summary>
                        public static new readonly string[] ids__ = 
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MultipleArchivePresetInfo",
                            "::Ice::Object"
                        };
                    }
                }
            }
        }
    }
}

namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {
                    /// <summary>
                    /// Helper for CustomResourceInfo with the same calling order as the other
                    /// helpers: construct it around a stream, call read, then take value once the
                    /// stream has patched the instance.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class CustomResourceInfoHelper
                    {
                        /// <summary>
                        /// The stream marshals the instance through its Ice.OutputStream write__
                        /// overload.
                        /// </summary>
                        public static void write(Ice.OutputStream outS__, CustomResourceInfo v__)
                        {
                            outS__.writeObject(v__);
                        }
                        
                        public void read()
                        {
                            // Registers the patcher; the decoded object may arrive after this
                            // returns.
                            _in.readObject(_pp);
                        }
                        
                        public CustomResourceInfo value
                        {
                            get
                            {
                                // Casts the patched object; reading before the stream has supplied
                                // it gives whatever the patcher holds at that moment.
                                return (CustomResourceInfo)_pp.value;
                            }
                        }
                        
                        public CustomResourceInfoHelper(Ice.InputStream inS__)
                        {
                            _in = inS__;
                            // The type id given to the patcher must match
                            // CustomResourceInfo.ids__[1].
                            _pp = new IceInternal.ParamPatcher<CustomResourceInfo>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::CustomResourceInfo");
                        }
                        
                        private Ice.InputStream _in;
                        private IceInternal.ParamPatcher<CustomResourceInfo> _pp;
                    }
                }
            }
        }
    }
}

namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {
                    [System.Runtime.InteropServices.ComVisible(false)]
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public partial class CustomResourceInfo : AResourceInfo
                    {
                        /// <summary>
                        /// Written and read as a 4-byte int, first in this class's slice.
                        /// </summary>
                        public int ResourceType;
                        
                        /// <summary>
                        /// Second field of the slice, encoded as a string.
                        /// </summary>
                        public string FriendlyName;
                        
                        /// <summary>
                        /// Held as a plain string, not System.Guid, so no format is checked when it
                        /// is written or read; it is the last field of the slice.
                        /// </summary>
                        public string Guid;
                        
                        /// <summary>
                        /// Leaves the three own fields and the inherited ones at their defaults.
                        /// </summary>
                        public CustomResourceInfo()
                        {
                        }
                        
                        /// <summary>
                        /// Forwards the five shared values to AResourceInfo before setting this
                        /// class's three fields.
                        /// </summary>
                        public CustomResourceInfo(string Id, string ResourceName, int ResourceSize, string CreationDate, string ResourceUrl, int ResourceType, string FriendlyName, string Guid) : 
                                base(Id, ResourceName, ResourceSize, CreationDate, ResourceUrl)
                        {
                            this.ResourceType = ResourceType;
                            this.FriendlyName = FriendlyName;
                            this.Guid = Guid;
                        }
                        
                        /// <summary>
                        /// The search relies on ids__ staying sorted: AResourceInfo, then
                        /// CustomResourceInfo, then "::Ice::Object".
                        /// </summary>
                        public override bool ice_isA(string s)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
                        }
                        
                        /// <summary>
                        /// The Current argument is ignored; the result matches the one-argument
                        /// form.
                        /// </summary>
                        public override bool ice_isA(string s, Ice.Current current__)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
                        }
                        
                        /// <summary>
                        /// Hands out the static array itself, shared by all instances.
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
                        /// Index 1 is CustomResourceInfo's own id given the current sort order.
                        /// </summary>
                        public override string ice_id()
                        {
                            return ids__[1];
                        }
                        
                        public override string ice_id(Ice.Current current__)
                        {
                            return ids__[1];
                        }
                        
                        /// <summary>
                        /// Supplies the type id that write__ places before this class's slice.
                        /// </summary>
                        public static new string ice_staticId()
                        {
                            return ids__[1];
                        }
                        
                        /// <summary>
                        /// Slice body is ResourceType, FriendlyName, Guid in that order; the
                        /// readers take the same order, and moving the int relative to the strings
                        /// would make every later value decode from the wrong bytes.
                        /// </summary>
                        public override void write__(IceInternal.BasicStream os__)
                        {
                            os__.writeTypeId(CustomResourceInfo.ice_staticId());
                            os__.startWriteSlice();
                            os__.writeInt(ResourceType);
                            os__.writeString(FriendlyName);
                            os__.writeString(Guid);
                            os__.endWriteSlice();
                            // The base part follows this class's slice, matching the order the
                            // readers expect.
                            base.write__(os__);
                        }
                        
                        /// <summary>
                        /// rid__ false means the caller already consumed the type id; the fields
                        /// are then read in the order the writer produced them.
                        /// </summary>
                        public override void read__(IceInternal.BasicStream is__, bool rid__)
                        {
                            if(rid__)
                            {
                                is__.readTypeId();
                            }
                            is__.startReadSlice();
                            // Must stay first to match writeInt(ResourceType) in the writer.
                            ResourceType = is__.readInt();
                            FriendlyName = is__.readString();
                            Guid = is__.readString();
                            is__.endReadSlice();
                            // true makes the base reader take the type id that precedes the base
                            // slice.
                            base.read__(is__, true);
                        }
                        
                        /// <summary>
                        /// Public-stream twin of the BasicStream writer; keep both field lists
                        /// identical.
                        /// </summary>
                        public override void write__(Ice.OutputStream outS__)
                        {
                            outS__.writeTypeId(CustomResourceInfo.ice_staticId());
                            outS__.startSlice();
                            outS__.writeInt(ResourceType);
                            outS__.writeString(FriendlyName);
                            outS__.writeString(Guid);
                            outS__.endSlice();
                            base.write__(outS__);
                        }
                        
                        /// <summary>
                        /// Public-stream twin of the BasicStream reader; the field order must match
                        /// both writers.
                        /// </summary>
                        public override void read__(Ice.InputStream inS__, bool rid__)
                        {
                            if(rid__)
                            {
                                inS__.readTypeId();
                            }
                            inS__.startSlice();
                            ResourceType = inS__.readInt();
                            FriendlyName = inS__.readString();
                            Guid = inS__.readString();
                            inS__.endSlice();
                            // Base part last, with its type id read first.
                            base.read__(inS__, true);
                        }
                        
                        /// <summary>
                        /// Sorted type ids for ice_isA; index 1 must remain CustomResourceInfo's
                        /// own id for ice_id and ice_staticId.
                        /// </summary>
                        public static new readonly string[] ids__ = 
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CustomResourceInfo",
                            "::Ice::Object"
                        };
                    }
                }
            }
        }
    }
}

namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {
                    /// <summary>
                    /// Helper for MultipleCustomResourceInfo, used in the same order: construct,
                    /// read, then take value after patching.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class MultipleCustomResourceInfoHelper
                    {
                        /// <summary>
                        /// The instance's own write__ produces the encoded slices when the stream
                        /// marshals it.
                        /// </summary>
                        public static void write(Ice.OutputStream outS__, MultipleCustomResourceInfo v__)
                        {
                            outS__.writeObject(v__);
                        }
                        
                        public void read()
                        {
                            // Only schedules the patch; the instance is not necessarily available
                            // yet.
                            _in.readObject(_pp);
                        }
                        
                        public MultipleCustomResourceInfo value
                        {
                            get
                            {
                                // Casts the patched object to MultipleCustomResourceInfo.
                                return (MultipleCustomResourceInfo)_pp.value;
                            }
                        }
                        
                        public MultipleCustomResourceInfoHelper(Ice.InputStream inS__)
                        {
                            _in = inS__;
                            // This type id must equal MultipleCustomResourceInfo.ids__[1].
                            _pp = new IceInternal.ParamPatcher<MultipleCustomResourceInfo>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::MultipleCustomResourceInfo");
                        }
                        
                        private Ice.InputStream _in;
                        private IceInternal.ParamPatcher<MultipleCustomResourceInfo> _pp;
                    }
                }
            }
        }
    }
}

namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {
                    [System.Runtime.InteropServices.ComVisible(false)]
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public partial class MultipleCustomResourceInfo : AResourceInfo
                    {
                        /// <summary>
                        /// Same shape as MultipleArchivePresetInfo.Criterias, but the two classes
                        /// carry different type ids, so a reader expecting one does not accept the
                        /// other's data as that type. Null is sent as an empty sequence.
                        /// </summary>
                        public System.Collections.Generic.List<Criteria> Criterias;
                        
                        /// <summary>
                        /// Criterias stays null until set or read.
                        /// </summary>
                        public MultipleCustomResourceInfo()
                        {
                        }
                        
                        /// <summary>
                        /// Stores the caller's list reference rather than a copy.
                        /// </summary>
                        public MultipleCustomResourceInfo(string Id, string ResourceName, int ResourceSize, string CreationDate, string ResourceUrl, System.Collections.Generic.List<Criteria> Criterias) : 
                                base(Id, ResourceName, ResourceSize, CreationDate, ResourceUrl)
                        {
                            this.Criterias = Criterias;
                        }
                        
                        /// <summary>
                        /// Binary search over ids__, which must stay in ordinal order:
                        /// AResourceInfo sorts before MultipleCustomResourceInfo, and both before
                        /// "::Ice::Object".
                        /// </summary>
                        public override bool ice_isA(string s)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
                        }
                        
                        public override bool ice_isA(string s, Ice.Current current__)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
                        }
                        
                        /// <summary>
                        /// The shared static array, not a copy.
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
                        /// ids__[1] is this class's id only while the sort order keeps it there.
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
                        /// Type id, then the Criteria sequence in one slice, then the base part;
                        /// the readers expect exactly this order.
                        /// </summary>
                        public override void write__(IceInternal.BasicStream os__)
                        {
                            os__.writeTypeId(MultipleCustomResourceInfo.ice_staticId());
                            os__.startWriteSlice();
                            // Null and empty both produce size 0; for example two entries produce
                            // size 2 and two object writes.
                            if(Criterias == null)
                            {
                                os__.writeSize(0);
                            }
                            else
                            {
                                os__.writeSize(Criterias.Count);
                                for(int ix__ = 0; ix__ < Criterias.Count; ++ix__)
                                {
                                    // Elements go out as class instances via writeObject.
                                    os__.writeObject(Criterias[ix__]);
                                }
                            }
                            os__.endWriteSlice();
                            // Base part appended after this slice, matching the readers.
                            base.write__(os__);
                        }
                        
                        /// <summary>
                        /// Reads the type id only when rid__ is true, then the sequence, then the
                        /// base part.
                        /// </summary>
                        public override void read__(IceInternal.BasicStream is__, bool rid__)
                        {
                            if(rid__)
                            {
                                is__.readTypeId();
                            }
                            is__.startReadSlice();
                            // Each element needs at least 4 bytes, so an announced size of 5 with
                            // fewer than 20 bytes remaining is rejected before any allocation.
                            int szx__ = is__.readAndCheckSeqSize(4);
                            // Replaces any earlier list; entries arrive through the patchers.
                            Criterias = new System.Collections.Generic.List<Criteria>(szx__);
                            for(int ix__ = 0; ix__ < szx__; ++ix__)
                            {
                                // The patcher binds the future Criteria to list position ix__,
                                // preserving the sent order.
                                IceInternal.ListPatcher<Criteria> loc__ =
                                    new IceInternal.ListPatcher<Criteria>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__);
                                is__.readObject(loc__);
                            }
                            is__.endReadSlice();
                            // Base part last; true because its type id precedes it in the data.
                            base.read__(is__, true);
                        }
                        
                        /// <summary>
                        /// Must encode the same layout as the BasicStream writer above.
                        /// </summary>
                        public override void write__(Ice.OutputStream outS__)
                        {
                            outS__.writeTypeId(MultipleCustomResourceInfo.ice_staticId());
                            outS__.startSlice();
                            // Null list written as size 0, exactly as in the BasicStream writer.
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
                        
                        /// <summary>
                        /// Public-stream reader; mirrors the BasicStream reader step for step.
                        /// </summary>
                        public override void read__(Ice.InputStream inS__, bool rid__)
                        {
                            if(rid__)
                            {
                                inS__.readTypeId();
                            }
                            inS__.startSlice();
                            // Bound check with a minimum of 4 bytes per element.
                            int szx__ = inS__.readAndCheckSeqSize(4);
                            Criterias = new System.Collections.Generic.List<Criteria>(szx__);
                            for(int ix__ = 0; ix__ < szx__; ++ix__)
                            {
                                // Binds each future element to index ix__.
                                IceInternal.ListPatcher<Criteria> loc__ = new IceInternal.ListPatcher<Criteria>(
                                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Criteria", Criterias, ix__);
                                inS__.readObject(loc__);
                            }
                            inS__.endSlice();
                            // Reads the base part after this slice, starting with its type id.
                            base.read__(inS__, true);
                        }
                        
                        /// <summary>
                        /// Sorted type ids for ice_isA, own id at index 1 for ice_id and
                        /// ice_staticId.
                        /// </summary>
                        public static new readonly string[] ids__ = 
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MultipleCustomResourceInfo",
                            "::Ice::Object"
                        };
                    }
                }
            }
        }
    }
}

namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {
                    /// <summary>
                    /// Helper for ServerLogInfo: a static write, plus a read through a patcher
                    /// whose value is taken after the stream supplies the instance.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class ServerLogInfoHelper
                    {
                        public static void write(Ice.OutputStream outS__, ServerLogInfo v__)
                        {
                            outS__.writeObject(v__);
                        }
                        
                        public void read()
                        {
                            // Registers the patcher only; decoding may complete later.
                            _in.readObject(_pp);
                        }
                        
                        public ServerLogInfo value
                        {
                            get
                            {
                                // Casts the patched object; the patcher was keyed with
                                // ServerLogInfo's type id.
                                return (ServerLogInfo)_pp.value;
                            }
                        }
                        
                        public ServerLogInfoHelper(Ice.InputStream inS__)
                        {
                            _in = inS__;
                            // Must match ServerLogInfo.ids__[1].
                            _pp = new IceInternal.ParamPatcher<ServerLogInfo>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerLogInfo");
                        }
                        
                        private Ice.InputStream _in;
                        private IceInternal.ParamPatcher<ServerLogInfo> _pp;
                    }
                }
            }
        }
    }
}

namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {
                    [System.Runtime.InteropServices.ComVisible(false)]
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public partial class ServerLogInfo : AResourceInfo
                    {
                        /// <summary>
                        /// The only field of this class's slice, encoded as a string.
                        /// </summary>
                        public string FileName;
                        
                        /// <summary>
                        /// FileName stays null until assigned or read.
                        /// </summary>
                        public ServerLogInfo()
                        {
                        }
                        
                        /// <summary>
                        /// Five shared values go to AResourceInfo; FileName is set here.
                        /// </summary>
                        public ServerLogInfo(string Id, string ResourceName, int ResourceSize, string CreationDate, string ResourceUrl, string FileName) : 
                                base(Id, ResourceName, ResourceSize, CreationDate, ResourceUrl)
                        {
                            this.FileName = FileName;
                        }
                        
                        /// <summary>
                        /// Depends on ids__ being sorted; AResourceInfo sorts before ServerLogInfo,
                        /// and both sort before "::Ice::Object".
                        /// </summary>
                        public override bool ice_isA(string s)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
                        }
                        
                        public override bool ice_isA(string s, Ice.Current current__)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
                        }
                        
                        /// <summary>
                        /// Returns the shared static array.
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
                        /// Own id sits at index 1 because of the sort order.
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
                        /// Type id, a slice holding FileName, then the base part, in the order both
                        /// readers expect.
                        /// </summary>
                        public override void write__(IceInternal.BasicStream os__)
                        {
                            os__.writeTypeId(ServerLogInfo.ice_staticId());
                            os__.startWriteSlice();
                            os__.writeString(FileName);
                            os__.endWriteSlice();
                            base.write__(os__);
                        }
                        
                        /// <summary>
                        /// Skips the type id when rid__ is false because the caller has already
                        /// read it.
                        /// </summary>
                        public override void read__(IceInternal.BasicStream is__, bool rid__)
                        {
                            if(rid__)
                            {
                                is__.readTypeId();
                            }
                            is__.startReadSlice();
                            FileName = is__.readString();
                            is__.endReadSlice();
                            // Base part after this slice, its type id read first.
                            base.read__(is__, true);
                        }
                        
                        /// <summary>
                        /// Same layout as the BasicStream writer; keep the two in step.
                        /// </summary>
                        public override void write__(Ice.OutputStream outS__)
                        {
                            outS__.writeTypeId(ServerLogInfo.ice_staticId());
                            outS__.startSlice();
                            outS__.writeString(FileName);
                            outS__.endSlice();
                            base.write__(outS__);
                        }
                        
                        /// <summary>
                        /// Same sequence as the BasicStream reader, through the public stream.
                        /// </summary>
                        public override void read__(Ice.InputStream inS__, bool rid__)
                        {
                            if(rid__)
                            {
                                inS__.readTypeId();
                            }
                            inS__.startSlice();
                            FileName = inS__.readString();
                            inS__.endSlice();
                            // true makes the base reader consume its preceding type id.
                            base.read__(inS__, true);
                        }
                        
                        /// <summary>
                        /// Sorted type ids; index 1 must remain ServerLogInfo's own id.
                        /// </summary>
                        public static new readonly string[] ids__ = 
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerLogInfo",
                            "::Ice::Object"
                        };
                    }
                }
            }
        }
    }
}

namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {
                    /// <summary>
                    /// Helper for DatabaseInfo with the usual order: construct, read, take value
                    /// once the stream has patched the instance.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class DatabaseInfoHelper
                    {
                        public static void write(Ice.OutputStream outS__, DatabaseInfo v__)
                        {
                            outS__.writeObject(v__);
                        }
                        
                        public void read()
                        {
                            // Only registers the patcher; the DatabaseInfo may arrive later.
                            _in.readObject(_pp);
                        }
                        
                        public DatabaseInfo value
                        {
                            get
                            {
                                // Casts the patched object to DatabaseInfo.
                                return (DatabaseInfo)_pp.value;
                            }
                        }
                        
                        public DatabaseInfoHelper(Ice.InputStream inS__)
                        {
                            _in = inS__;
                            // Type id must equal DatabaseInfo.ids__[1].
                            _pp = new IceInternal.ParamPatcher<DatabaseInfo>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DatabaseInfo");
                        }
                        
                        private Ice.InputStream _in;
                        private IceInternal.ParamPatcher<DatabaseInfo> _pp;
                    }
                }
            }
        }
    }
}

namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {
                    [System.Runtime.InteropServices.ComVisible(false)]
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public partial class DatabaseInfo : AResourceInfo
                    {
                        /// <summary>
                        /// The nine fields below are encoded in declaration order; the readers
                        /// assume exactly that sequence.
                        /// </summary>
                        public string Comment;
                        
                        /// <summary>
                        /// Encoded as a 4-byte int, second in the slice.
                        /// </summary>
                        public int CurrentBackupOffset;
                        
                        public string DbVersion;
                        
                        public string ExportServerVersion;
                        
                        /// <summary>
                        /// Encoded with writeBool, fifth in the slice.
                        /// </summary>
                        public bool IsReference;
                        
                        public string Label;
                        
                        /// <summary>
                        /// Encoded as a long, the only 8-byte integer field of this slice.
                        /// </summary>
                        public long LastServerChangeDate;
                        
                        public int Location;
                        
                        /// <summary>
                        /// Last field in the slice, encoded with writeBool.
                        /// </summary>
                        public bool Resources;
                        
                        /// <summary>
                        /// All nine fields keep their defaults (null, 0, false) until set or read.
                        /// </summary>
                        public DatabaseInfo()
                        {
                        }
                        
                        /// <summary>
                        /// Passes the five shared values to AResourceInfo and then assigns the nine
                        /// own fields one to one.
                        /// </summary>
                        public DatabaseInfo(string Id, string ResourceName, int ResourceSize, string CreationDate, string ResourceUrl, string Comment, int CurrentBackupOffset, string DbVersion, string ExportServerVersion, bool IsReference, string Label, long LastServerChangeDate, int Location, bool Resources) : 
                                base(Id, ResourceName, ResourceSize, CreationDate, ResourceUrl)
                        {
                            this.Comment = Comment;
                            this.CurrentBackupOffset = CurrentBackupOffset;
                            this.DbVersion = DbVersion;
                            this.ExportServerVersion = ExportServerVersion;
                            this.IsReference = IsReference;
                            this.Label = Label;
                            this.LastServerChangeDate = LastServerChangeDate;
                            this.Location = Location;
                            this.Resources = Resources;
                        }
                        
                        /// <summary>
                        /// ids__ is sorted with AResourceInfo before DatabaseInfo and both before
                        /// "::Ice::Object", as the binary search requires.
                        /// </summary>
                        public override bool ice_isA(string s)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
                        }
                        
                        public override bool ice_isA(string s, Ice.Current current__)
                        {
                            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
                        }
                        
                        /// <summary>
                        /// Returns the shared static array itself.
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
                        /// Own id at index 1 while the sort order holds.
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
                        /// Writes the type id, then the nine fields in declaration order inside one
                        /// slice, then the base part. Swapping two strings such as Comment and
                        /// DbVersion would silently exchange their values; moving an int past a
                        /// string would make every later field decode from the wrong bytes.
                        /// </summary>
                        public override void write__(IceInternal.BasicStream os__)
                        {
                            os__.writeTypeId(DatabaseInfo.ice_staticId());
                            os__.startWriteSlice();
                            os__.writeString(Comment);
                            os__.writeInt(CurrentBackupOffset);
                            os__.writeString(DbVersion);
                            os__.writeString(ExportServerVersion);
                            os__.writeBool(IsReference);
                            os__.writeString(Label);
                            os__.writeLong(LastServerChangeDate);
                            os__.writeInt(Location);
                            os__.writeBool(Resources);
                            os__.endWriteSlice();
                            // Base part follows this slice, matching both readers.
                            base.write__(os__);
                        }
                        
                        /// <summary>
                        /// Reads the type id only if rid__ is true, then the fields in the writer's
                        /// order.
                        /// </summary>
                        public override void read__(IceInternal.BasicStream is__, bool rid__)
                        {
                            if(rid__)
                            {
                                is__.readTypeId();
                            }
                            is__.startReadSlice();
                            // Order must match the writers exactly: Comment, CurrentBackupOffset,
                            // DbVersion, ExportServerVersion, IsReference, Label,
                            // LastServerChangeDate, Location, Resources.
                            Comment = is__.readString();
                            CurrentBackupOffset = is__.readInt();
                            DbVersion = is__.readString();
                            ExportServerVersion = is__.readString();
                            IsReference = is__.readBool();
                            Label = is__.readString();
                            LastServerChangeDate = is__.readLong();
                            Location = is__.readInt();
                            Resources = is__.readBool();
                            is__.endReadSlice();
                            // Base part read last, its type id first.
                            base.read__(is__, true);
                        }
                        
                        /// <summary>
                        /// Public-stream version of the BasicStream writer; the field order must be
                        /// identical.
                        /// </summary>
                        public override void write__(Ice.OutputStream outS__)
                        {
                            outS__.writeTypeId(DatabaseInfo.ice_staticId());
                            outS__.startSlice();
                            outS__.writeString(Comment);
                            outS__.writeInt(CurrentBackupOffset);
                            outS__.writeString(DbVersion);
                            outS__.writeString(ExportServerVersion);
                            outS__.writeBool(IsReference);
                            outS__.writeString(Label);
                            outS__.writeLong(LastServerChangeDate);
                            outS__.writeInt(Location);
                            outS__.writeBool(Resources);
                            outS__.endSlice();
                            base.write__(outS__);
                        }
                        
                        /// <summary>
                        /// Public-stream version of the BasicStream reader; any field added to one
                        /// reader must be added to the other and to both writers at the same
                        /// position.
                        /// </summary>
                        public override void read__(Ice.InputStream inS__, bool rid__)
                        {
                            if(rid__)
                            {
                                inS__.readTypeId();
                            }
                            inS__.startSlice();
                            Comment = inS__.readString();
                            CurrentBackupOffset = inS__.readInt();
                            DbVersion = inS__.readString();
                            ExportServerVersion = inS__.readString();
                            IsReference = inS__.readBool();
                            Label = inS__.readString();
                            LastServerChangeDate = inS__.readLong();
                            Location = inS__.readInt();
                            Resources = inS__.readBool();
                            inS__.endSlice();
                            // Reads the base part after this slice, with its type id.
                            base.read__(inS__, true);
                        }
                        
                        /// <summary>
                        /// Sorted type ids for ice_isA; ice_id and ice_staticId read index 1.
                        /// </summary>
                        public static new readonly string[] ids__ = 
                        {
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
                            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DatabaseInfo",
                            "::Ice::Object"
                        };
                    }
                }
            }
        }
    }
}

namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {
                    /// <summary>
                    /// Helper for ResourceData: write hands the instance to the stream as a class
                    /// object, and read registers a patcher whose value is cast once the stream
                    /// supplies it.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    public sealed class ResourceDataHelper
                    {
                        public static void write(Ice.OutputStream outS__, ResourceData v__)
                        {
                            // The instance itself is marshaled by the stream as a class object.
                            outS__.writeObject(v__);
                        }
                        
                        public void read()
                        {
                            // Only registers the patcher; take value after the stream has
                            // delivered the instance.
                            _in.readObject(_pp);
                        }
                        
                        public ResourceData value
                        {
                            get
                            {
                                // Casts whatever the patcher holds to ResourceData.
                                return (ResourceData)_pp.value;
                            }
                        }
                        
                        public ResourceDataHelper(Ice.InputStream inS__)
                        {
                            _in = inS__;
                            // The patcher is keyed by ResourceData's Slice type id, which tells it
                            // the type to expect.
                            _pp = new IceInternal.ParamPatcher<ResourceData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceData");
                        }
                        
                        /// <summary>
                        /// Kept for read; the static write does not use it.
                        /// </summary>
                        private Ice.InputStream _in;
                        private IceInternal.ParamPatcher<ResourceData> _pp;
                    }
                }
            }
        }
    }
}
