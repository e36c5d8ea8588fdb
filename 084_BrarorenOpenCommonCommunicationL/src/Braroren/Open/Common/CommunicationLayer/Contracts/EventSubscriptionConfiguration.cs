/*
 * Carries three numeric settings for event delivery as a value struct, with a helper that encodes
 * and decodes it on Ice streams. Equality compares all three fields, and hashing folds them in the
 * order mode, duration, count. Every write/read pair uses the order int, long, int, which gives a
 * fixed 16-byte encoding whose layout both sides must agree on.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contracts {
using System;

public sealed class EventSubscriptionConfigurationHelper
{
    public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionConfiguration v__)
    {
        v__.ice_write(outS__);
    }

    public static Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionConfiguration read(Ice.InputStream inS__)
    {
        // A fresh default struct is filled by ice_read and returned as a copy.
        Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionConfiguration v__ = new Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionConfiguration();
        v__.ice_read(inS__);
        return v__;
    }
}
public struct EventSubscriptionConfiguration
{
    public int EventingMode;
    public long EventingDuration;
    public int Count;

    public EventSubscriptionConfiguration(int EventingMode, long EventingDuration, int Count)
    {
        this.EventingMode = EventingMode;
        this.EventingDuration = EventingDuration;
        this.Count = Count;
    }

    public override int GetHashCode()
    {
        int h_ = 0;
        // Example: mode 1, duration 0 and count 2 give h = 1, then 5 * 1 + 0 = 5, then 5 * 5 + 2 =
        // 27. Collisions between different field sets are possible, which Equals resolves.
        h_ = 5 * h_ + EventingMode.GetHashCode();
        h_ = 5 * h_ + EventingDuration.GetHashCode();
        h_ = 5 * h_ + Count.GetHashCode();
        return h_;
    }

    public override bool Equals(object other__)
    {
        // Null or any other type fails the `is` test, so no cast exception can occur below.
        if(!(other__ is EventSubscriptionConfiguration))
        {
            return false;
        }
        EventSubscriptionConfiguration o__ = (EventSubscriptionConfiguration)other__;
        if(!EventingMode.Equals(o__.EventingMode))
        {
            return false;
        }
        if(!EventingDuration.Equals(o__.EventingDuration))
        {
            return false;
        }
        if(!Count.Equals(o__.Count))
        {
            return false;
        }
        return true;
    }

    public static bool operator==(EventSubscriptionConfiguration lhs__, EventSubscriptionConfiguration rhs__)
    {
        return Object.Equals(lhs__, rhs__);
    }

    public static bool operator!=(EventSubscriptionConfiguration lhs__, EventSubscriptionConfiguration rhs__)
    {
        return !Object.Equals(lhs__, rhs__);
    }

    public void write__(IceInternal.BasicStream os__)
    {
        // EventingDuration is a long, not an int. Changing its type here without changing read__
        // would misalign Count on the reading side.
        os__.writeInt(EventingMode);
        os__.writeLong(EventingDuration);
        os__.writeInt(Count);
    }

    public void read__(IceInternal.BasicStream is__)
    {
        EventingMode = is__.readInt();
        EventingDuration = is__.readLong();
        Count = is__.readInt();
    }

    public void ice_write(Ice.OutputStream outS__)
    {
        outS__.writeInt(EventingMode);
        outS__.writeLong(EventingDuration);
        outS__.writeInt(Count);
    }

    public void ice_read(Ice.InputStream inS__)
    {
        EventingMode = inS__.readInt();
        EventingDuration = inS__.readLong();
        Count = inS__.readInt();
    }
}
}
