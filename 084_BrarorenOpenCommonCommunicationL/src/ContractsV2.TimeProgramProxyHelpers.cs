namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class WeekModelPrxHelper : Ice.ObjectPrxHelperBase, WeekModelPrx
{
    #region Checked and unchecked cast operations

    public static WeekModelPrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        WeekModelPrx d = b as WeekModelPrx;
        if(d == null && b.ice_isA(ice_staticId()))
        {
            WeekModelPrxHelper h = new WeekModelPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static WeekModelPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        WeekModelPrx d = b as WeekModelPrx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            WeekModelPrxHelper h = new WeekModelPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static WeekModelPrx checkedCast(Ice.ObjectPrx b, string f)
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
                WeekModelPrxHelper d = new WeekModelPrxHelper();
                d.copyFrom__(bb);
                return d;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static WeekModelPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                WeekModelPrxHelper d = new WeekModelPrxHelper();
                d.copyFrom__(bb);
                return d;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static WeekModelPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        WeekModelPrx d = b as WeekModelPrx;
        if(d == null)
        {
            WeekModelPrxHelper h = new WeekModelPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static WeekModelPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        WeekModelPrxHelper d = new WeekModelPrxHelper();
        d.copyFrom__(bb);
        return d;
    }
    #endregion
    #region Marshaling support

    public static new string ice_staticId()
    {
        return ids__[1];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new WeekModelDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new WeekModelDelD_();
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::WeekModel",
        "::Ice::Object"
    };
    public static void write__(IceInternal.BasicStream os__, WeekModelPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static WeekModelPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            WeekModelPrxHelper result = new WeekModelPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, WeekModelPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static WeekModelPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            WeekModelPrxHelper result = new WeekModelPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
    #endregion
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public sealed class WeekModelListHelper
{
    public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<WeekModel> v__)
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

    public static System.Collections.Generic.List<WeekModel> read(IceInternal.BasicStream is__)
    {
        System.Collections.Generic.List<WeekModel> v__;
        int sz__ = is__.readAndCheckSeqSize(4);
        v__ = new System.Collections.Generic.List<WeekModel>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            IceInternal.ListPatcher<WeekModel> spv__ = new IceInternal.ListPatcher<WeekModel>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::WeekModel", v__, ix__);
            is__.readObject(spv__);
        }
        return v__;
    }

    public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<WeekModel> v__)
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

    public static System.Collections.Generic.List<WeekModel> read(Ice.InputStream inS__)
    {
        System.Collections.Generic.List<WeekModel> v__;
        int sz__ = inS__.readAndCheckSeqSize(4);
        v__ = new System.Collections.Generic.List<WeekModel>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            IceInternal.ListPatcher<WeekModel> spv__ = new IceInternal.ListPatcher<WeekModel>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::WeekModel", v__, ix__);
            inS__.readObject(spv__);
        }
        return v__;
    }
}

[System.Runtime.InteropServices.ComVisible(false)]
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public sealed class ProgramsByDayPrxHelper : Ice.ObjectPrxHelperBase, ProgramsByDayPrx
{
    #region Checked and unchecked cast operations

    public static ProgramsByDayPrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ProgramsByDayPrx d = b as ProgramsByDayPrx;
        if(d == null && b.ice_isA(ice_staticId()))
        {
            ProgramsByDayPrxHelper h = new ProgramsByDayPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ProgramsByDayPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        ProgramsByDayPrx d = b as ProgramsByDayPrx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            ProgramsByDayPrxHelper h = new ProgramsByDayPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ProgramsByDayPrx checkedCast(Ice.ObjectPrx b, string f)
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
                ProgramsByDayPrxHelper d = new ProgramsByDayPrxHelper();
                d.copyFrom__(bb);
                return d;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ProgramsByDayPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                ProgramsByDayPrxHelper d = new ProgramsByDayPrxHelper();
                d.copyFrom__(bb);
                return d;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ProgramsByDayPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ProgramsByDayPrx d = b as ProgramsByDayPrx;
        if(d == null)
        {
            ProgramsByDayPrxHelper h = new ProgramsByDayPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ProgramsByDayPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        ProgramsByDayPrxHelper d = new ProgramsByDayPrxHelper();
        d.copyFrom__(bb);
        return d;
    }
    #endregion
    #region Marshaling support

    public static new string ice_staticId()
    {
        return ids__[0];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new ProgramsByDayDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new ProgramsByDayDelD_();
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramsByDay",
        "::Ice::Object"
    };
    public static void write__(IceInternal.BasicStream os__, ProgramsByDayPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static ProgramsByDayPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            ProgramsByDayPrxHelper result = new ProgramsByDayPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, ProgramsByDayPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static ProgramsByDayPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            ProgramsByDayPrxHelper result = new ProgramsByDayPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
    #endregion
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public sealed class ProgramsByDayListHelper
{
    public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<ProgramsByDay> v__)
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

    public static System.Collections.Generic.List<ProgramsByDay> read(IceInternal.BasicStream is__)
    {
        System.Collections.Generic.List<ProgramsByDay> v__;
        int sz__ = is__.readAndCheckSeqSize(4);
        v__ = new System.Collections.Generic.List<ProgramsByDay>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            IceInternal.ListPatcher<ProgramsByDay> spv__ = new IceInternal.ListPatcher<ProgramsByDay>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramsByDay", v__, ix__);
            is__.readObject(spv__);
        }
        return v__;
    }

    public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<ProgramsByDay> v__)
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

    public static System.Collections.Generic.List<ProgramsByDay> read(Ice.InputStream inS__)
    {
        System.Collections.Generic.List<ProgramsByDay> v__;
        int sz__ = inS__.readAndCheckSeqSize(4);
        v__ = new System.Collections.Generic.List<ProgramsByDay>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            IceInternal.ListPatcher<ProgramsByDay> spv__ = new IceInternal.ListPatcher<ProgramsByDay>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramsByDay", v__, ix__);
            inS__.readObject(spv__);
        }
        return v__;
    }
}

