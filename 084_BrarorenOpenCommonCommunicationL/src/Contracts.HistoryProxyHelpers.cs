/*
 * Holds the client-side helpers for one program's Ice contract types: four proxy helpers for the
 * history-item get/set request, result and operation types, one for a history-items-changed server
 * event, and two helpers that marshal lists of history-item operations and history-item data. Each
 * proxy helper narrows a plain Ice.ObjectPrx to its typed interface, either after asking the
 * remote object through ice_isA or without any check, and can target a named facet. The same
 * helpers read and write proxies on the internal BasicStream and on the public
 * InputStream/OutputStream APIs, always wrapping a non-null proxy read from the wire in a fresh
 * helper. The list helpers write a count followed by one object per element, and on reading fill
 * each list slot through a patcher as the class instance is unmarshaled.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
/// <summary>
/// Typed proxy helper for the GetHistoryItemDataRequest type; instances are built only by the
/// static cast and read methods below, which copy the source proxy's state into a new helper
/// through copyFrom__.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class GetHistoryItemDataRequestPrxHelper : Ice.ObjectPrxHelperBase, GetHistoryItemDataRequestPrx
{
    /// <summary>
    /// Returns null for a null proxy, returns the argument itself when it already implements the
    /// typed interface, and otherwise pays one remote ice_isA round trip; it also returns null when
    /// the target reports another type.
    /// </summary>
    public static GetHistoryItemDataRequestPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        GetHistoryItemDataRequestPrx d = b as GetHistoryItemDataRequestPrx;
        // The local `as` test comes first, so a proxy that is already typed never causes network
        // traffic. Only when it fails is ice_isA sent, and any communication error from that call
        // propagates to the caller.
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            GetHistoryItemDataRequestPrxHelper h = new GetHistoryItemDataRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    /// <summary>
    /// Same as the single-argument form, except that ctx is sent as the request context of the
    /// ice_isA invocation.
    /// </summary>
    public static GetHistoryItemDataRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        GetHistoryItemDataRequestPrx d = b as GetHistoryItemDataRequestPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            GetHistoryItemDataRequestPrxHelper h = new GetHistoryItemDataRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    /// <summary>
    /// Facet form: there is no local shortcut here, because the facet proxy is a different proxy,
    /// so ice_isA is always invoked on it.
    /// </summary>
    public static GetHistoryItemDataRequestPrx checkedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        // ice_facet yields a proxy to facet f of the same object; the original proxy b is not
        // modified.
        Ice.ObjectPrx bb = b.ice_facet(f);
        try
        {
            if(bb.ice_isA(ice_staticId()))
            {
                GetHistoryItemDataRequestPrxHelper h = new GetHistoryItemDataRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        // Reached both when the facet exists but is of another type and when the server raised
        // FacetNotExistException; the caller cannot tell these two cases apart. Every other
        // exception escapes the try block.
        return null;
    }

    /// <summary>
    /// Facet form that also passes ctx as the request context of the ice_isA call; a missing facet
    /// again yields null.
    /// </summary>
    public static GetHistoryItemDataRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                GetHistoryItemDataRequestPrxHelper h = new GetHistoryItemDataRequestPrxHelper();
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
    /// Narrows without contacting the server: a proxy of the wrong type is still wrapped, and the
    /// mismatch only shows up later, when an operation is invoked on it.
    /// </summary>
    public static GetHistoryItemDataRequestPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        GetHistoryItemDataRequestPrx d = b as GetHistoryItemDataRequestPrx;
        if(ReferenceEquals(d, null))
        {
            GetHistoryItemDataRequestPrxHelper h = new GetHistoryItemDataRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    /// <summary>
    /// Always builds a new helper, even when b is already typed, because the facet proxy differs
    /// from b; it does not check that the facet exists.
    /// </summary>
    public static GetHistoryItemDataRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        GetHistoryItemDataRequestPrxHelper h = new GetHistoryItemDataRequestPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    /// <summary>
    /// Index 0 is this type's own Slice id and the remaining entries are the ids it derives from,
    /// ending with the root ::Ice::Object.
    /// </summary>
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemDataRequest",
        "::Ice::Object"
    };

    /// <summary>
    /// Hides the base class's static id with this type's id; the checkedCast overloads pass it to
    /// ice_isA.
    /// </summary>
    public static new string ice_staticId()
    {
        return ids__[0];
    }

    /// <summary>
    /// Supplies the delegate Ice uses when the call must be marshaled and sent over a connection.
    /// </summary>
    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new GetHistoryItemDataRequestDelM_();
    }

    /// <summary>
    /// Supplies the delegate Ice uses for direct, collocated calls that skip marshaling.
    /// </summary>
    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new GetHistoryItemDataRequestDelD_();
    }

    /// <summary>
    /// A null proxy is accepted and written as a null proxy, so read__ on the other side returns
    /// null.
    /// </summary>
    public static void write__(IceInternal.BasicStream os__, GetHistoryItemDataRequestPrx v__)
    {
        os__.writeProxy(v__);
    }

    /// <summary>
    /// Re-wraps the decoded untyped proxy in this helper without any ice_isA check, so the type is
    /// trusted as sent; a null proxy on the wire yields null.
    /// </summary>
    public static GetHistoryItemDataRequestPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(!ReferenceEquals(proxy, null))
        {
            GetHistoryItemDataRequestPrxHelper result = new GetHistoryItemDataRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    /// <summary>
    /// Counterpart of write__ for the public Ice.OutputStream API; the wire format is the same.
    /// </summary>
    public static void write(Ice.OutputStream outS__, GetHistoryItemDataRequestPrx v__)
    {
        outS__.writeProxy(v__);
    }

    /// <summary>
    /// Counterpart of read__ for the public Ice.InputStream API, with the same null handling and
    /// the same lack of a type check.
    /// </summary>
    public static GetHistoryItemDataRequestPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(!ReferenceEquals(proxy, null))
        {
            GetHistoryItemDataRequestPrxHelper result = new GetHistoryItemDataRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}
/// <summary>
/// Typed proxy helper for GetHistoryItemDataResult; its cast and stream methods follow the same
/// rules as the request helper above and differ only in the type id and the delegate classes.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class GetHistoryItemDataResultPrxHelper : Ice.ObjectPrxHelperBase, GetHistoryItemDataResultPrx
{
    public static GetHistoryItemDataResultPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        GetHistoryItemDataResultPrx d = b as GetHistoryItemDataResultPrx;
        // The remote ice_isA check runs only when the local cast fails.
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            GetHistoryItemDataResultPrxHelper h = new GetHistoryItemDataResultPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static GetHistoryItemDataResultPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        GetHistoryItemDataResultPrx d = b as GetHistoryItemDataResultPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            GetHistoryItemDataResultPrxHelper h = new GetHistoryItemDataResultPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    /// <summary>
    /// The facet lookup always goes through ice_isA; a missing facet is reported as null rather
    /// than as an exception.
    /// </summary>
    public static GetHistoryItemDataResultPrx checkedCast(Ice.ObjectPrx b, string f)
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
                GetHistoryItemDataResultPrxHelper h = new GetHistoryItemDataResultPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static GetHistoryItemDataResultPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                GetHistoryItemDataResultPrxHelper h = new GetHistoryItemDataResultPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static GetHistoryItemDataResultPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        GetHistoryItemDataResultPrx d = b as GetHistoryItemDataResultPrx;
        if(ReferenceEquals(d, null))
        {
            GetHistoryItemDataResultPrxHelper h = new GetHistoryItemDataResultPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    /// <summary>
    /// Like the request helper's facet form, this makes no remote call and never returns the
    /// argument itself.
    /// </summary>
    public static GetHistoryItemDataResultPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        GetHistoryItemDataResultPrxHelper h = new GetHistoryItemDataResultPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    /// <summary>
    /// Type ids for this result type, most-derived first; ice_staticId reads entry 0.
    /// </summary>
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemDataResult",
        "::Ice::Object"
    };

    public static new string ice_staticId()
    {
        return ids__[0];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new GetHistoryItemDataResultDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new GetHistoryItemDataResultDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, GetHistoryItemDataResultPrx v__)
    {
        os__.writeProxy(v__);
    }

    /// <summary>
    /// The result proxy read here is wrapped as-is; a null proxy on the wire comes back as null.
    /// </summary>
    public static GetHistoryItemDataResultPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(!ReferenceEquals(proxy, null))
        {
            GetHistoryItemDataResultPrxHelper result = new GetHistoryItemDataResultPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, GetHistoryItemDataResultPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static GetHistoryItemDataResultPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(!ReferenceEquals(proxy, null))
        {
            GetHistoryItemDataResultPrxHelper result = new GetHistoryItemDataResultPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}
/// <summary>
/// Typed proxy helper for SetHistoryItemDataRequest, with the same checked, unchecked and facet
/// narrowing and the same proxy marshaling as the helpers above.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class SetHistoryItemDataRequestPrxHelper : Ice.ObjectPrxHelperBase, SetHistoryItemDataRequestPrx
{
    public static SetHistoryItemDataRequestPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        SetHistoryItemDataRequestPrx d = b as SetHistoryItemDataRequestPrx;
        // Both conditions must hold before a new helper is built: the argument is not already
        // typed, and the server confirms the type id.
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            SetHistoryItemDataRequestPrxHelper h = new SetHistoryItemDataRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SetHistoryItemDataRequestPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        SetHistoryItemDataRequestPrx d = b as SetHistoryItemDataRequestPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            SetHistoryItemDataRequestPrxHelper h = new SetHistoryItemDataRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static SetHistoryItemDataRequestPrx checkedCast(Ice.ObjectPrx b, string f)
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
                SetHistoryItemDataRequestPrxHelper h = new SetHistoryItemDataRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static SetHistoryItemDataRequestPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        // ice_facet is evaluated before the try, so only the ice_isA call is covered by the
        // FacetNotExistException handler.
        Ice.ObjectPrx bb = b.ice_facet(f);
        try
        {
            if(bb.ice_isA(ice_staticId(), ctx))
            {
                SetHistoryItemDataRequestPrxHelper h = new SetHistoryItemDataRequestPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static SetHistoryItemDataRequestPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        SetHistoryItemDataRequestPrx d = b as SetHistoryItemDataRequestPrx;
        if(ReferenceEquals(d, null))
        {
            SetHistoryItemDataRequestPrxHelper h = new SetHistoryItemDataRequestPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    /// <summary>
    /// No type or facet check is made; a wrong facet name surfaces only on the first real
    /// invocation.
    /// </summary>
    public static SetHistoryItemDataRequestPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        SetHistoryItemDataRequestPrxHelper h = new SetHistoryItemDataRequestPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    /// <summary>
    /// Id list with the set-request id first and the root Ice object id last.
    /// </summary>
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetHistoryItemDataRequest",
        "::Ice::Object"
    };

    public static new string ice_staticId()
    {
        return ids__[0];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new SetHistoryItemDataRequestDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new SetHistoryItemDataRequestDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, SetHistoryItemDataRequestPrx v__)
    {
        os__.writeProxy(v__);
    }

    /// <summary>
    /// A non-null proxy is copied into a new helper; nothing is checked against ice_staticId here.
    /// </summary>
    public static SetHistoryItemDataRequestPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(!ReferenceEquals(proxy, null))
        {
            SetHistoryItemDataRequestPrxHelper result = new SetHistoryItemDataRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, SetHistoryItemDataRequestPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static SetHistoryItemDataRequestPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(!ReferenceEquals(proxy, null))
        {
            SetHistoryItemDataRequestPrxHelper result = new SetHistoryItemDataRequestPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}
/// <summary>
/// Typed proxy helper for HistoryItemOperation, the element type carried in the list helper further
/// down this namespace.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class HistoryItemOperationPrxHelper : Ice.ObjectPrxHelperBase, HistoryItemOperationPrx
{
    public static HistoryItemOperationPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        HistoryItemOperationPrx d = b as HistoryItemOperationPrx;
        // For a proxy that is not yet typed, the narrowing depends on a live server answering
        // ice_isA with this id.
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            HistoryItemOperationPrxHelper h = new HistoryItemOperationPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static HistoryItemOperationPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        HistoryItemOperationPrx d = b as HistoryItemOperationPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            HistoryItemOperationPrxHelper h = new HistoryItemOperationPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static HistoryItemOperationPrx checkedCast(Ice.ObjectPrx b, string f)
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
                HistoryItemOperationPrxHelper h = new HistoryItemOperationPrxHelper();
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
    /// Combines the facet lookup with a request context; as in the other facet overloads, only
    /// FacetNotExistException is turned into a null result.
    /// </summary>
    public static HistoryItemOperationPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                HistoryItemOperationPrxHelper h = new HistoryItemOperationPrxHelper();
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
    /// Returns the argument unchanged when it already implements HistoryItemOperationPrx, so no new
    /// helper is allocated in that case.
    /// </summary>
    public static HistoryItemOperationPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        HistoryItemOperationPrx d = b as HistoryItemOperationPrx;
        if(ReferenceEquals(d, null))
        {
            HistoryItemOperationPrxHelper h = new HistoryItemOperationPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static HistoryItemOperationPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        HistoryItemOperationPrxHelper h = new HistoryItemOperationPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    /// <summary>
    /// Ids for the operation type, most-derived first.
    /// </summary>
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemOperation",
        "::Ice::Object"
    };

    public static new string ice_staticId()
    {
        return ids__[0];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new HistoryItemOperationDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new HistoryItemOperationDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, HistoryItemOperationPrx v__)
    {
        os__.writeProxy(v__);
    }

    /// <summary>
    /// Null on the wire stays null; any other proxy is wrapped without a remote check.
    /// </summary>
    public static HistoryItemOperationPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(!ReferenceEquals(proxy, null))
        {
            HistoryItemOperationPrxHelper result = new HistoryItemOperationPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, HistoryItemOperationPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static HistoryItemOperationPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(!ReferenceEquals(proxy, null))
        {
            HistoryItemOperationPrxHelper result = new HistoryItemOperationPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

/// <summary>
/// Marshals List&lt;HistoryItemOperation&gt; as a size followed by one class instance per element;
/// the reads fill the list through patchers instead of direct assignment.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class HistoryItemOperationListHelper
{
    /// <summary>
    /// Example: a list of three operations writes size 3 and then three writeObject calls, in index
    /// order.
    /// </summary>
    public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<HistoryItemOperation> v__)
    {
        // A null list is written exactly like an empty one, so the receiver gets an empty list,
        // never null.
        if(v__ == null)
        {
            os__.writeSize(0);
        }
        else
        {
            os__.writeSize(v__.Count);
            for(int ix__ = 0; ix__ < v__.Count; ++ix__)
            {
                // Elements that are null are passed to writeObject as they are; the stream records
                // them as null references.
                os__.writeObject(v__[ix__]);
            }
        }
    }
    
    /// <summary>
    /// Reads the count, allocates the list with that capacity, and registers one patcher per index;
    /// the slots receive their objects as the stream unmarshals the class instances, which may
    /// happen after this method returns.
    /// </summary>
    public static System.Collections.Generic.List<HistoryItemOperation> read(IceInternal.BasicStream is__)
    {
        System.Collections.Generic.List<HistoryItemOperation> v__;
        // Rejects a count that the remaining bytes cannot hold at four bytes per element before
        // any capacity is allocated. With a count of 3, for example, at least 12 bytes must
        // remain.
        int len__ = is__.readAndCheckSeqSize(4);
        v__ = new System.Collections.Generic.List<HistoryItemOperation>(len__);
        for(int ix__ = 0; ix__ < len__; ++ix__)
        {
            // The patcher carries the expected type id and the target index ix__, so each decoded
            // instance lands in its own position and is checked against HistoryItemOperation.
            IceInternal.ListPatcher<HistoryItemOperation> spxv__ = new IceInternal.ListPatcher<HistoryItemOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemOperation", v__, ix__);
            is__.readObject(spxv__);
        }
        return v__;
    }

    /// <summary>
    /// Same layout as the BasicStream writer, so either reader can decode it; null is again written
    /// as size 0.
    /// </summary>
    public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<HistoryItemOperation> v__)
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
    
    /// <summary>
    /// Public-stream reader with the same size check and patcher-based filling as the BasicStream
    /// overload.
    /// </summary>
    public static System.Collections.Generic.List<HistoryItemOperation> read(Ice.InputStream inS__)
    {
        System.Collections.Generic.List<HistoryItemOperation> v__;
        int len__ = inS__.readAndCheckSeqSize(4);
        v__ = new System.Collections.Generic.List<HistoryItemOperation>(len__);
        for(int ix__ = 0; ix__ < len__; ++ix__)
        {
            IceInternal.ListPatcher<HistoryItemOperation> spxv__ = new IceInternal.ListPatcher<HistoryItemOperation>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemOperation", v__, ix__);
            inS__.readObject(spxv__);
        }
        return v__;
    }
}

/// <summary>
/// Typed proxy helper for HistoryItemsChangedServerEvent; unlike the other helpers, its id list
/// includes a base ServerEvent type, so a proxy of this type also satisfies checks for that base
/// id.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class HistoryItemsChangedServerEventPrxHelper : Ice.ObjectPrxHelperBase, HistoryItemsChangedServerEventPrx
{
    public static HistoryItemsChangedServerEventPrx checkedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        HistoryItemsChangedServerEventPrx d = b as HistoryItemsChangedServerEventPrx;
        // ice_isA is asked about the most-derived id, so a proxy to a plain ServerEvent fails here
        // and yields null.
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId()))
        {
            HistoryItemsChangedServerEventPrxHelper h = new HistoryItemsChangedServerEventPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static HistoryItemsChangedServerEventPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        HistoryItemsChangedServerEventPrx d = b as HistoryItemsChangedServerEventPrx;
        if(ReferenceEquals(d, null) && b.ice_isA(ice_staticId(), ctx))
        {
            HistoryItemsChangedServerEventPrxHelper h = new HistoryItemsChangedServerEventPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    /// <summary>
    /// Facet form; a missing facet gives null, and other remote errors propagate.
    /// </summary>
    public static HistoryItemsChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f)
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
                HistoryItemsChangedServerEventPrxHelper h = new HistoryItemsChangedServerEventPrxHelper();
                h.copyFrom__(bb);
                return h;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    public static HistoryItemsChangedServerEventPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                HistoryItemsChangedServerEventPrxHelper h = new HistoryItemsChangedServerEventPrxHelper();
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
    /// No remote call is made; an event proxy of another type is wrapped anyway.
    /// </summary>
    public static HistoryItemsChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        HistoryItemsChangedServerEventPrx d = b as HistoryItemsChangedServerEventPrx;
        if(ReferenceEquals(d, null))
        {
            HistoryItemsChangedServerEventPrxHelper h = new HistoryItemsChangedServerEventPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    public static HistoryItemsChangedServerEventPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(ReferenceEquals(b, null))
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        HistoryItemsChangedServerEventPrxHelper h = new HistoryItemsChangedServerEventPrxHelper();
        h.copyFrom__(bb);
        return h;
    }

    /// <summary>
    /// Three ids, most-derived first: this event type, its ServerEvent base, then the root object
    /// id.
    /// </summary>
    public static readonly string[] ids__ = 
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemsChangedServerEvent",
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ServerEvent",
        "::Ice::Object"
    };

    /// <summary>
    /// Returns the event's own id rather than the base ServerEvent id, which is entry 1.
    /// </summary>
    public static new string ice_staticId()
    {
        return ids__[0];
    }

    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new HistoryItemsChangedServerEventDelM_();
    }

    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new HistoryItemsChangedServerEventDelD_();
    }

    public static void write__(IceInternal.BasicStream os__, HistoryItemsChangedServerEventPrx v__)
    {
        os__.writeProxy(v__);
    }

    /// <summary>
    /// A decoded proxy is re-wrapped as the event type with no check against the ids list.
    /// </summary>
    public static HistoryItemsChangedServerEventPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(!ReferenceEquals(proxy, null))
        {
            HistoryItemsChangedServerEventPrxHelper result = new HistoryItemsChangedServerEventPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    public static void write(Ice.OutputStream outS__, HistoryItemsChangedServerEventPrx v__)
    {
        outS__.writeProxy(v__);
    }

    public static HistoryItemsChangedServerEventPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(!ReferenceEquals(proxy, null))
        {
            HistoryItemsChangedServerEventPrxHelper result = new HistoryItemsChangedServerEventPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

/// <summary>
/// Marshals List&lt;HistoryItemData&gt; with the same count-then-objects layout and the same
/// patcher-based reading as the operation list helper.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class HistoryItemDataListHelper
{
    /// <summary>
    /// The count is written before the elements, so a reader allocates and checks the size first.
    /// </summary>
    public static void write(IceInternal.BasicStream os__, System.Collections.Generic.List<HistoryItemData> v__)
    {
        // Null is written as an empty list; the distinction between null and empty does not
        // survive the round trip.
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
    
    /// <summary>
    /// Capacity comes from the checked count, and each element arrives through a patcher bound to
    /// its index.
    /// </summary>
    public static System.Collections.Generic.List<HistoryItemData> read(IceInternal.BasicStream is__)
    {
        System.Collections.Generic.List<HistoryItemData> v__;
        // A count too large for the remaining bytes, at four bytes per element, is rejected before
        // the list is created.
        int len__ = is__.readAndCheckSeqSize(4);
        v__ = new System.Collections.Generic.List<HistoryItemData>(len__);
        for(int ix__ = 0; ix__ < len__; ++ix__)
        {
            // The patcher's type id is the one for HistoryItemData, which is what the decoded
            // instance is checked against before it is placed at index ix__.
            IceInternal.ListPatcher<HistoryItemData> spxv__ = new IceInternal.ListPatcher<HistoryItemData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemData", v__, ix__);
            is__.readObject(spxv__);
        }
        return v__;
    }

    /// <summary>
    /// Public OutputStream form with the same wire layout and the same null-as-empty rule.
    /// </summary>
    public static void write(Ice.OutputStream outS__, System.Collections.Generic.List<HistoryItemData> v__)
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
    
    /// <summary>
    /// Public InputStream form; as with the other readers, slots may be filled only after the
    /// object graph has been fully unmarshaled.
    /// </summary>
    public static System.Collections.Generic.List<HistoryItemData> read(Ice.InputStream inS__)
    {
        System.Collections.Generic.List<HistoryItemData> v__;
        int len__ = inS__.readAndCheckSeqSize(4);
        v__ = new System.Collections.Generic.List<HistoryItemData>(len__);
        for(int ix__ = 0; ix__ < len__; ++ix__)
        {
            IceInternal.ListPatcher<HistoryItemData> spxv__ = new IceInternal.ListPatcher<HistoryItemData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryItemData", v__, ix__);
            inS__.readObject(spxv__);
        }
        return v__;
    }
}
}
