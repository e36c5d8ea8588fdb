/*
 * Holds a session id string and a long server time as one value and moves it through Ice streams,
 * with one helper for it and another for SessionResult. Equality needs both fields to match, with
 * null ids equal only to each other. Hashing skips a null id but always includes the time. Every
 * write/read pair uses the order string then long.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contracts {
using System;

public sealed class SessionInformationHelper
{
    public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.Contracts.SessionInformation v__)
    {
        v__.ice_write(outS__);
    }

    public static Braroren.Open.Common.CommunicationLayer.Contracts.SessionInformation read(Ice.InputStream inS__)
    {
        // Always returns a newly built instance filled from the stream.
        Braroren.Open.Common.CommunicationLayer.Contracts.SessionInformation v__ = new Braroren.Open.Common.CommunicationLayer.Contracts.SessionInformation();
        v__.ice_read(inS__);
        return v__;
    }
}
public class SessionInformation : System.ICloneable
{
    public string SessionId;
    public long ServerTime;

    public SessionInformation()
    {
    }

    public SessionInformation(string SessionId, long ServerTime)
    {
        this.SessionId = SessionId;
        this.ServerTime = ServerTime;
    }

    public Object
    Clone()
    {
        // Shallow copy of an immutable string and a long, so the clone shares nothing that either
        // side can change.
        return MemberwiseClone();
    }

    public override int GetHashCode()
    {
        // Example: a null id and ServerTime 7 skip the first step, then give 5 * 0 + 7 = 7, since
        // a long that fits in 32 bits hashes to its own value.
        int h_ = 0;
        if(SessionId != null)
        {
            h_ = 5 * h_ + SessionId.GetHashCode();
        }
        h_ = 5 * h_ + ServerTime.GetHashCode();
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
	// An exact type match is required, so a subclass instance with the same fields still returns
	// false.
	if(GetType() != other__.GetType())
	{
	    return false;
	}
	SessionInformation o__ = (SessionInformation)other__;
	if(SessionId == null)
	{
	    if(o__.SessionId != null)
	    {
	        return false;
	    }
	}
	else
	{
	    if(!SessionId.Equals(o__.SessionId))
	    {
	        return false;
	    }
	}
	if(!ServerTime.Equals(o__.ServerTime))
	{
	    return false;
	}
	return true;
    }

    public static bool operator==(SessionInformation lhs__, SessionInformation rhs__)
    {
        return Object.Equals(lhs__, rhs__);
    }

    public static bool operator!=(SessionInformation lhs__, SessionInformation rhs__)
    {
        return !Object.Equals(lhs__, rhs__);
    }

    public void write__(IceInternal.BasicStream os__)
    {
        // The reader takes the string first and then the long. Swapping these would misread both
        // fields.
        os__.writeString(SessionId);
        os__.writeLong(ServerTime);
    }

    public void read__(IceInternal.BasicStream is__)
    {
        SessionId = is__.readString();
        ServerTime = is__.readLong();
    }

    public void ice_write(Ice.OutputStream outS__)
    {
        outS__.writeString(SessionId);
        outS__.writeLong(ServerTime);
    }

    public void ice_read(Ice.InputStream inS__)
    {
        SessionId = inS__.readString();
        ServerTime = inS__.readLong();
    }
}

/// <summary>
/// Follows the same pattern as the other helpers: write passes the value's own ice_write the
/// stream, and read builds a new SessionResult and fills it with ice_read.
/// </summary>
public sealed class SessionResultHelper
{
    public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult v__)
    {
        v__.ice_write(outS__);
    }

    public static Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult read(Ice.InputStream inS__)
    {
        Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult v__ = new Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult();
        v__.ice_read(inS__);
        return v__;
    }
}
}
