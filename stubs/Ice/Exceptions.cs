// Stand-in for the Ice 3.4 runtime: the exception hierarchy the generated code, 068 and 025 catch and throw.
using System;

namespace Ice
{
    public abstract class Exception : System.Exception, ICloneable
    {
        protected Exception()
        {
        }

        protected Exception(string message)
            : base(message)
        {
        }

        protected Exception(string message, System.Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// In this stub the name is the .NET type name, dotted (for example
        /// "Ice.ObjectNotExistException"), and no exception class here overrides it. In Ice the
        /// name is the Slice scoped name, such as "Ice::ObjectNotExistException". So this form also
        /// shows up in ToString and in the UnknownUserException text that throwWrapper builds.
        /// </summary>
        public virtual string ice_name()
        {
            return GetType().FullName;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return ice_name() + (string.IsNullOrEmpty(Message) ? "" : ": " + Message) +
                (InnerException == null ? "" : Environment.NewLine + InnerException);
        }
    }

    public abstract class LocalException : Exception
    {
        protected LocalException()
        {
        }

        protected LocalException(string message)
            : base(message)
        {
        }

        protected LocalException(string message, System.Exception inner)
            : base(message, inner)
        {
        }
    }

    public abstract class SystemException : Exception
    {
        protected SystemException()
        {
        }

        protected SystemException(string message)
            : base(message)
        {
        }
    }

    public abstract class UserException : Exception
    {
        /// <summary>
        /// All four marshaling hooks have empty bodies in this stub, so they write and read
        /// nothing. In Ice, generated user exceptions marshal their data members through these
        /// methods.
        /// </summary>
        public virtual void write__(IceInternal.BasicStream os)
        {
        }

        public virtual void read__(IceInternal.BasicStream istr, bool rid)
        {
        }

        public virtual void write__(OutputStream outS)
        {
        }

        public virtual void read__(InputStream inS, bool rid)
        {
        }
    }

    public class RequestFailedException : LocalException
    {
        public Identity id;
        public string facet;
        public string operation;

        public RequestFailedException()
        {
        }

        public RequestFailedException(Identity id, string facet, string operation)
            : base(Util.identityToString(id) + " " + facet + " " + operation)
        {
            this.id = id;
            this.facet = facet;
            this.operation = operation;
        }
    }

    public class ObjectNotExistException : RequestFailedException
    {
        public ObjectNotExistException()
        {
        }

        public ObjectNotExistException(Identity id, string facet, string operation)
            : base(id, facet, operation)
        {
        }
    }

    public class FacetNotExistException : RequestFailedException
    {
        public FacetNotExistException()
        {
        }

        public FacetNotExistException(Identity id, string facet, string operation)
            : base(id, facet, operation)
        {
        }
    }

    public class OperationNotExistException : RequestFailedException
    {
        public OperationNotExistException()
        {
        }

        public OperationNotExistException(Identity id, string facet, string operation)
            : base(id, facet, operation)
        {
        }
    }

    public class UnknownException : LocalException
    {
        public string unknown;

        public UnknownException()
        {
        }

        public UnknownException(string unknown)
            : base(unknown)
        {
            this.unknown = unknown;
        }

        public UnknownException(string unknown, System.Exception inner)
            : base(unknown, inner)
        {
            this.unknown = unknown;
        }
    }

    public class UnknownLocalException : UnknownException
    {
        public UnknownLocalException(string unknown)
            : base(unknown)
        {
        }
    }

    public class UnknownUserException : UnknownException
    {
        public UnknownUserException(string unknown)
            : base(unknown)
        {
        }

        public UnknownUserException(string unknown, System.Exception inner)
            : base(unknown, inner)
        {
        }
    }

    public class SyscallException : LocalException
    {
        public SyscallException()
        {
        }

        public SyscallException(string message, System.Exception inner = null)
            : base(message, inner)
        {
        }
    }

    public class SocketException : SyscallException
    {
        public SocketException()
        {
        }

        public SocketException(string message, System.Exception inner = null)
            : base(message, inner)
        {
        }
    }

    public class ConnectFailedException : SocketException
    {
        public ConnectFailedException(string message, System.Exception inner = null)
            : base(message, inner)
        {
        }
    }

    public class ConnectionRefusedException : ConnectFailedException
    {
        public ConnectionRefusedException(string message, System.Exception inner = null)
            : base(message, inner)
        {
        }
    }

    public class ConnectionLostException : SocketException
    {
        public ConnectionLostException(string message, System.Exception inner = null)
            : base(message, inner)
        {
        }
    }

    public class DNSException : LocalException
    {
        public DNSException(string host, System.Exception inner)
            : base(host, inner)
        {
        }
    }

