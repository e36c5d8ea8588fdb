/*
 * Defines two subscription requests and the helpers that move them to and from Ice streams.
 * SetSubscriptionConfigurationRequest is a value struct whose equality, hashing and encoding all
 * pass straight through to its single EventSubscriptionConfiguration field.
 * SubscribeToEventsRequest is an Ice class. It is written as its type id and a slice holding a
 * counted list of EventSubscriptionInformation, then the Ice.Object base slice. It is read through
 * a patcher rather than returned directly.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contracts {
using System;
using System.Collections.Generic;

public sealed class SetSubscriptionConfigurationRequestHelper
{
    public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.Contracts.SetSubscriptionConfigurationRequest v__)
    {
        v__.ice_write(outS__);
    }

    /// <summary>
    /// Builds a new default struct and fills it from the stream. The struct is returned by value,
    /// so the caller gets a copy.
    /// </summary>
    public static Braroren.Open.Common.CommunicationLayer.Contracts.SetSubscriptionConfigurationRequest read(Ice.InputStream inS__)
    {
        Braroren.Open.Common.CommunicationLayer.Contracts.SetSubscriptionConfigurationRequest v__ = new Braroren.Open.Common.CommunicationLayer.Contracts.SetSubscriptionConfigurationRequest();
        v__.ice_read(inS__);
        return v__;
    }
}
public struct SetSubscriptionConfigurationRequest
{
    public Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionConfiguration eventSubscriptionConfig;

    public SetSubscriptionConfigurationRequest(Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionConfiguration eventSubscriptionConfig)
    {
        this.eventSubscriptionConfig = eventSubscriptionConfig;
    }

    public override int GetHashCode()
    {
        int h_ = 0;
        // The result is 5 * 0 + the inner hash, so it equals the configuration's own hash.
        h_ = 5 * h_ + eventSubscriptionConfig.GetHashCode();
        return h_;
    }

    public override bool Equals(object other__)
    {
        // `is` is false for null and for any other type, so both cases return false without a
        // cast.
        if(!(other__ is SetSubscriptionConfigurationRequest))
        {
            return false;
        }
        SetSubscriptionConfigurationRequest o__ = (SetSubscriptionConfigurationRequest)other__;
        if(!eventSubscriptionConfig.Equals(o__.eventSubscriptionConfig))
        {
            return false;
        }
        return true;
    }

    public static bool operator==(SetSubscriptionConfigurationRequest lhs__, SetSubscriptionConfigurationRequest rhs__)
    {
        // Both operands are boxed and passed to Object.Equals, which ends up in the Equals
        // override above.
        return Object.Equals(lhs__, rhs__);
    }

    public static bool operator!=(SetSubscriptionConfigurationRequest lhs__, SetSubscriptionConfigurationRequest rhs__)
    {
        return !Object.Equals(lhs__, rhs__);
    }

    public void write__(IceInternal.BasicStream os__)
    {
        eventSubscriptionConfig.write__(os__);
    }

    public void read__(IceInternal.BasicStream is__)
    {
        // eventSubscriptionConfig is a field, not a property, so the inner struct's read__ changes
        // this struct's stored value in place rather than a temporary copy.
        eventSubscriptionConfig.read__(is__);
    }

    public void ice_write(Ice.OutputStream outS__)
    {
        eventSubscriptionConfig.ice_write(outS__);
    }

    public void ice_read(Ice.InputStream inS__)
    {
        eventSubscriptionConfig.ice_read(inS__);
    }
}
/// <summary>
/// Because this is an Ice class, read() only registers _pp with the stream. value holds the decoded
/// object once the stream has patched it, and it is not meaningful before read() has been called.
/// </summary>
public sealed class SubscribeToEventsRequestHelper
{
    private Ice.InputStream _in;
    private IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.Contracts.SubscribeToEventsRequest> _pp;

    public SubscribeToEventsRequestHelper(Ice.InputStream inS__)
    {
        _in = inS__;
        _pp = new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.Contracts.SubscribeToEventsRequest>("::Braroren::Open::Common::CommunicationLayer::Contracts::SubscribeToEventsRequest");
    }

    public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.Contracts.SubscribeToEventsRequest v__)
    {
        // Written by reference with writeObject, unlike the struct helpers, which inline the
        // fields.
        outS__.writeObject(v__);
    }

    public void read()
    {
        _in.readObject(_pp);
    }

    public Braroren.Open.Common.CommunicationLayer.Contracts.SubscribeToEventsRequest value
    {
        get
        {
            return _pp.value;
        }
    }
}

[System.Runtime.InteropServices.ComVisible(false)]
public class SubscribeToEventsRequest : Ice.ObjectImpl
{
    public List<Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation> EventSubscriptionInformation;

    public SubscribeToEventsRequest()
    {
    }

    public SubscribeToEventsRequest(List<Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation> EventSubscriptionInformation)
    {
        this.EventSubscriptionInformation = EventSubscriptionInformation;
    }

    public override bool ice_isA(string s)
    {
        // BinarySearch needs ids__ to be in ordinal order. "::Braroren…" sorts before
        // "::Ice::Object" because 'B' comes before 'I', so any id added to the array must keep
        // that order.
        return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
    }

    public override bool ice_isA(string s, Ice.Current current__)
    {
        return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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
        // ids__[0] is this class's own type id and the last entry is the Ice.Object base id, so
        // ice_id and ice_staticId report the most-derived type.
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

    public override void write__(IceInternal.BasicStream os__)
    {
        os__.writeTypeId(ice_staticId());
        os__.startWriteSlice();
        // A null list is written as size 0, so it reads back as an empty list, never as null.
        if(EventSubscriptionInformation == null)
        {
            os__.writeSize(0);
        }
        else
        {
            os__.writeSize(EventSubscriptionInformation.Count);
            // A null element is written as a default EventSubscriptionInformation, whose id is
            // null, so the count stays correct. Example: a list of two entries with one null is
            // sent as size 2, and the reader gets two objects.
            foreach(Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation tmpVal in EventSubscriptionInformation)
            {
                (tmpVal == null ? new Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation() : tmpVal).write__(os__);
            }
        }
        os__.endWriteSlice();
        // The base Ice.Object slice comes after this class's slice. The read methods consume them
        // in that same order.
        base.write__(os__);
    }

    public override void read__(IceInternal.BasicStream is__, bool rid__)
    {
        // rid__ is false when the caller has already consumed the type id. The call to base.read__
        // passes true, because the base slice's own type id is still in the stream.
        if(rid__)
        {
            is__.readTypeId();
        }
        is__.startReadSlice();
        // The 1 is the smallest encoded size of one element, since each element is at least a
        // string size byte. It lets the stream reject a count larger than the data left in it.
        int szx__ = is__.readAndCheckSeqSize(1);
        // Replaces any existing list with a fresh one sized to the count, so items from an earlier
        // read never remain.
        EventSubscriptionInformation = new List<Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation>(szx__);
        for(int i__ = 0; i__ < szx__; i__++)
        {
            Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation tmpVal;
            tmpVal = new Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation();
            tmpVal.read__(is__);
            EventSubscriptionInformation.Add(tmpVal);
        }
        is__.endReadSlice();
        base.read__(is__, true);
    }

    /// <summary>
    /// Same layout as the BasicStream write__ above, but through the public Ice.OutputStream API.
    /// The two must encode identically.
    /// </summary>
    public override void write__(Ice.OutputStream outS__)
    {
        outS__.writeTypeId(ice_staticId());
        outS__.startSlice();
        if(EventSubscriptionInformation == null)
        {
            outS__.writeSize(0);
        }
        else
        {
            outS__.writeSize(EventSubscriptionInformation.Count);
            foreach(Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation tmpVal in EventSubscriptionInformation)
            {
                (tmpVal == null ? new Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation() : tmpVal).ice_write(outS__);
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
        int szx__ = inS__.readAndCheckSeqSize(1);
        EventSubscriptionInformation = new List<Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation>(szx__);
        for(int i__ = 0; i__ < szx__; i__++)
        {
            Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation tmpVal;
            tmpVal = new Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation();
            tmpVal.ice_read(inS__);
            EventSubscriptionInformation.Add(tmpVal);
        }
        inS__.endSlice();
        base.read__(inS__, true);
    }

    /// <summary>
    /// Order matters to ice_isA's binary search and to the ids__[0] lookups above.
    /// </summary>
    public static readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::Contracts::SubscribeToEventsRequest",
        "::Ice::Object"
    };
}
}
