/*
 * Holds an authentication flag, a login and a password as one value that can be compared, hashed,
 * copied and written to or read from Ice streams. Equality and hashing cover all three fields and
 * count two nulls as equal. Each write/read pair uses the same field order, bool then login then
 * password, so any change to one side must be made to the other.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contracts {

using System;

public class Credentials : System.ICloneable
{
    public bool Authenticate;
    public string Login;
    public string Password;

    public Credentials()
    {
        
    }

    public Credentials(bool Authenticate, string Login, string Password)
    {
        this.Authenticate = Authenticate;
        this.Login = Login;
        this.Password = Password;
    }

    public Object
    Clone()
    {
        // Shallow copy: the clone points at the same string instances, and since strings are
        // immutable the two copies cannot affect each other.
        return MemberwiseClone();
    }

    public override int GetHashCode()
    {
        // Folds each field in as h = 5 * h + field hash and skips null strings. Example:
        // Authenticate true with both strings null gives 5 * 0 + 1 = 1, since true hashes to 1.
        int h_ = 0;
        h_ = 5 * h_ + Authenticate.GetHashCode();
        if(Login != null)
        {
            h_ = 5 * h_ + Login.GetHashCode();
        }
        if(Password != null)
        {
            h_ = 5 * h_ + Password.GetHashCode();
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
	// Requires the exact same runtime type, so an instance of a derived class never equals a plain
	// Credentials, even when every field matches.
	if(GetType() != other__.GetType())
	{
	    return false;
	}
	Credentials o__ = (Credentials)other__;
	if(!Authenticate.Equals(o__.Authenticate))
	{
	    return false;
	}
	if(Login == null)
	{
	    if(o__.Login != null)
	    {
	        return false;
	    }
	}
	else
	{
	    if(!Login.Equals(o__.Login))
	    {
	        return false;
	    }
	}
	if(Password == null)
	{
	    if(o__.Password != null)
	    {
	        return false;
	    }
	}
	else
	{
	    if(!Password.Equals(o__.Password))
	    {
	        return false;
	    }
	}
	return true;
    }

    public static bool operator==(Credentials lhs__, Credentials rhs__)
    {
        // Object.Equals returns true for two nulls and false when only one side is null, before it
        // reaches the override, so both operators accept null operands.
        return Object.Equals(lhs__, rhs__);
    }

    public static bool operator!=(Credentials lhs__, Credentials rhs__)
    {
        return !Object.Equals(lhs__, rhs__);
    }

    /// <summary>
    /// Field order here must match read__ exactly, because the stream carries no field names.
    /// </summary>
    public void write__(IceInternal.BasicStream os__)
    {
        os__.writeBool(Authenticate);
        os__.writeString(Login);
        os__.writeString(Password);
    }

    public void read__(IceInternal.BasicStream is__)
    {
        Authenticate = is__.readBool();
        Login = is__.readString();
        Password = is__.readString();
    }

    public void ice_write(Ice.OutputStream outS__)
    {
        outS__.writeBool(Authenticate);
        outS__.writeString(Login);
        outS__.writeString(Password);
    }

    public void ice_read(Ice.InputStream inS__)
    {
        Authenticate = inS__.readBool();
        Login = inS__.readString();
        Password = inS__.readString();
    }
}
}
