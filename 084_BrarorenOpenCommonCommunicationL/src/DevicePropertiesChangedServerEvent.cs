/*
 * Describes a server event that carries a list of DeviceProperties objects on top of the
 * ServerEvent base (EventKind and EventData), together with a helper for reading and writing it as
 * a standalone parameter. On writing, the event's own slice holds a count followed by one object
 * reference per element, and then the ServerEvent part follows. On reading, each element is handed
 * to a ListPatcher, which places the decoded object at its index once the stream resolves it. Both
 * stream flavours encode the same layout.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Wraps an input stream so that a DevicePropertiesChangedServerEvent parameter can be read
    /// through a patcher. The caller creates the helper, calls read, and takes value once the
    /// stream has delivered the object.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DevicePropertiesChangedServerEventHelper
    {
        public DevicePropertiesChangedServerEventHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher is created with this class's static type id, so it is tied to
            // DevicePropertiesChangedServerEvent instances.
            _pp = new IceInternal.ParamPatcher<DevicePropertiesChangedServerEvent>(DevicePropertiesChangedServerEvent.ice_staticId());
        }

        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<DevicePropertiesChangedServerEvent> _pp;

        public static void write(Ice.OutputStream outS__, DevicePropertiesChangedServerEvent v__)
        {
            outS__.writeObject(v__);
        }

        public void read()
        {
            // Asks the stream to decode an object into the patcher. The object is assigned to the
            // patcher when the stream resolves it, not necessarily by the time this call returns.
            _in.readObject(_pp);
        }

        public DevicePropertiesChangedServerEvent value
        {
            get
            {
                // Casts whatever the patcher received. The cast fails if that object is not a
                // DevicePropertiesChangedServerEvent.
                return (DevicePropertiesChangedServerEvent)_pp.value;
            }
        }
    }

    [global::System.Runtime.InteropServices.ComVisible(false)]
    public class DevicePropertiesChangedServerEvent : ServerEvent
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public global::System.Collections.Generic.List<DeviceProperties> DeviceProperties;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public DevicePropertiesChangedServerEvent()
        {
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public DevicePropertiesChangedServerEvent(string EventKind, global::System.Collections.Generic.Dictionary<string, string> EventData, global::System.Collections.Generic.List<DeviceProperties> DeviceProperties) :
            base(EventKind, EventData)
        {
                // EventKind and EventData go to the ServerEvent constructor. The list reference is
                // stored as given, so later changes the caller makes to that list show up in this
                // event.
                this.DeviceProperties = DeviceProperties;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override bool ice_isA(string s, global::Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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

        #region Slice data members

        /// <summary>
        /// This type's own id, its ServerEvent base and "::Ice::Object", in ordinal order ('D'
        /// before 'S' before 'I' after the common prefix). That order is what the BinarySearch in
        /// ice_isA requires, and it puts the own id at index 0.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public new static readonly string[] ids__ = { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicePropertiesChangedServerEvent", "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent", "::Ice::Object" };

        #endregion

        #region Marshaling support

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(IceInternal.BasicStream os__)
        {
            // Type id first, then this class's slice, then the ServerEvent slice through
            // base.write__, so a reader sees the most-derived data first.
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            // A null list is written as count 0, so the reader rebuilds an empty list. After a
            // round trip, null and empty cannot be told apart.
            if(DeviceProperties == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(DeviceProperties.Count);
                for(int ix__ = 0; ix__ < DeviceProperties.Count; ++ix__)
                {
                    // Each element is written as an object reference rather than inline, so the
                    // stream can encode shared or derived DeviceProperties instances.
                    os__.writeObject(DeviceProperties[ix__]);
                }
            }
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
            // Reads the element count. The stream checks it against the bytes that remain, using 4
            // as the least size of one element, so an oversized count is rejected before the list
            // is allocated.
            int sz__ = is__.readAndCheckSeqSize(4);
            // Passing sz__ only sets the capacity. The slots are filled by the patchers below, in
            // index order ix__.
            DeviceProperties = new global::System.Collections.Generic.List<DeviceProperties>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                // There is one patcher per element, bound to this list and index ix__. This lets a
                // referenced object that is decoded later still land in the right position.
                IceInternal.ListPatcher<DeviceProperties> _DeviceProperties_prx = new IceInternal.ListPatcher<DeviceProperties>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperties", DeviceProperties, ix__);
                is__.readObject(_DeviceProperties_prx);
            }
            is__.endReadSlice();
            // Reads the ServerEvent slice that write__ placed after this one, with true because
            // that slice carries its own type id.
            base.read__(is__, true);
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
        public override void write__(Ice.OutputStream outS__)
        {
            // Mirrors the BasicStream write__ through the public API: a null list again becomes
            // count 0, and each element is written as an object reference.
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            if(DeviceProperties == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(DeviceProperties.Count);
                for(int ix__ = 0; ix__ < DeviceProperties.Count; ++ix__)
                {
                    outS__.writeObject(DeviceProperties[ix__]);
                }
            }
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
            inS__.startSlice();
            // Count validation and per-index patchers as in the BasicStream read__. The list is
            // complete only after the stream has resolved every referenced object.
            int sz__ = inS__.readAndCheckSeqSize(4);
            DeviceProperties = new global::System.Collections.Generic.List<DeviceProperties>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<DeviceProperties> _DeviceProperties_prx = new IceInternal.ListPatcher<DeviceProperties>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperties", DeviceProperties, ix__);
                inS__.readObject(_DeviceProperties_prx);
            }
            inS__.endSlice();
            base.read__(inS__, true);
        }
        #endregion

    }
}
