namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System.Collections.Generic;
using _System = System;
using _Microsoft = Microsoft;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class CameraArchiveInfoPrxHelper : Ice.ObjectPrxHelperBase, CameraArchiveInfoPrx, AResourceInfoPrx, Ice.ObjectPrx
    {
        public static CameraArchiveInfoPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            CameraArchiveInfoPrx s = b as CameraArchiveInfoPrx;
            if(ReferenceEquals(s, null) && b.ice_isA(ice_staticId()))
            {
                CameraArchiveInfoPrxHelper ih = new CameraArchiveInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static CameraArchiveInfoPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            CameraArchiveInfoPrx s = b as CameraArchiveInfoPrx;
            if(ReferenceEquals(s, null) && b.ice_isA(ice_staticId(), ctx))
            {
                CameraArchiveInfoPrxHelper ih = new CameraArchiveInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static CameraArchiveInfoPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    CameraArchiveInfoPrxHelper ih = new CameraArchiveInfoPrxHelper();
                    ih.copyFrom__(bb);
                    return ih;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        public static CameraArchiveInfoPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    CameraArchiveInfoPrxHelper ih = new CameraArchiveInfoPrxHelper();
                    ih.copyFrom__(bb);
                    return ih;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        public static CameraArchiveInfoPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            CameraArchiveInfoPrx s = b as CameraArchiveInfoPrx;
            if(ReferenceEquals(s, null))
            {
                CameraArchiveInfoPrxHelper ih = new CameraArchiveInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static CameraArchiveInfoPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            CameraArchiveInfoPrxHelper ih = new CameraArchiveInfoPrxHelper();
            ih.copyFrom__(bb);
            return ih;
        }
        
        public static new string ice_staticId()
        {
            return ids__[1];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new CameraArchiveInfoDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new CameraArchiveInfoDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, CameraArchiveInfoPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static CameraArchiveInfoPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                CameraArchiveInfoPrxHelper result = new CameraArchiveInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, CameraArchiveInfoPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static CameraArchiveInfoPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                CameraArchiveInfoPrxHelper result = new CameraArchiveInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public new static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CameraArchiveInfo",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class CameraPresetInfoPrxHelper : Ice.ObjectPrxHelperBase, CameraPresetInfoPrx, AResourceInfoPrx, Ice.ObjectPrx
    {
        public static CameraPresetInfoPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            CameraPresetInfoPrx s = b as CameraPresetInfoPrx;
            if(ReferenceEquals(s, null) && b.ice_isA(ice_staticId()))
            {
                CameraPresetInfoPrxHelper ih = new CameraPresetInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static CameraPresetInfoPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            CameraPresetInfoPrx s = b as CameraPresetInfoPrx;
            if(ReferenceEquals(s, null) && b.ice_isA(ice_staticId(), ctx))
            {
                CameraPresetInfoPrxHelper ih = new CameraPresetInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static CameraPresetInfoPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    CameraPresetInfoPrxHelper ih = new CameraPresetInfoPrxHelper();
                    ih.copyFrom__(bb);
                    return ih;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        public static CameraPresetInfoPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    CameraPresetInfoPrxHelper ih = new CameraPresetInfoPrxHelper();
                    ih.copyFrom__(bb);
                    return ih;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        public static CameraPresetInfoPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            CameraPresetInfoPrx s = b as CameraPresetInfoPrx;
            if(ReferenceEquals(s, null))
            {
                CameraPresetInfoPrxHelper ih = new CameraPresetInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static CameraPresetInfoPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            CameraPresetInfoPrxHelper ih = new CameraPresetInfoPrxHelper();
            ih.copyFrom__(bb);
            return ih;
        }
        
        public static new string ice_staticId()
        {
            return ids__[1];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new CameraPresetInfoDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new CameraPresetInfoDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, CameraPresetInfoPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static CameraPresetInfoPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                CameraPresetInfoPrxHelper result = new CameraPresetInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, CameraPresetInfoPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static CameraPresetInfoPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                CameraPresetInfoPrxHelper result = new CameraPresetInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public new static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CameraPresetInfo",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class MultipleArchiveCameraInfoPrxHelper : Ice.ObjectPrxHelperBase, MultipleArchiveCameraInfoPrx, AResourceInfoPrx, Ice.ObjectPrx
    {
        public static MultipleArchiveCameraInfoPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            MultipleArchiveCameraInfoPrx s = b as MultipleArchiveCameraInfoPrx;
            if(ReferenceEquals(s, null) && b.ice_isA(ice_staticId()))
            {
                MultipleArchiveCameraInfoPrxHelper ih = new MultipleArchiveCameraInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static MultipleArchiveCameraInfoPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            MultipleArchiveCameraInfoPrx s = b as MultipleArchiveCameraInfoPrx;
            if(ReferenceEquals(s, null) && b.ice_isA(ice_staticId(), ctx))
            {
                MultipleArchiveCameraInfoPrxHelper ih = new MultipleArchiveCameraInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static MultipleArchiveCameraInfoPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    MultipleArchiveCameraInfoPrxHelper ih = new MultipleArchiveCameraInfoPrxHelper();
                    ih.copyFrom__(bb);
                    return ih;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        public static MultipleArchiveCameraInfoPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    MultipleArchiveCameraInfoPrxHelper ih = new MultipleArchiveCameraInfoPrxHelper();
                    ih.copyFrom__(bb);
                    return ih;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        public static MultipleArchiveCameraInfoPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            MultipleArchiveCameraInfoPrx s = b as MultipleArchiveCameraInfoPrx;
            if(ReferenceEquals(s, null))
            {
                MultipleArchiveCameraInfoPrxHelper ih = new MultipleArchiveCameraInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static MultipleArchiveCameraInfoPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            MultipleArchiveCameraInfoPrxHelper ih = new MultipleArchiveCameraInfoPrxHelper();
            ih.copyFrom__(bb);
            return ih;
        }
        
        public static new string ice_staticId()
        {
            return ids__[1];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new MultipleArchiveCameraInfoDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new MultipleArchiveCameraInfoDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, MultipleArchiveCameraInfoPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static MultipleArchiveCameraInfoPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                MultipleArchiveCameraInfoPrxHelper result = new MultipleArchiveCameraInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, MultipleArchiveCameraInfoPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static MultipleArchiveCameraInfoPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                MultipleArchiveCameraInfoPrxHelper result = new MultipleArchiveCameraInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public new static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MultipleArchiveCameraInfo",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class MultipleArchivePresetInfoPrxHelper : Ice.ObjectPrxHelperBase, MultipleArchivePresetInfoPrx, AResourceInfoPrx, Ice.ObjectPrx
    {
        public static MultipleArchivePresetInfoPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            MultipleArchivePresetInfoPrx s = b as MultipleArchivePresetInfoPrx;
            if(ReferenceEquals(s, null) && b.ice_isA(ice_staticId()))
            {
                MultipleArchivePresetInfoPrxHelper ih = new MultipleArchivePresetInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static MultipleArchivePresetInfoPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            MultipleArchivePresetInfoPrx s = b as MultipleArchivePresetInfoPrx;
            if(ReferenceEquals(s, null) && b.ice_isA(ice_staticId(), ctx))
            {
                MultipleArchivePresetInfoPrxHelper ih = new MultipleArchivePresetInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static MultipleArchivePresetInfoPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    MultipleArchivePresetInfoPrxHelper ih = new MultipleArchivePresetInfoPrxHelper();
                    ih.copyFrom__(bb);
                    return ih;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        public static MultipleArchivePresetInfoPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    MultipleArchivePresetInfoPrxHelper ih = new MultipleArchivePresetInfoPrxHelper();
                    ih.copyFrom__(bb);
                    return ih;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        public static MultipleArchivePresetInfoPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            MultipleArchivePresetInfoPrx s = b as MultipleArchivePresetInfoPrx;
            if(ReferenceEquals(s, null))
            {
                MultipleArchivePresetInfoPrxHelper ih = new MultipleArchivePresetInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static MultipleArchivePresetInfoPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            MultipleArchivePresetInfoPrxHelper ih = new MultipleArchivePresetInfoPrxHelper();
            ih.copyFrom__(bb);
            return ih;
        }
        
        public static new string ice_staticId()
        {
            return ids__[1];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new MultipleArchivePresetInfoDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new MultipleArchivePresetInfoDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, MultipleArchivePresetInfoPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static MultipleArchivePresetInfoPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                MultipleArchivePresetInfoPrxHelper result = new MultipleArchivePresetInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, MultipleArchivePresetInfoPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static MultipleArchivePresetInfoPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                MultipleArchivePresetInfoPrxHelper result = new MultipleArchivePresetInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public new static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MultipleArchivePresetInfo",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class CustomResourceInfoPrxHelper : Ice.ObjectPrxHelperBase, CustomResourceInfoPrx, AResourceInfoPrx, Ice.ObjectPrx
    {
        public static CustomResourceInfoPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            CustomResourceInfoPrx s = b as CustomResourceInfoPrx;
            if(ReferenceEquals(s, null) && b.ice_isA(ice_staticId()))
            {
                CustomResourceInfoPrxHelper ih = new CustomResourceInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static CustomResourceInfoPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            CustomResourceInfoPrx s = b as CustomResourceInfoPrx;
            if(ReferenceEquals(s, null) && b.ice_isA(ice_staticId(), ctx))
            {
                CustomResourceInfoPrxHelper ih = new CustomResourceInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static CustomResourceInfoPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    CustomResourceInfoPrxHelper ih = new CustomResourceInfoPrxHelper();
                    ih.copyFrom__(bb);
                    return ih;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        public static CustomResourceInfoPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    CustomResourceInfoPrxHelper ih = new CustomResourceInfoPrxHelper();
                    ih.copyFrom__(bb);
                    return ih;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        public static CustomResourceInfoPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            CustomResourceInfoPrx s = b as CustomResourceInfoPrx;
            if(ReferenceEquals(s, null))
            {
                CustomResourceInfoPrxHelper ih = new CustomResourceInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static CustomResourceInfoPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            CustomResourceInfoPrxHelper ih = new CustomResourceInfoPrxHelper();
            ih.copyFrom__(bb);
            return ih;
        }
        
        public static new string ice_staticId()
        {
            return ids__[1];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new CustomResourceInfoDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new CustomResourceInfoDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, CustomResourceInfoPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static CustomResourceInfoPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                CustomResourceInfoPrxHelper result = new CustomResourceInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, CustomResourceInfoPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static CustomResourceInfoPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                CustomResourceInfoPrxHelper result = new CustomResourceInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public new static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::CustomResourceInfo",
            "::Ice::Object"
        };
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class MultipleCustomResourceInfoPrxHelper : Ice.ObjectPrxHelperBase, MultipleCustomResourceInfoPrx, AResourceInfoPrx, Ice.ObjectPrx
    {
        public static MultipleCustomResourceInfoPrx checkedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            MultipleCustomResourceInfoPrx s = b as MultipleCustomResourceInfoPrx;
            if(ReferenceEquals(s, null) && b.ice_isA(ice_staticId()))
            {
                MultipleCustomResourceInfoPrxHelper ih = new MultipleCustomResourceInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static MultipleCustomResourceInfoPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            MultipleCustomResourceInfoPrx s = b as MultipleCustomResourceInfoPrx;
            if(ReferenceEquals(s, null) && b.ice_isA(ice_staticId(), ctx))
            {
                MultipleCustomResourceInfoPrxHelper ih = new MultipleCustomResourceInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static MultipleCustomResourceInfoPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    MultipleCustomResourceInfoPrxHelper ih = new MultipleCustomResourceInfoPrxHelper();
                    ih.copyFrom__(bb);
                    return ih;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        public static MultipleCustomResourceInfoPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    MultipleCustomResourceInfoPrxHelper ih = new MultipleCustomResourceInfoPrxHelper();
                    ih.copyFrom__(bb);
                    return ih;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }
        public static MultipleCustomResourceInfoPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            MultipleCustomResourceInfoPrx s = b as MultipleCustomResourceInfoPrx;
            if(ReferenceEquals(s, null))
            {
                MultipleCustomResourceInfoPrxHelper ih = new MultipleCustomResourceInfoPrxHelper();
                ih.copyFrom__(b);
                s = ih;
            }
            return s;
        }
        public static MultipleCustomResourceInfoPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(ReferenceEquals(b, null))
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            MultipleCustomResourceInfoPrxHelper ih = new MultipleCustomResourceInfoPrxHelper();
            ih.copyFrom__(bb);
            return ih;
        }
        
        public static new string ice_staticId()
        {
            return ids__[1];
        }
        
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new MultipleCustomResourceInfoDelM_();
        }
        
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new MultipleCustomResourceInfoDelD_();
        }
        
        public static void write__(IceInternal.BasicStream os__, MultipleCustomResourceInfoPrx v__)
        {
            os__.writeProxy(v__);
        }
        
        public static MultipleCustomResourceInfoPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                MultipleCustomResourceInfoPrxHelper result = new MultipleCustomResourceInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public static void write(Ice.OutputStream outS__, MultipleCustomResourceInfoPrx v__)
        {
            outS__.writeProxy(v__);
        }
        
        public static MultipleCustomResourceInfoPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                MultipleCustomResourceInfoPrxHelper result = new MultipleCustomResourceInfoPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        public new static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AResourceInfo",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::MultipleCustomResourceInfo",
            "::Ice::Object"
        };
    }
}
