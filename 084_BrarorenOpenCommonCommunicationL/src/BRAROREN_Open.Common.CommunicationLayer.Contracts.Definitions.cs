using Ice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [ComVisible(false)]
    public sealed class UpdateSchedulationDefinitionRequestPrxHelper : ObjectPrxHelperBase, UpdateSchedulationDefinitionRequestPrx
    {
        #region Checked and unchecked cast operations

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static UpdateSchedulationDefinitionRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            UpdateSchedulationDefinitionRequestPrx r = b as UpdateSchedulationDefinitionRequestPrx;
            if((r == null) && b.ice_isA(ice_staticId()))
            {
                UpdateSchedulationDefinitionRequestPrxHelper h = new UpdateSchedulationDefinitionRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="ctx">The request context.</param>
        /// <returns>A proxy for this type.</returns>
        public static UpdateSchedulationDefinitionRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            UpdateSchedulationDefinitionRequestPrx r = b as UpdateSchedulationDefinitionRequestPrx;
            if((r == null) && b.ice_isA(ice_staticId(), ctx))
            {
                UpdateSchedulationDefinitionRequestPrxHelper h = new UpdateSchedulationDefinitionRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The facet to use.</param>
        /// <returns>A proxy for this type.</returns>
        public static UpdateSchedulationDefinitionRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    UpdateSchedulationDefinitionRequestPrxHelper h = new UpdateSchedulationDefinitionRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The facet to use.</param>
        /// <param name="ctx">The request context.</param>
        /// <returns>A proxy for this type.</returns>
        public static UpdateSchedulationDefinitionRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    UpdateSchedulationDefinitionRequestPrxHelper h = new UpdateSchedulationDefinitionRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static UpdateSchedulationDefinitionRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            UpdateSchedulationDefinitionRequestPrx r = b as UpdateSchedulationDefinitionRequestPrx;
            if(r == null)
            {
                UpdateSchedulationDefinitionRequestPrxHelper h = new UpdateSchedulationDefinitionRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The facet to use.</param>
        /// <returns>A proxy for this type.</returns>
        public static UpdateSchedulationDefinitionRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            UpdateSchedulationDefinitionRequestPrxHelper h = new UpdateSchedulationDefinitionRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        public static void write__(IceInternal.BasicStream os__, UpdateSchedulationDefinitionRequestPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static UpdateSchedulationDefinitionRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy__ = is__.readProxy();

            if(proxy__ != null)
            {
                UpdateSchedulationDefinitionRequestPrxHelper result = new UpdateSchedulationDefinitionRequestPrxHelper();
                result.copyFrom__(proxy__);
                return result;
            }

            return null;
        }

        #endregion

        #region Marshaling support

        public static void write(OutputStream outS__, UpdateSchedulationDefinitionRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static UpdateSchedulationDefinitionRequestPrx read(InputStream inS__)
        {
            Ice.ObjectPrx proxy__ = inS__.readProxy();
            if(proxy__ != null)
            {
                UpdateSchedulationDefinitionRequestPrxHelper result = new UpdateSchedulationDefinitionRequestPrxHelper();
                result.copyFrom__(proxy__);
                return result;
            }
            return null;
        }
        #endregion

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateSchedulationDefinitionRequest",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new UpdateSchedulationDefinitionRequestDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new UpdateSchedulationDefinitionRequestDelD_();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SchedulationDefinitionOperationListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<SchedulationDefinitionOperation> v__)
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
                    os__.writeObject(v__[ix__]);
                }
            }
        }

        public static List<SchedulationDefinitionOperation> read(IceInternal.BasicStream is__)
        {
            List<SchedulationDefinitionOperation> v__;
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new List<SchedulationDefinitionOperation>(sz__);

            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<SchedulationDefinitionOperation> p__ =
                    new IceInternal.ListPatcher<SchedulationDefinitionOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinitionOperation", v__, ix__);
                is__.readObject((IceInternal.IPatcher)p__);
            }
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<SchedulationDefinitionOperation> v__)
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

        public static List<SchedulationDefinitionOperation> read(Ice.InputStream inS__)
        {
            List<SchedulationDefinitionOperation> v__;
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<SchedulationDefinitionOperation>(sz__);

            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<SchedulationDefinitionOperation> p__ =
                    new IceInternal.ListPatcher<SchedulationDefinitionOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinitionOperation", v__, ix__);
                inS__.readObject(p__);
            }
            return v__;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [ComVisible(false)]
    public sealed class UpdateSchedulationDefinitionsRequestPrxHelper : ObjectPrxHelperBase, UpdateSchedulationDefinitionsRequestPrx
    {
        #region Checked and unchecked cast operations

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static UpdateSchedulationDefinitionsRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            UpdateSchedulationDefinitionsRequestPrx r = b as UpdateSchedulationDefinitionsRequestPrx;
            if((r == null) && b.ice_isA(ice_staticId()))
            {
                UpdateSchedulationDefinitionsRequestPrxHelper h = new UpdateSchedulationDefinitionsRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="ctx">The request context.</param>
        /// <returns>A proxy for this type.</returns>
        public static UpdateSchedulationDefinitionsRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            UpdateSchedulationDefinitionsRequestPrx r = b as UpdateSchedulationDefinitionsRequestPrx;
            if((r == null) && b.ice_isA(ice_staticId(), ctx))
            {
                UpdateSchedulationDefinitionsRequestPrxHelper h = new UpdateSchedulationDefinitionsRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The facet to use.</param>
        /// <returns>A proxy for this type.</returns>
        public static UpdateSchedulationDefinitionsRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    UpdateSchedulationDefinitionsRequestPrxHelper h = new UpdateSchedulationDefinitionsRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The facet to use.</param>
        /// <param name="ctx">The request context.</param>
        /// <returns>A proxy for this type.</returns>
        public static UpdateSchedulationDefinitionsRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    UpdateSchedulationDefinitionsRequestPrxHelper h = new UpdateSchedulationDefinitionsRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static UpdateSchedulationDefinitionsRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            UpdateSchedulationDefinitionsRequestPrx r = b as UpdateSchedulationDefinitionsRequestPrx;
            if(r == null)
            {
                UpdateSchedulationDefinitionsRequestPrxHelper h = new UpdateSchedulationDefinitionsRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The facet to use.</param>
        /// <returns>A proxy for this type.</returns>
        public static UpdateSchedulationDefinitionsRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            UpdateSchedulationDefinitionsRequestPrxHelper h = new UpdateSchedulationDefinitionsRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        public static void write__(IceInternal.BasicStream os__, UpdateSchedulationDefinitionsRequestPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static UpdateSchedulationDefinitionsRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy__ = is__.readProxy();

            if(proxy__ != null)
            {
                UpdateSchedulationDefinitionsRequestPrxHelper result = new UpdateSchedulationDefinitionsRequestPrxHelper();
                result.copyFrom__(proxy__);
                return result;
            }

            return null;
        }

        #endregion

        #region Marshaling support

        public static void write(OutputStream outS__, UpdateSchedulationDefinitionsRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static UpdateSchedulationDefinitionsRequestPrx read(InputStream inS__)
        {
            Ice.ObjectPrx proxy__ = inS__.readProxy();
            if(proxy__ != null)
            {
                UpdateSchedulationDefinitionsRequestPrxHelper result = new UpdateSchedulationDefinitionsRequestPrxHelper();
                result.copyFrom__(proxy__);
                return result;
            }
            return null;
        }
        #endregion

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateSchedulationDefinitionsRequest",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new UpdateSchedulationDefinitionsRequestDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new UpdateSchedulationDefinitionsRequestDelD_();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [ComVisible(false)]
    public sealed class GetSchedulationDefinitionPrxHelper : ObjectPrxHelperBase, GetSchedulationDefinitionPrx
    {
        #region Checked and unchecked cast operations

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static GetSchedulationDefinitionPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetSchedulationDefinitionPrx r = b as GetSchedulationDefinitionPrx;
            if((r == null) && b.ice_isA(ice_staticId()))
            {
                GetSchedulationDefinitionPrxHelper h = new GetSchedulationDefinitionPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="ctx">The request context.</param>
        /// <returns>A proxy for this type.</returns>
        public static GetSchedulationDefinitionPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetSchedulationDefinitionPrx r = b as GetSchedulationDefinitionPrx;
            if((r == null) && b.ice_isA(ice_staticId(), ctx))
            {
                GetSchedulationDefinitionPrxHelper h = new GetSchedulationDefinitionPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The facet to use.</param>
        /// <returns>A proxy for this type.</returns>
        public static GetSchedulationDefinitionPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    GetSchedulationDefinitionPrxHelper h = new GetSchedulationDefinitionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The facet to use.</param>
        /// <param name="ctx">The request context.</param>
        /// <returns>A proxy for this type.</returns>
        public static GetSchedulationDefinitionPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    GetSchedulationDefinitionPrxHelper h = new GetSchedulationDefinitionPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static GetSchedulationDefinitionPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetSchedulationDefinitionPrx r = b as GetSchedulationDefinitionPrx;
            if(r == null)
            {
                GetSchedulationDefinitionPrxHelper h = new GetSchedulationDefinitionPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The facet to use.</param>
        /// <returns>A proxy for this type.</returns>
        public static GetSchedulationDefinitionPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetSchedulationDefinitionPrxHelper h = new GetSchedulationDefinitionPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        public static void write__(IceInternal.BasicStream os__, GetSchedulationDefinitionPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static GetSchedulationDefinitionPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy__ = is__.readProxy();

            if(proxy__ != null)
            {
                GetSchedulationDefinitionPrxHelper result = new GetSchedulationDefinitionPrxHelper();
                result.copyFrom__(proxy__);
                return result;
            }

            return null;
        }

        #endregion

        #region Marshaling support

        public static void write(OutputStream outS__, GetSchedulationDefinitionPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static GetSchedulationDefinitionPrx read(InputStream inS__)
        {
            Ice.ObjectPrx proxy__ = inS__.readProxy();
            if(proxy__ != null)
            {
                GetSchedulationDefinitionPrxHelper result = new GetSchedulationDefinitionPrxHelper();
                result.copyFrom__(proxy__);
                return result;
            }
            return null;
        }
        #endregion

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSchedulationDefinition",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetSchedulationDefinitionDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetSchedulationDefinitionDelD_();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class GetSchedulationDefinitionListHelper
    {
        public static void write(IceInternal.BasicStream os__, List<GetSchedulationDefinition> v__)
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
                    os__.writeObject(v__[ix__]);
                }
            }
        }

        public static List<GetSchedulationDefinition> read(IceInternal.BasicStream is__)
        {
            List<GetSchedulationDefinition> v__;
            int sz__ = is__.readAndCheckSeqSize(4);
            v__ = new List<GetSchedulationDefinition>(sz__);

            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<GetSchedulationDefinition> p__ =
                    new IceInternal.ListPatcher<GetSchedulationDefinition>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSchedulationDefinition", v__, ix__);
                is__.readObject((IceInternal.IPatcher)p__);
            }
            return v__;
        }

        public static void write(Ice.OutputStream outS__, List<GetSchedulationDefinition> v__)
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

        public static List<GetSchedulationDefinition> read(Ice.InputStream inS__)
        {
            List<GetSchedulationDefinition> v__;
            int sz__ = inS__.readAndCheckSeqSize(4);
            v__ = new List<GetSchedulationDefinition>(sz__);

            for(int ix__ = 0; ix__ < sz__; ++ix__)
            {
                IceInternal.ListPatcher<GetSchedulationDefinition> p__ =
                    new IceInternal.ListPatcher<GetSchedulationDefinition>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSchedulationDefinition", v__, ix__);
                inS__.readObject(p__);
            }
            return v__;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [ComVisible(false)]
    public sealed class GetSchedulationDefinitionsRequestPrxHelper : ObjectPrxHelperBase, GetSchedulationDefinitionsRequestPrx
    {
        #region Checked and unchecked cast operations

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static GetSchedulationDefinitionsRequestPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetSchedulationDefinitionsRequestPrx r = b as GetSchedulationDefinitionsRequestPrx;
            if((r == null) && b.ice_isA(ice_staticId()))
            {
                GetSchedulationDefinitionsRequestPrxHelper h = new GetSchedulationDefinitionsRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="ctx">The request context.</param>
        /// <returns>A proxy for this type.</returns>
        public static GetSchedulationDefinitionsRequestPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            GetSchedulationDefinitionsRequestPrx r = b as GetSchedulationDefinitionsRequestPrx;
            if((r == null) && b.ice_isA(ice_staticId(), ctx))
            {
                GetSchedulationDefinitionsRequestPrxHelper h = new GetSchedulationDefinitionsRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The facet to use.</param>
        /// <returns>A proxy for this type.</returns>
        public static GetSchedulationDefinitionsRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    GetSchedulationDefinitionsRequestPrxHelper h = new GetSchedulationDefinitionsRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The facet to use.</param>
        /// <param name="ctx">The request context.</param>
        /// <returns>A proxy for this type.</returns>
        public static GetSchedulationDefinitionsRequestPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    GetSchedulationDefinitionsRequestPrxHelper h = new GetSchedulationDefinitionsRequestPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static GetSchedulationDefinitionsRequestPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            GetSchedulationDefinitionsRequestPrx r = b as GetSchedulationDefinitionsRequestPrx;
            if(r == null)
            {
                GetSchedulationDefinitionsRequestPrxHelper h = new GetSchedulationDefinitionsRequestPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The facet to use.</param>
        /// <returns>A proxy for this type.</returns>
        public static GetSchedulationDefinitionsRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            GetSchedulationDefinitionsRequestPrxHelper h = new GetSchedulationDefinitionsRequestPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        public static void write__(IceInternal.BasicStream os__, GetSchedulationDefinitionsRequestPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static GetSchedulationDefinitionsRequestPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy__ = is__.readProxy();

            if(proxy__ != null)
            {
                GetSchedulationDefinitionsRequestPrxHelper result = new GetSchedulationDefinitionsRequestPrxHelper();
                result.copyFrom__(proxy__);
                return result;
            }

            return null;
        }

        #endregion

        #region Marshaling support

        public static void write(OutputStream outS__, GetSchedulationDefinitionsRequestPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static GetSchedulationDefinitionsRequestPrx read(InputStream inS__)
        {
            Ice.ObjectPrx proxy__ = inS__.readProxy();
            if(proxy__ != null)
            {
                GetSchedulationDefinitionsRequestPrxHelper result = new GetSchedulationDefinitionsRequestPrxHelper();
                result.copyFrom__(proxy__);
                return result;
            }
            return null;
        }
        #endregion

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSchedulationDefinitionsRequest",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new GetSchedulationDefinitionsRequestDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new GetSchedulationDefinitionsRequestDelD_();
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [ComVisible(false)]
    public sealed class SchedulationDefinitionOperationPrxHelper : ObjectPrxHelperBase, SchedulationDefinitionOperationPrx
    {
        #region Checked and unchecked cast operations

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static SchedulationDefinitionOperationPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            SchedulationDefinitionOperationPrx r = b as SchedulationDefinitionOperationPrx;
            if((r == null) && b.ice_isA(ice_staticId()))
            {
                SchedulationDefinitionOperationPrxHelper h = new SchedulationDefinitionOperationPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="ctx">The request context.</param>
        /// <returns>A proxy for this type.</returns>
        public static SchedulationDefinitionOperationPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            SchedulationDefinitionOperationPrx r = b as SchedulationDefinitionOperationPrx;
            if((r == null) && b.ice_isA(ice_staticId(), ctx))
            {
                SchedulationDefinitionOperationPrxHelper h = new SchedulationDefinitionOperationPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The facet to use.</param>
        /// <returns>A proxy for this type.</returns>
        public static SchedulationDefinitionOperationPrx checkedCast(Ice.ObjectPrx b, string f)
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
                    SchedulationDefinitionOperationPrxHelper h = new SchedulationDefinitionOperationPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Downcasts the given proxy to this type, querying the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The facet to use.</param>
        /// <param name="ctx">The request context.</param>
        /// <returns>A proxy for this type.</returns>
        public static SchedulationDefinitionOperationPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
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
                    SchedulationDefinitionOperationPrxHelper h = new SchedulationDefinitionOperationPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <returns>A proxy for this type.</returns>
        public static SchedulationDefinitionOperationPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            SchedulationDefinitionOperationPrx r = b as SchedulationDefinitionOperationPrx;
            if(r == null)
            {
                SchedulationDefinitionOperationPrxHelper h = new SchedulationDefinitionOperationPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Downcasts the given proxy to this type without contacting the remote server.
        /// </summary>
        /// <param name="b">The proxy to cast.</param>
        /// <param name="f">The facet to use.</param>
        /// <returns>A proxy for this type.</returns>
        public static SchedulationDefinitionOperationPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            SchedulationDefinitionOperationPrxHelper h = new SchedulationDefinitionOperationPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        #endregion

        #region Marshaling support

        public static void write__(IceInternal.BasicStream os__, SchedulationDefinitionOperationPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static SchedulationDefinitionOperationPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy__ = is__.readProxy();

            if(proxy__ != null)
            {
                SchedulationDefinitionOperationPrxHelper result = new SchedulationDefinitionOperationPrxHelper();
                result.copyFrom__(proxy__);
                return result;
            }

            return null;
        }

        public static void write(Ice.OutputStream outS__, SchedulationDefinitionOperationPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static SchedulationDefinitionOperationPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy__ = inS__.readProxy();

            if(proxy__ != null)
            {
                SchedulationDefinitionOperationPrxHelper result = new SchedulationDefinitionOperationPrxHelper();
                result.copyFrom__(proxy__);
                return result;
            }

            return null;
        }

        #endregion

        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SchedulationDefinitionOperation",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SchedulationDefinitionOperationDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SchedulationDefinitionOperationDelD_();
        }
    }
}
