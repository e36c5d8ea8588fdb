#pragma warning disable 1591


#region User Definitions


namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
using Ice;

using IceInternal;

using System;


using System.Collections.Generic;


using System.Runtime.InteropServices;




using System.CodeDom.Compiler;

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public sealed class ServerInfoDataResultPrxHelper : Ice.ObjectPrxHelperBase, ServerInfoDataResultPrx
    {
        public static ServerInfoDataResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ServerInfoDataResultPrx d = b as ServerInfoDataResultPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                ServerInfoDataResultPrxHelper h = new ServerInfoDataResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static ServerInfoDataResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ServerInfoDataResultPrx d = b as ServerInfoDataResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                ServerInfoDataResultPrxHelper h = new ServerInfoDataResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static ServerInfoDataResultPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    ServerInfoDataResultPrxHelper h = new ServerInfoDataResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        public static ServerInfoDataResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    ServerInfoDataResultPrxHelper h = new ServerInfoDataResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        public static ServerInfoDataResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ServerInfoDataResultPrx d = b as ServerInfoDataResultPrx;
            if(d == null)
            {
                ServerInfoDataResultPrxHelper h = new ServerInfoDataResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static ServerInfoDataResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            ServerInfoDataResultPrxHelper h = new ServerInfoDataResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ServerInfoDataResultDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ServerInfoDataResultDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, ServerInfoDataResultPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static ServerInfoDataResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ServerInfoDataResultPrxHelper result = new ServerInfoDataResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, ServerInfoDataResultPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static ServerInfoDataResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ServerInfoDataResultPrxHelper result = new ServerInfoDataResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public ServerInfoDataResultPrxHelper()
                : base()
        {}
        
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerInfoDataResult",
            "::Ice::Object"
        };
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
using Ice;

using IceInternal;

using System;


using System.Collections.Generic;


using System.Runtime.InteropServices;




using System.CodeDom.Compiler;

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public sealed class EphemerideInfoResultPrxHelper : Ice.ObjectPrxHelperBase, EphemerideInfoResultPrx
    {
        public static EphemerideInfoResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            EphemerideInfoResultPrx d = b as EphemerideInfoResultPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                EphemerideInfoResultPrxHelper h = new EphemerideInfoResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static EphemerideInfoResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            EphemerideInfoResultPrx d = b as EphemerideInfoResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                EphemerideInfoResultPrxHelper h = new EphemerideInfoResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static EphemerideInfoResultPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    EphemerideInfoResultPrxHelper h = new EphemerideInfoResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        public static EphemerideInfoResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    EphemerideInfoResultPrxHelper h = new EphemerideInfoResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        public static EphemerideInfoResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            EphemerideInfoResultPrx d = b as EphemerideInfoResultPrx;
            if(d == null)
            {
                EphemerideInfoResultPrxHelper h = new EphemerideInfoResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static EphemerideInfoResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            EphemerideInfoResultPrxHelper h = new EphemerideInfoResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new EphemerideInfoResultDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new EphemerideInfoResultDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, EphemerideInfoResultPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static EphemerideInfoResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                EphemerideInfoResultPrxHelper result = new EphemerideInfoResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, EphemerideInfoResultPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static EphemerideInfoResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                EphemerideInfoResultPrxHelper result = new EphemerideInfoResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public EphemerideInfoResultPrxHelper()
                : base()
        {}
        
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::EphemerideInfoResult",
            "::Ice::Object"
        };
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
using Ice;

using IceInternal;

using System;


using System.Collections.Generic;


using System.Runtime.InteropServices;




using System.CodeDom.Compiler;

[System.Runtime.InteropServices.ComVisibleAttribute(false)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ControllerStatusResultPrxHelper : Ice.ObjectPrxHelperBase, ControllerStatusResultPrx
    {
        public static ControllerStatusResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ControllerStatusResultPrx d = b as ControllerStatusResultPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                ControllerStatusResultPrxHelper h = new ControllerStatusResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static ControllerStatusResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ControllerStatusResultPrx d = b as ControllerStatusResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                ControllerStatusResultPrxHelper h = new ControllerStatusResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static ControllerStatusResultPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    ControllerStatusResultPrxHelper h = new ControllerStatusResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        public static ControllerStatusResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    ControllerStatusResultPrxHelper h = new ControllerStatusResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        public static ControllerStatusResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ControllerStatusResultPrx d = b as ControllerStatusResultPrx;
            if(d == null)
            {
                ControllerStatusResultPrxHelper h = new ControllerStatusResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static ControllerStatusResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            ControllerStatusResultPrxHelper h = new ControllerStatusResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ControllerStatusResultDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ControllerStatusResultDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, ControllerStatusResultPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static ControllerStatusResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ControllerStatusResultPrxHelper result = new ControllerStatusResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, ControllerStatusResultPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static ControllerStatusResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ControllerStatusResultPrxHelper result = new ControllerStatusResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public ControllerStatusResultPrxHelper()
                : base()
        {}
        
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ControllerStatusResult",
            "::Ice::Object"
        };
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
using Ice;

using IceInternal;

using System;


using System.Collections.Generic;


using System.Runtime.InteropServices;




using System.CodeDom.Compiler;

[System.Runtime.InteropServices.ComVisibleAttribute(false)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class JournalFiltersRequestPrxHelper : Ice.ObjectPrxHelperBase, JournalFiltersRequestPrx
    {
        public static JournalFiltersRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            JournalFiltersRequestPrx d = b as JournalFiltersRequestPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                JournalFiltersRequestPrxHelper h = new JournalFiltersRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static JournalFiltersRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            JournalFiltersRequestPrx d = b as JournalFiltersRequestPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                JournalFiltersRequestPrxHelper h = new JournalFiltersRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static JournalFiltersRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    JournalFiltersRequestPrxHelper h = new JournalFiltersRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        public static JournalFiltersRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    JournalFiltersRequestPrxHelper h = new JournalFiltersRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        public static JournalFiltersRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            JournalFiltersRequestPrx d = b as JournalFiltersRequestPrx;
            if(d == null)
            {
                JournalFiltersRequestPrxHelper h = new JournalFiltersRequestPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static JournalFiltersRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            JournalFiltersRequestPrxHelper h = new JournalFiltersRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new JournalFiltersRequestDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new JournalFiltersRequestDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, JournalFiltersRequestPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static JournalFiltersRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                JournalFiltersRequestPrxHelper result = new JournalFiltersRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, JournalFiltersRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static JournalFiltersRequestPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                JournalFiltersRequestPrxHelper result = new JournalFiltersRequestPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public JournalFiltersRequestPrxHelper()
                : base()
        {}
        
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::JournalFiltersRequest",
            "::Ice::Object"
        };
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
using Ice;

using IceInternal;

using System;


using System.Collections.Generic;


using System.Runtime.InteropServices;




using System.CodeDom.Compiler;

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public sealed class JournalItemPrxHelper : Ice.ObjectPrxHelperBase, JournalItemPrx
    {
        public static JournalItemPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            JournalItemPrx d = b as JournalItemPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                JournalItemPrxHelper h = new JournalItemPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static JournalItemPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            JournalItemPrx d = b as JournalItemPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                JournalItemPrxHelper h = new JournalItemPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static JournalItemPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    JournalItemPrxHelper h = new JournalItemPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        public static JournalItemPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    JournalItemPrxHelper h = new JournalItemPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        public static JournalItemPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            JournalItemPrx d = b as JournalItemPrx;
            if(d == null)
            {
                JournalItemPrxHelper h = new JournalItemPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static JournalItemPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            JournalItemPrxHelper h = new JournalItemPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new JournalItemDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new JournalItemDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, JournalItemPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static JournalItemPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                JournalItemPrxHelper result = new JournalItemPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, JournalItemPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static JournalItemPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                JournalItemPrxHelper result = new JournalItemPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public JournalItemPrxHelper()
                : base()
        {}
        
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::JournalItem",
            "::Ice::Object"
        };
    }
[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    
    public sealed class JournalItemListHelper 
    {
        public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<JournalItem> v__)
        {
            if(v__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                for(int ix = 0; ix < v__.Count; ++ix)
                {
                    os__.writeObject(v__[ix]);
                }
            }
        }

        public static System.Collections.Generic.List<JournalItem> read(IceInternal.BasicStream is__)
        {
            System.Collections.Generic.List<JournalItem> v__;
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<JournalItem>(sz__);
            for(int ix = 0; ix < sz__; ++ix)
            {
                IceInternal.ListPatcher<JournalItem> spxPatcher = new IceInternal.ListPatcher<JournalItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::JournalItem", v__, ix);
                is__.readObject(spxPatcher);
            }
            return v__;
        }
        public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<JournalItem> v__)
        {
            if(v__ == null)
            {
                outS__.writeSize(0);
            }
            else
            {
                outS__.writeSize(v__.Count);
                for(int ix = 0; ix < v__.Count; ++ix)
                {
                    outS__.writeObject(v__[ix]);
                }
            }
        }

        public static System.Collections.Generic.List<JournalItem> read(Ice.InputStream inS__)
        {
            System.Collections.Generic.List<JournalItem> v__;
            {
                int sz__ = inS__.readAndCheckSeqSize(4);
                v__ = new System.Collections.Generic.List<JournalItem>(sz__);
                for(int ix = 0; ix < sz__; ++ix)
                {
                    IceInternal.ListPatcher<JournalItem> spxPatcher = new IceInternal.ListPatcher<JournalItem>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::JournalItem", v__, ix);
                    inS__.readObject(spxPatcher);
                }
            }
            return v__;
        }
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
using Ice;

using IceInternal;

using System;


using System.Collections.Generic;


using System.Runtime.InteropServices;




using System.CodeDom.Compiler;

[System.Runtime.InteropServices.ComVisibleAttribute(false)]
[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetJournalResultPrxHelper : Ice.ObjectPrxHelperBase, GetJournalResultPrx
    {
        public static GetJournalResultPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetJournalResultPrx d = b as GetJournalResultPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                GetJournalResultPrxHelper h = new GetJournalResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static GetJournalResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetJournalResultPrx d = b as GetJournalResultPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                GetJournalResultPrxHelper h = new GetJournalResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static GetJournalResultPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    GetJournalResultPrxHelper h = new GetJournalResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        public static GetJournalResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    GetJournalResultPrxHelper h = new GetJournalResultPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException ex)
            {
            }
            return null;
        }

        public static GetJournalResultPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetJournalResultPrx d = b as GetJournalResultPrx;
            if(d == null)
            {
                GetJournalResultPrxHelper h = new GetJournalResultPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        public static GetJournalResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetJournalResultPrxHelper h = new GetJournalResultPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetJournalResultDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetJournalResultDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, GetJournalResultPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static GetJournalResultPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                GetJournalResultPrxHelper result = new GetJournalResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, GetJournalResultPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static GetJournalResultPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                GetJournalResultPrxHelper result = new GetJournalResultPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public GetJournalResultPrxHelper()
                : base()
        {}
        
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetJournalResult",
            "::Ice::Object"
        };
    }
}


#endregion

#pragma warning restore 1591