[System.Runtime.InteropServices.ComVisible(false)]
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public sealed class WeekModelWithDataPrxHelper : Ice.ObjectPrxHelperBase, WeekModelWithDataPrx
{
    #region Checked and unchecked cast operations

    public static WeekModelWithDataPrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        WeekModelWithDataPrx d = b as WeekModelWithDataPrx;
        if(d == null && b.ice_isA(ice_staticId()))
        {
            WeekModelWithDataPrxHelper h = new WeekModelWithDataPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static WeekModelWithDataPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        WeekModelWithDataPrx d = b as WeekModelWithDataPrx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            WeekModelWithDataPrxHelper h = new WeekModelWithDataPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static WeekModelWithDataPrx checkedCast(Ice.ObjectPrx b, string f)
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
                WeekModelWithDataPrxHelper d = new WeekModelWithDataPrxHelper();
                d.copyFrom__(bb);
                return d;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static WeekModelWithDataPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                WeekModelWithDataPrxHelper d = new WeekModelWithDataPrxHelper();
                d.copyFrom__(bb);
                return d;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static WeekModelWithDataPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        WeekModelWithDataPrx d = b as WeekModelWithDataPrx;
        if(d == null)
        {
            WeekModelWithDataPrxHelper h = new WeekModelWithDataPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static WeekModelWithDataPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        WeekModelWithDataPrxHelper d = new WeekModelWithDataPrxHelper();
        d.copyFrom__(bb);
        return d;
    }
    #endregion
    #region Marshaling support

    public static new string ice_staticId()
    {
        return ids__[2];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new WeekModelWithDataDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new WeekModelWithDataDelD_();
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::WeekModel",
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::WeekModelWithData",
        "::Ice::Object"
    };
    public static void write__(IceInternal.BasicStream os__, WeekModelWithDataPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static WeekModelWithDataPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            WeekModelWithDataPrxHelper result = new WeekModelWithDataPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, WeekModelWithDataPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static WeekModelWithDataPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            WeekModelWithDataPrxHelper result = new WeekModelWithDataPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
    #endregion
}

[System.Runtime.InteropServices.ComVisible(false)]
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public sealed class ProgramIdsByStatePrxHelper : Ice.ObjectPrxHelperBase, ProgramIdsByStatePrx
{
    #region Checked and unchecked cast operations

    public static ProgramIdsByStatePrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ProgramIdsByStatePrx d = b as ProgramIdsByStatePrx;
        if(d == null && b.ice_isA(ice_staticId()))
        {
            ProgramIdsByStatePrxHelper h = new ProgramIdsByStatePrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ProgramIdsByStatePrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        ProgramIdsByStatePrx d = b as ProgramIdsByStatePrx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            ProgramIdsByStatePrxHelper h = new ProgramIdsByStatePrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ProgramIdsByStatePrx checkedCast(Ice.ObjectPrx b, string f)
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
                ProgramIdsByStatePrxHelper d = new ProgramIdsByStatePrxHelper();
                d.copyFrom__(bb);
                return d;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ProgramIdsByStatePrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                ProgramIdsByStatePrxHelper d = new ProgramIdsByStatePrxHelper();
                d.copyFrom__(bb);
                return d;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static ProgramIdsByStatePrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        ProgramIdsByStatePrx d = b as ProgramIdsByStatePrx;
        if(d == null)
        {
            ProgramIdsByStatePrxHelper h = new ProgramIdsByStatePrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static ProgramIdsByStatePrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        ProgramIdsByStatePrxHelper d = new ProgramIdsByStatePrxHelper();
        d.copyFrom__(bb);
        return d;
    }
    #endregion
    #region Marshaling support

    public static new string ice_staticId()
    {
        return ids__[0];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new ProgramIdsByStateDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new ProgramIdsByStateDelD_();
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramIdsByState",
        "::Ice::Object"
    };
    public static void write__(IceInternal.BasicStream os__, ProgramIdsByStatePrx v__)
    {
        os__.writeProxy(v__);
    }

    public static ProgramIdsByStatePrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            ProgramIdsByStatePrxHelper result = new ProgramIdsByStatePrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, ProgramIdsByStatePrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static ProgramIdsByStatePrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            ProgramIdsByStatePrxHelper result = new ProgramIdsByStatePrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
    #endregion
}

[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public sealed class ProgramIdsByStateListHelper
{
    public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<ProgramIdsByState> v__)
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

    public static System.Collections.Generic.List<ProgramIdsByState> read(IceInternal.BasicStream is__)
    {
        System.Collections.Generic.List<ProgramIdsByState> v__;
        int sz__ = is__.readAndCheckSeqSize(4);
        v__ = new System.Collections.Generic.List<ProgramIdsByState>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            IceInternal.ListPatcher<ProgramIdsByState> spv__ = new IceInternal.ListPatcher<ProgramIdsByState>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramIdsByState", v__, ix__);
            is__.readObject(spv__);
        }
        return v__;
    }

    public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<ProgramIdsByState> v__)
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

    public static System.Collections.Generic.List<ProgramIdsByState> read(Ice.InputStream inS__)
    {
        System.Collections.Generic.List<ProgramIdsByState> v__;
        int sz__ = inS__.readAndCheckSeqSize(4);
        v__ = new System.Collections.Generic.List<ProgramIdsByState>(sz__);
        for(int ix__ = 0; ix__ < sz__; ++ix__)
        {
            IceInternal.ListPatcher<ProgramIdsByState> spv__ = new IceInternal.ListPatcher<ProgramIdsByState>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProgramIdsByState", v__, ix__);
            inS__.readObject(spv__);
        }
        return v__;
    }
}

[System.Runtime.InteropServices.ComVisible(false)]
[System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
public sealed class HouseStatusProgramsPrxHelper : Ice.ObjectPrxHelperBase, HouseStatusProgramsPrx
{
    #region Checked and unchecked cast operations

    public static HouseStatusProgramsPrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        HouseStatusProgramsPrx d = b as HouseStatusProgramsPrx;
        if(d == null && b.ice_isA(ice_staticId()))
        {
            HouseStatusProgramsPrxHelper h = new HouseStatusProgramsPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static HouseStatusProgramsPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        HouseStatusProgramsPrx d = b as HouseStatusProgramsPrx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            HouseStatusProgramsPrxHelper h = new HouseStatusProgramsPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static HouseStatusProgramsPrx checkedCast(Ice.ObjectPrx b, string f)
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
                HouseStatusProgramsPrxHelper d = new HouseStatusProgramsPrxHelper();
                d.copyFrom__(bb);
                return d;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static HouseStatusProgramsPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                HouseStatusProgramsPrxHelper d = new HouseStatusProgramsPrxHelper();
                d.copyFrom__(bb);
                return d;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static HouseStatusProgramsPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        HouseStatusProgramsPrx d = b as HouseStatusProgramsPrx;
        if(d == null)
        {
            HouseStatusProgramsPrxHelper h = new HouseStatusProgramsPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static HouseStatusProgramsPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        HouseStatusProgramsPrxHelper d = new HouseStatusProgramsPrxHelper();
        d.copyFrom__(bb);
        return d;
    }
    #endregion
    #region Marshaling support

    public static new string ice_staticId()
    {
        return ids__[0];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new HouseStatusProgramsDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new HouseStatusProgramsDelD_();
    }

    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HouseStatusPrograms",
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramItem",
        "::Ice::Object"
    };
    public static void write__(IceInternal.BasicStream os__, HouseStatusProgramsPrx v__)
    {
        os__.writeProxy(v__);
    }

    public static HouseStatusProgramsPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            HouseStatusProgramsPrxHelper result = new HouseStatusProgramsPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, HouseStatusProgramsPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static HouseStatusProgramsPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            HouseStatusProgramsPrxHelper result = new HouseStatusProgramsPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
    #endregion
}
}
