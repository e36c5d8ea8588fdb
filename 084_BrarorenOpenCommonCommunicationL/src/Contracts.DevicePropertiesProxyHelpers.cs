namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;

    #region ENERGY HISTORY DATA
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class EnergyHistoryDataPrxHelper : Ice.ObjectPrxHelperBase, EnergyHistoryDataPrx
    {
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::EnergyHistoryData",
            "::Ice::Object"
        };
    
        public static EnergyHistoryDataPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            EnergyHistoryDataPrx d = b as EnergyHistoryDataPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                EnergyHistoryDataPrxHelper h = new EnergyHistoryDataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
    
        public static EnergyHistoryDataPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            EnergyHistoryDataPrx d = b as EnergyHistoryDataPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                EnergyHistoryDataPrxHelper h = new EnergyHistoryDataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
    
        public static EnergyHistoryDataPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    EnergyHistoryDataPrxHelper h = new EnergyHistoryDataPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
    
        public static EnergyHistoryDataPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    EnergyHistoryDataPrxHelper h = new EnergyHistoryDataPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
    
        public static EnergyHistoryDataPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            EnergyHistoryDataPrx d = b as EnergyHistoryDataPrx;
            if(d == null)
            {
                EnergyHistoryDataPrxHelper h = new EnergyHistoryDataPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
    
        public static EnergyHistoryDataPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            EnergyHistoryDataPrxHelper h = new EnergyHistoryDataPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
    
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        override protected Ice.ObjectDelM_ createDelegateM__()
        {
            return new EnergyHistoryDataDelM_();
        }
    
        override protected Ice.ObjectDelD_ createDelegateD__()
        {
            return new EnergyHistoryDataDelD_();
        }
    
        public static void write__(IceInternal.BasicStream os__, EnergyHistoryDataPrx v__)
        {
            os__.writeProxy(v__);
        }
    
        public static EnergyHistoryDataPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                EnergyHistoryDataPrxHelper result = new EnergyHistoryDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, EnergyHistoryDataPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static EnergyHistoryDataPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                EnergyHistoryDataPrxHelper result = new EnergyHistoryDataPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class EnergyHistoryDataListHelper
    {
        public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<EnergyHistoryData> v__)
        {
            if(v__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                for(int ix__ = 0; ix__ < v__.Count; ++ix__)
                {
                    os__.writeObject((Ice.Object)v__[ix__]);
                }
            }
        }
        
        public static System.Collections.Generic.List<EnergyHistoryData> read(IceInternal.BasicStream is__)
        {
            System.Collections.Generic.List<EnergyHistoryData> v__;
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<EnergyHistoryData>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<EnergyHistoryData> spx__ = new IceInternal.ListPatcher<EnergyHistoryData>(
                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::EnergyHistoryData", v__, ix__);
                is__.readObject(spx__);
            }
            return v__;
        }
        
        public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<EnergyHistoryData> v__)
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
                    outS__.writeObject((Ice.Object)v__[ix__]);
                }
            }
        }
        
        public static System.Collections.Generic.List<EnergyHistoryData> read(Ice.InputStream inS__)
        {
            System.Collections.Generic.List<EnergyHistoryData> v__;
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<EnergyHistoryData>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<EnergyHistoryData> spx__ = new IceInternal.ListPatcher<EnergyHistoryData>(
                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::EnergyHistoryData", v__, ix__);
                inS__.readObject(spx__);
            }
            return v__;
        }
    }
    #endregion


    #region ELECTRICAL_ENERGY_PROPERTIES_PRX_HELPER
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ElectricalEnergyPropertiesPrxHelper : Ice.ObjectPrxHelperBase, ElectricalEnergyPropertiesPrx
    {
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperties",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ElectricalEnergyProperties",
            "::Ice::Object"
        };
    
        public static ElectricalEnergyPropertiesPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ElectricalEnergyPropertiesPrx d = b as ElectricalEnergyPropertiesPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                ElectricalEnergyPropertiesPrxHelper h = new ElectricalEnergyPropertiesPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
    
        public static ElectricalEnergyPropertiesPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ElectricalEnergyPropertiesPrx d = b as ElectricalEnergyPropertiesPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                ElectricalEnergyPropertiesPrxHelper h = new ElectricalEnergyPropertiesPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
    
        public static ElectricalEnergyPropertiesPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    ElectricalEnergyPropertiesPrxHelper h = new ElectricalEnergyPropertiesPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
    
        public static ElectricalEnergyPropertiesPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    ElectricalEnergyPropertiesPrxHelper h = new ElectricalEnergyPropertiesPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
    
        public static ElectricalEnergyPropertiesPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ElectricalEnergyPropertiesPrx d = b as ElectricalEnergyPropertiesPrx;
            if(d == null)
            {
                ElectricalEnergyPropertiesPrxHelper h = new ElectricalEnergyPropertiesPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
    
        public static ElectricalEnergyPropertiesPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            ElectricalEnergyPropertiesPrxHelper h = new ElectricalEnergyPropertiesPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
    
        public static string ice_staticId()
        {
            return ids__[1];
        }
        
        override protected Ice.ObjectDelM_ createDelegateM__()
        {
            return new ElectricalEnergyPropertiesDelM_();
        }
    
        override protected Ice.ObjectDelD_ createDelegateD__()
        {
            return new ElectricalEnergyPropertiesDelD_();
        }
    
        public static void write__(IceInternal.BasicStream os__, ElectricalEnergyPropertiesPrx v__)
        {
            os__.writeProxy(v__);
        }
    
        public static ElectricalEnergyPropertiesPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ElectricalEnergyPropertiesPrxHelper result = new ElectricalEnergyPropertiesPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, ElectricalEnergyPropertiesPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static ElectricalEnergyPropertiesPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ElectricalEnergyPropertiesPrxHelper result = new ElectricalEnergyPropertiesPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
    #endregion


    #region CAMERA_PRESET_PROPERTIES
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class CameraPresetPropertiesPrxHelper : Ice.ObjectPrxHelperBase, CameraPresetPropertiesPrx
    {
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CameraPresetProperties",
            "::Ice::Object"
        };
    
        public static CameraPresetPropertiesPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            CameraPresetPropertiesPrx d = b as CameraPresetPropertiesPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                CameraPresetPropertiesPrxHelper h = new CameraPresetPropertiesPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
    
        public static CameraPresetPropertiesPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            CameraPresetPropertiesPrx d = b as CameraPresetPropertiesPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                CameraPresetPropertiesPrxHelper h = new CameraPresetPropertiesPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
    
        public static CameraPresetPropertiesPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    CameraPresetPropertiesPrxHelper h = new CameraPresetPropertiesPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
    
        public static CameraPresetPropertiesPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    CameraPresetPropertiesPrxHelper h = new CameraPresetPropertiesPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
    
        public static CameraPresetPropertiesPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            CameraPresetPropertiesPrx d = b as CameraPresetPropertiesPrx;
            if(d == null)
            {
                CameraPresetPropertiesPrxHelper h = new CameraPresetPropertiesPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
    
        public static CameraPresetPropertiesPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            CameraPresetPropertiesPrxHelper h = new CameraPresetPropertiesPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
    
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        override protected Ice.ObjectDelM_ createDelegateM__()
        {
            return new CameraPresetPropertiesDelM_();
        }
    
        override protected Ice.ObjectDelD_ createDelegateD__()
        {
            return new CameraPresetPropertiesDelD_();
        }
    
        public static void write__(IceInternal.BasicStream os__, CameraPresetPropertiesPrx v__)
        {
            os__.writeProxy(v__);
        }
    
        public static CameraPresetPropertiesPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                CameraPresetPropertiesPrxHelper result = new CameraPresetPropertiesPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, CameraPresetPropertiesPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static CameraPresetPropertiesPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                CameraPresetPropertiesPrxHelper result = new CameraPresetPropertiesPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class CameraPresetPropertiesListHelper
    {
        public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<CameraPresetProperties> v__)
        {
            if(v__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                for(int ix__ = 0; ix__ < v__.Count; ++ix__)
                {
                    os__.writeObject((Ice.Object)v__[ix__]);
                }
            }
        }
        
        public static System.Collections.Generic.List<CameraPresetProperties> read(IceInternal.BasicStream is__)
        {
            System.Collections.Generic.List<CameraPresetProperties> v__;
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<CameraPresetProperties>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<CameraPresetProperties> spx__ = new IceInternal.ListPatcher<CameraPresetProperties>(
                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CameraPresetProperties", v__, ix__);
                is__.readObject(spx__);
            }
            return v__;
        }
        
        public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<CameraPresetProperties> v__)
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
                    outS__.writeObject((Ice.Object)v__[ix__]);
                }
            }
        }
        
        public static System.Collections.Generic.List<CameraPresetProperties> read(Ice.InputStream inS__)
        {
            System.Collections.Generic.List<CameraPresetProperties> v__;
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<CameraPresetProperties>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<CameraPresetProperties> spx__ = new IceInternal.ListPatcher<CameraPresetProperties>(
                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CameraPresetProperties", v__, ix__);
                inS__.readObject(spx__);
            }
            return v__;
        }
    }
    #endregion


    #region PTZ_CAMERA_PROPERTIES_PRX_HELPER
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class PTZCameraPropertiesPrxHelper : Ice.ObjectPrxHelperBase, PTZCameraPropertiesPrx
    {
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperties",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::PTZCameraProperties",
            "::Ice::Object"
        };
    
        public static PTZCameraPropertiesPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            PTZCameraPropertiesPrx d = b as PTZCameraPropertiesPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                PTZCameraPropertiesPrxHelper h = new PTZCameraPropertiesPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
    
        public static PTZCameraPropertiesPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            PTZCameraPropertiesPrx d = b as PTZCameraPropertiesPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                PTZCameraPropertiesPrxHelper h = new PTZCameraPropertiesPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
    
        public static PTZCameraPropertiesPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    PTZCameraPropertiesPrxHelper h = new PTZCameraPropertiesPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
    
        public static PTZCameraPropertiesPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    PTZCameraPropertiesPrxHelper h = new PTZCameraPropertiesPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
    
        public static PTZCameraPropertiesPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            PTZCameraPropertiesPrx d = b as PTZCameraPropertiesPrx;
            if(d == null)
            {
                PTZCameraPropertiesPrxHelper h = new PTZCameraPropertiesPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
    
        public static PTZCameraPropertiesPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            PTZCameraPropertiesPrxHelper h = new PTZCameraPropertiesPrxHelper();
            h.copyFrom__(bb);
            return h;
        }
    
        public static string ice_staticId()
        {
            return ids__[1];
        }
        
        override protected Ice.ObjectDelM_ createDelegateM__()
        {
            return new PTZCameraPropertiesDelM_();
        }
    
        override protected Ice.ObjectDelD_ createDelegateD__()
        {
            return new PTZCameraPropertiesDelD_();
        }
    
        public static void write__(IceInternal.BasicStream os__, PTZCameraPropertiesPrx v__)
        {
            os__.writeProxy(v__);
        }
    
        public static PTZCameraPropertiesPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                PTZCameraPropertiesPrxHelper result = new PTZCameraPropertiesPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, PTZCameraPropertiesPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static PTZCameraPropertiesPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                PTZCameraPropertiesPrxHelper result = new PTZCameraPropertiesPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
    #endregion

    #region DEVICE_PROPERTIES
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class DevicePropertiesListHelper
    {
        public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<DeviceProperties> v__)
        {
            if(v__ == null)
            {
                os__.writeSize(0);
            }
            else
            {
                os__.writeSize(v__.Count);
                for(int ix__ = 0; ix__ < v__.Count; ++ix__)
                {
                    os__.writeObject((Ice.Object)v__[ix__]);
                }
            }
        }
        
        public static System.Collections.Generic.List<DeviceProperties> read(IceInternal.BasicStream is__)
        {
            System.Collections.Generic.List<DeviceProperties> v__;
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<DeviceProperties>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<DeviceProperties> spx__ = new IceInternal.ListPatcher<DeviceProperties>(
                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperties", v__, ix__);
                is__.readObject(spx__);
            }
            return v__;
        }
        
        public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<DeviceProperties> v__)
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
                    outS__.writeObject((Ice.Object)v__[ix__]);
                }
            }
        }
        
        public static System.Collections.Generic.List<DeviceProperties> read(Ice.InputStream inS__)
        {
            System.Collections.Generic.List<DeviceProperties> v__;
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new System.Collections.Generic.List<DeviceProperties>(sz__);
            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<DeviceProperties> spx__ = new IceInternal.ListPatcher<DeviceProperties>(
                    "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeviceProperties", v__, ix__);
                inS__.readObject(spx__);
            }
            return v__;
        }
    }
    #endregion

    #region DEVICES_PROPERTIES_RESPONSE_PRX_HELPER
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class DevicesPropertiesResponsePrxHelper : Ice.ObjectPrxHelperBase, DevicesPropertiesResponsePrx
    {
        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DevicesPropertiesResponse",
            "::Ice::Object"
        };
    
        public static DevicesPropertiesResponsePrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            DevicesPropertiesResponsePrx d = b as DevicesPropertiesResponsePrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                DevicesPropertiesResponsePrxHelper h = new DevicesPropertiesResponsePrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
    
        public static DevicesPropertiesResponsePrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            DevicesPropertiesResponsePrx d = b as DevicesPropertiesResponsePrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                DevicesPropertiesResponsePrxHelper h = new DevicesPropertiesResponsePrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
    
        public static DevicesPropertiesResponsePrx checkedCast(Ice.ObjectPrx b, string f)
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
                    DevicesPropertiesResponsePrxHelper h = new DevicesPropertiesResponsePrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
    
        public static DevicesPropertiesResponsePrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    DevicesPropertiesResponsePrxHelper h = new DevicesPropertiesResponsePrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
    
        public static DevicesPropertiesResponsePrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            DevicesPropertiesResponsePrx d = b as DevicesPropertiesResponsePrx;
            if(d == null)
            {
                DevicesPropertiesResponsePrxHelper h = new DevicesPropertiesResponsePrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }
    
        public static DevicesPropertiesResponsePrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            DevicesPropertiesResponsePrxHelper h = new DevicesPropertiesResponsePrxHelper();
            h.copyFrom__(bb);
            return h;
        }
    
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        override protected Ice.ObjectDelM_ createDelegateM__()
        {
            return new DevicesPropertiesResponseDelM_();
        }
    
        override protected Ice.ObjectDelD_ createDelegateD__()
        {
            return new DevicesPropertiesResponseDelD_();
        }
    
        public static void write__(IceInternal.BasicStream os__, DevicesPropertiesResponsePrx v__)
        {
            os__.writeProxy(v__);
        }
    
        public static DevicesPropertiesResponsePrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                DevicesPropertiesResponsePrxHelper result = new DevicesPropertiesResponsePrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, DevicesPropertiesResponsePrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static DevicesPropertiesResponsePrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                DevicesPropertiesResponsePrxHelper result = new DevicesPropertiesResponsePrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
    #endregion
}
