/*
 * Wraps one subscription id string so it can be compared, hashed, copied and moved on Ice streams,
 * either inline or as an element of a request's list. A null id counts as equal only to another
 * null id and hashes to 0. Each write/read pair encodes only the one string.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contracts {
using System;

public sealed class EventSubscriptionInformationHelper
{
    public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation v__)
    {
        v__.ice_write(outS__);
    }

    public static Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation read(Ice.InputStream inS__)
    {
        // Always returns a new instance, even when the stream carries an empty id.
        Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation v__ = new Braroren.Open.Common.CommunicationLayer.Contracts.EventSubscriptionInformation();
        v__.ice_read(inS__);
        return v__;
    }
}
public class EventSubscriptionInformation : System.ICloneable
{
    public string EventSubscriptionId;

    public EventSubscriptionInformation()
    {
    }

    public EventSubscriptionInformation(string EventSubscriptionId)
    {
        this.EventSubscriptionId = EventSubscriptionId;
    }

    public Object
    Clone()
    {
        // Shallow copy, but the only field is an immutable string, so the original and the clone
        // stay independent.
        return MemberwiseClone();
    }

    public override int GetHashCode()
    {
        int h_ = 0;
        // With a null id the loop body is skipped and the hash is 0. A non-null id gives 5 * 0 +
        // the string hash, which is just the string hash.
        if(EventSubscriptionId != null)
        {
            h_ = 5 * h_ + EventSubscriptionId.GetHashCode();
        }
        return h_;
    }

    public override bool Equals(object other__)
    {
        if(object.ReferenceEquals(this, other__))
        {
	    return true;
        }
        if(other__ == null)
        {
            return false;
        }
	// An exact runtime-type check, so derived instances never equal a base instance. string.Equals
	// below compares ordinal characters.
	if(GetType() != other__.GetType())
	{
	    return false;
	}
	EventSubscriptionInformation o__ = (EventSubscriptionInformation)other__;
	if(EventSubscriptionId == null)
	{
	    if(o__.EventSubscriptionId != null)
	    {
	        return false;
	    }
	}
	else
	{
	    if(!EventSubscriptionId.Equals(o__.EventSubscriptionId))
	    {
	        return false;
	    }
	}
	return true;
    }

    public static bool operator==(EventSubscriptionInformation lhs__, EventSubscriptionInformation rhs__)
    {
        return Object.Equals(lhs__, rhs__);
    }

    public static bool operator!=(EventSubscriptionInformation lhs__, EventSubscriptionInformation rhs__)
    {
        return !Object.Equals(lhs__, rhs__);
    }

    public void write__(IceInternal.BasicStream os__)
    {
        os__.writeString(EventSubscriptionId);
    }

    public void read__(IceInternal.BasicStream is__)
    {
        // Overwrites the id on this instance. Lists that read elements create a new instance for
        // each one first.
        EventSubscriptionId = is__.readString();
    }

    public void ice_write(Ice.OutputStream outS__)
    {
        outS__.writeString(EventSubscriptionId);
    }

    public void ice_read(Ice.InputStream inS__)
    {
        EventSubscriptionId = inS__.readString();
    }
}
}