    public class TimeoutException : LocalException
    {
        public TimeoutException()
        {
        }

        public TimeoutException(string message)
            : base(message)
        {
        }
    }

    public class ConnectTimeoutException : TimeoutException
    {
        public ConnectTimeoutException(string message)
            : base(message)
        {
        }
    }

    public class ProtocolException : LocalException
    {
        public ProtocolException(string reason)
            : base(reason)
        {
        }
    }

    public class CloseConnectionException : ProtocolException
    {
        public CloseConnectionException()
            : base("connection closed by the peer")
        {
        }
    }

    public class MarshalException : ProtocolException
    {
        public MarshalException(string reason)
            : base(reason)
        {
        }
    }

    public class UnmarshalOutOfBoundsException : MarshalException
    {
        public UnmarshalOutOfBoundsException()
            : base("out of bounds during unmarshaling")
        {
        }
    }

    public class NegativeSizeException : MarshalException
    {
        public NegativeSizeException()
            : base("negative size")
        {
        }
    }

    public class EncapsulationException : MarshalException
    {
        public EncapsulationException(string reason)
            : base(reason)
        {
        }
    }

    public class MemoryLimitException : MarshalException
    {
        public MemoryLimitException(string reason)
            : base(reason)
        {
        }
    }

    public class NoObjectFactoryException : MarshalException
    {
        public string type;

        public NoObjectFactoryException(string reason, string type)
            : base(reason + ": " + type)
        {
            this.type = type;
        }
    }

    public class UnexpectedObjectException : MarshalException
    {
        public string type;
        public string expectedType;

        public UnexpectedObjectException(string reason, string type, string expectedType)
            : base(reason)
        {
            this.type = type;
            this.expectedType = expectedType;
        }
    }

    public class TwowayOnlyException : LocalException
    {
        public string operation;

        public TwowayOnlyException(string operation)
            : base(operation)
        {
            this.operation = operation;
        }
    }

    public class CommunicatorDestroyedException : LocalException
    {
    }

    public class ObjectAdapterDeactivatedException : LocalException
    {
        public string name;

        public ObjectAdapterDeactivatedException(string name)
            : base(name)
        {
            this.name = name;
        }
    }

    public class AlreadyRegisteredException : LocalException
    {
        public string kindOfObject;
        public string id;

        public AlreadyRegisteredException(string kindOfObject, string id)
            : base(kindOfObject + " " + id)
        {
            this.kindOfObject = kindOfObject;
            this.id = id;
        }
    }

    public class NotRegisteredException : LocalException
    {
        public string kindOfObject;
        public string id;

        public NotRegisteredException(string kindOfObject, string id)
            : base(kindOfObject + " " + id)
        {
            this.kindOfObject = kindOfObject;
            this.id = id;
        }
    }

    public class ProxyParseException : LocalException
    {
        public string str;

        public ProxyParseException(string str)
            : base(str)
        {
            this.str = str;
        }
    }

    public class EndpointParseException : LocalException
    {
        public string str;

        public EndpointParseException(string str)
            : base(str)
        {
            this.str = str;
        }
    }

    public class IllegalIdentityException : LocalException
    {
        public Identity id;

        public IllegalIdentityException(Identity id)
        {
            this.id = id;
        }
    }

    public class FixedProxyException : LocalException
    {
    }
}

namespace IceInternal
{
    /// <summary>A local exception raised once a request may have reached the server; retry() tells whether it may be resent.</summary>
    public class LocalExceptionWrapper : System.Exception
    {
        private readonly Ice.LocalException _ex;
        private readonly bool _retry;

        public LocalExceptionWrapper(Ice.LocalException ex, bool retry)
        {
            _ex = ex;
            _retry = retry;
        }

        public Ice.LocalException get()
        {
            return _ex;
        }

        public bool retry()
        {
            return _retry;
        }

        public static void throwWrapper(System.Exception ex)
        {
            if (ex is Ice.UserException)
            {
                throw new LocalExceptionWrapper(new Ice.UnknownUserException(((Ice.UserException)ex).ice_name()), false);
            }
            if (ex is Ice.LocalException)
            {
                if (ex is Ice.UnknownException || ex is Ice.ObjectNotExistException ||
                    ex is Ice.OperationNotExistException || ex is Ice.FacetNotExistException)
                {
                    throw new LocalExceptionWrapper((Ice.LocalException)ex, false);
                }
                throw new LocalExceptionWrapper(new Ice.UnknownLocalException(ex.ToString()), false);
            }
            throw new LocalExceptionWrapper(new Ice.UnknownException(ex.ToString(), ex), false);
        }
    }
}
