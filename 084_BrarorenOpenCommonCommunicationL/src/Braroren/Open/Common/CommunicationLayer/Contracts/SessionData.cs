/*
 * Describes a client's session opening request: a client type number, two version strings and
 * nested Credentials, with a helper for Ice streams. Equality and hashing walk all four fields and
 * delegate to Credentials for the nested one. Encoding writes the int, then the two strings, then
 * the Credentials fields inline. A null Credentials goes out as a default instance, so the reader
 * always gets one back.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contracts {
using System;

public sealed class SessionRequestHelper
{
    public static void write(Ice.OutputStream outS__, Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest v__)
    {
        v__.ice_write(outS__);
    }

    public static Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest read(Ice.InputStream inS__)
    {
        // The new instance has null CredentialsInformation, so ice_read below creates one for it.
        Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest v__ = new Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest();
        v__.ice_read(inS__);
        return v__;
    }
}
public class SessionRequest : System.ICloneable
{
    public int ClientType;
    public string FrameworkVersion;
    public string SoftwareVersion;
    public Braroren.Open.Common.CommunicationLayer.Contracts.Credentials CredentialsInformation;

    public SessionRequest()
    {
    }

    public SessionRequest(int ClientType, string FrameworkVersion, string SoftwareVersion, Braroren.Open.Common.CommunicationLayer.Contracts.Credentials CredentialsInformation)
    {
        this.ClientType = ClientType;
        this.FrameworkVersion = FrameworkVersion;
        this.SoftwareVersion = SoftwareVersion;
        this.CredentialsInformation = CredentialsInformation;
    }

    public Object
    Clone()
    {
        // Shallow copy: the clone shares the same Credentials object, so changing that object's
        // fields, or reading into either request, is seen by both.
        return MemberwiseClone();
    }

    public override int GetHashCode()
    {
        // Fields are folded as h = 5 * h + hash, with null references skipped. Example: ClientType
        // 2 with every reference null gives 2.
        int h_ = 0;
        h_ = 5 * h_ + ClientType.GetHashCode();
        if(FrameworkVersion != null)
        {
            h_ = 5 * h_ + FrameworkVersion.GetHashCode();
        }
        if(SoftwareVersion != null)
        {
            h_ = 5 * h_ + SoftwareVersion.GetHashCode();
        }
        if(CredentialsInformation != null)
        {
            h_ = 5 * h_ + CredentialsInformation.GetHashCode();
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
	if(GetType() != other__.GetType())
	{
	    return false;
	}
	SessionRequest o__ = (SessionRequest)other__;
	if(!ClientType.Equals(o__.ClientType))
	{
	    return false;
	}
	if(FrameworkVersion == null)
	{
	    if(o__.FrameworkVersion != null)
	    {
	        return false;
	    }
	}
	else
	{
	    if(!FrameworkVersion.Equals(o__.FrameworkVersion))
	    {
	        return false;
	    }
	}
	if(SoftwareVersion == null)
	{
	    if(o__.SoftwareVersion != null)
	    {
	        return false;
	    }
	}
	else
	{
	    if(!SoftwareVersion.Equals(o__.SoftwareVersion))
	    {
	        return false;
	    }
	}
	// Delegates to Credentials.Equals, so two requests with distinct but field-equal credentials
	// compare equal.
	if(CredentialsInformation == null)
	{
	    if(o__.CredentialsInformation != null)
	    {
	        return false;
	    }
	}
	else
	{
	    if(!CredentialsInformation.Equals(o__.CredentialsInformation))
	    {
	        return false;
	    }
	}
	return true;
    }

    public static bool operator==(SessionRequest lhs__, SessionRequest rhs__)
    {
        return Object.Equals(lhs__, rhs__);
    }

    public static bool operator!=(SessionRequest lhs__, SessionRequest rhs__)
    {
        return !Object.Equals(lhs__, rhs__);
    }

    public void write__(IceInternal.BasicStream os__)
    {
        os__.writeInt(ClientType);
        os__.writeString(FrameworkVersion);
        os__.writeString(SoftwareVersion);
        // Credentials has no presence marker on the wire, so a null reference is sent as a default
        // one: false with two null strings.
        if(CredentialsInformation == null)
        {
            new Braroren.Open.Common.CommunicationLayer.Contracts.Credentials().write__(os__);
        }
        else
        {
            CredentialsInformation.write__(os__);
        }
    }

    public void read__(IceInternal.BasicStream is__)
    {
        ClientType = is__.readInt();
        FrameworkVersion = is__.readString();
        SoftwareVersion = is__.readString();
        // An existing Credentials object is reused and overwritten in place, so any other holder
        // of that object sees the newly read values. A new one is created only when the field is
        // null.
        if(CredentialsInformation == null)
        {
            CredentialsInformation = new Braroren.Open.Common.CommunicationLayer.Contracts.Credentials();
        }
        CredentialsInformation.read__(is__);
    }

    public void ice_write(Ice.OutputStream outS__)
    {
        outS__.writeInt(ClientType);
        outS__.writeString(FrameworkVersion);
        outS__.writeString(SoftwareVersion);
        if(CredentialsInformation == null)
        {
            new Braroren.Open.Common.CommunicationLayer.Contracts.Credentials().ice_write(outS__);
        }
        else
        {
            CredentialsInformation.ice_write(outS__);
        }
    }

    public void ice_read(Ice.InputStream inS__)
    {
        ClientType = inS__.readInt();
        FrameworkVersion = inS__.readString();
        SoftwareVersion = inS__.readString();
        if(CredentialsInformation == null)
        {
            CredentialsInformation = new Braroren.Open.Common.CommunicationLayer.Contracts.Credentials();
        }
        // Must follow the two version strings, matching the order in ice_write.
        CredentialsInformation.ice_read(inS__);
    }
}
}
