// Stand-in for the Ice 3.4 runtime: the servant and class-instance base (Ice.Object / ObjectImpl), the request
// context (Current), identities and the small value types the generated code names.
using System;
using System.Collections.Generic;

namespace Ice
{
    public enum OperationMode
    {
        Normal,
        Nonmutating,
        Idempotent
    }

    public enum DispatchStatus
    {
        /// <summary>
        /// DispatchOK is the only value here. Ice also has DispatchUserException and DispatchAsync,
        /// so no dispatch in this stub can report a user exception or an asynchronous completion
        /// through its result.
        /// </summary>
        DispatchOK
    }

    public interface ReadObjectCallback
    {
        void invoke(Ice.Object obj);
    }

    public interface Object : ICloneable
    {
        bool ice_isA(string s);
        bool ice_isA(string s, Current current);
        void ice_ping();
        void ice_ping(Current current);
        string[] ice_ids();
        string[] ice_ids(Current current);
        string ice_id();
        string ice_id(Current current);
        void ice_preMarshal();
        void ice_postUnmarshal();
        DispatchStatus dispatch__(IceInternal.Incoming inc, Current current);
        DispatchStatus collocDispatch__(IceInternal.Direct request);
        void write__(IceInternal.BasicStream os);
        void read__(IceInternal.BasicStream istr, bool rid);
        void write__(OutputStream outS);
        void read__(InputStream inS, bool rid);
    }

    /// <summary>Base of every Slice class and servant. Dispatches the ice_ operations every object answers.</summary>
    public class ObjectImpl : Object
    {
        public static readonly Current defaultCurrent = new Current();

        public static readonly string[] ids__ = { "::Ice::Object" };

        private static readonly string[] all__ = { "ice_id", "ice_ids", "ice_isA", "ice_ping" };

        public ObjectImpl()
        {
        }

        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        public virtual bool ice_isA(string s)
        {
            return s == ids__[0];
        }

        public virtual bool ice_isA(string s, Current current)
        {
            return s == ids__[0];
        }

        public virtual void ice_ping()
        {
        }

        public virtual void ice_ping(Current current)
        {
        }

        public virtual string[] ice_ids()
        {
            return ids__;
        }

        public virtual string[] ice_ids(Current current)
        {
            return ids__;
        }

        public virtual string ice_id()
        {
            return ids__[0];
        }

        public virtual string ice_id(Current current)
        {
            return ids__[0];
        }

        public static string ice_staticId()
        {
            return ids__[0];
        }

        public virtual void ice_preMarshal()
        {
        }

        public virtual void ice_postUnmarshal()
        {
        }

        public static DispatchStatus ice_isA___(Ice.Object obj, IceInternal.Incoming inS, Current current)
        {
            IceInternal.BasicStream is__ = inS.istr();
            is__.startReadEncaps();
            string id = is__.readString();
            is__.endReadEncaps();
            inS.ostr().writeBool(obj.ice_isA(id, current));
            return DispatchStatus.DispatchOK;
        }

        public static DispatchStatus ice_ping___(Ice.Object obj, IceInternal.Incoming inS, Current current)
        {
            inS.istr().skipEmptyEncaps();
            obj.ice_ping(current);
            return DispatchStatus.DispatchOK;
        }

        public static DispatchStatus ice_ids___(Ice.Object obj, IceInternal.Incoming inS, Current current)
        {
            inS.istr().skipEmptyEncaps();
            inS.ostr().writeStringSeq(obj.ice_ids(current));
            return DispatchStatus.DispatchOK;
        }

        public static DispatchStatus ice_id___(Ice.Object obj, IceInternal.Incoming inS, Current current)
        {
            inS.istr().skipEmptyEncaps();
            inS.ostr().writeString(obj.ice_id(current));
            return DispatchStatus.DispatchOK;
        }

        public virtual DispatchStatus dispatch__(IceInternal.Incoming inS, Current current)
        {
            switch (Array.BinarySearch(all__, current.operation, IceUtilInternal.StringUtil.OrdinalStringComparer))
            {
                case 0:
                    return ice_id___(this, inS, current);
                case 1:
                    return ice_ids___(this, inS, current);
                case 2:
                    return ice_isA___(this, inS, current);
                case 3:
                    return ice_ping___(this, inS, current);
            }
            throw new OperationNotExistException(current.id, current.facet, current.operation);
        }

        public virtual DispatchStatus collocDispatch__(IceInternal.Direct request)
        {
            return request.run(this);
        }

        /// <summary>The Object slice: its type id and an empty facet map.</summary>
        public virtual void write__(IceInternal.BasicStream os)
        {
            os.writeTypeId(ice_staticId());
            os.startWriteSlice();
            os.writeSize(0);
            os.endWriteSlice();
        }

        public virtual void read__(IceInternal.BasicStream istr, bool rid)
        {
            if (rid)
            {
                istr.readTypeId();
            }
            istr.startReadSlice();
            istr.readSize();
            istr.endReadSlice();
        }

        public virtual void write__(OutputStream outS)
        {
            write__(((OutputStreamI)outS).stream);
        }

        public virtual void read__(InputStream inS, bool rid)
        {
            read__(((InputStreamI)inS).stream, rid);
        }

        public static void checkMode__(OperationMode expected, OperationMode received)
        {
            if (expected != received && !(expected == OperationMode.Idempotent && received == OperationMode.Nonmutating))
            {
                throw new MarshalException("operation mode mismatch: expected " + expected + ", received " + received);
            }
        }
    }

    public class Current : ICloneable
    {
        public ObjectAdapter adapter;
        public Connection con;
        public Identity id = new Identity();
        public string facet = "";
        public string operation = "";
        public OperationMode mode;
        public Dictionary<string, string> ctx = new Dictionary<string, string>();
        public int requestId;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    /// <summary>Object identity, compared by value.</summary>
    public class Identity : ICloneable, IComparable<Identity>
    {
        public string name;
        public string category;

        public Identity()
            : this("", "")
        {
        }

        public Identity(string name, string category)
        {
            this.name = name ?? "";
            this.category = category ?? "";
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override bool Equals(object other)
        {
            Identity o = other as Identity;
            return o != null && o.name == name && o.category == category;
        }

        public override int GetHashCode()
        {
            return (name ?? "").GetHashCode() * 31 + (category ?? "").GetHashCode();
        }

        public int CompareTo(Identity other)
        {
            int c = string.CompareOrdinal(category, other.category);
            return c != 0 ? c : string.CompareOrdinal(name, other.name);
        }

        public static bool operator ==(Identity a, Identity b)
        {
            return Equals(a, b);
        }

        public static bool operator !=(Identity a, Identity b)
        {
            return !Equals(a, b);
        }

        public override string ToString()
        {
            return Util.identityToString(this);
        }

        public void write__(IceInternal.BasicStream os)
        {
            os.writeString(name);
            os.writeString(category);
        }

        public void read__(IceInternal.BasicStream istr)
        {
            name = istr.readString();
            category = istr.readString();
        }
    }
}

namespace IceUtilInternal
{
    public static class StringUtil
    {
        public static readonly System.Collections.IComparer OrdinalStringComparer = new OrdinalComparer();

        private sealed class OrdinalComparer : System.Collections.IComparer, IComparer<string>
        {
            public int Compare(object a, object b)
            {
                return string.CompareOrdinal((string)a, (string)b);
            }

            public int Compare(string a, string b)
            {
                return string.CompareOrdinal(a, b);
            }
        }
    }

    public static class Debug
    {
        public static void Assert(bool b)
        {
            System.Diagnostics.Debug.Assert(b);
        }
    }

    public static class Collections
    {
        public static bool SequenceEquals(System.Collections.ICollection a, System.Collections.ICollection b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (a == null || b == null || a.Count != b.Count)
            {
                return false;
            }
            System.Collections.IEnumerator ea = a.GetEnumerator();
            System.Collections.IEnumerator eb = b.GetEnumerator();
            while (ea.MoveNext() && eb.MoveNext())
            {
                if (!Equals(ea.Current, eb.Current))
                {
                    return false;
                }
            }
            return true;
        }

        public static int SequenceGetHashCode(System.Collections.IEnumerable seq)
        {
            int h = 5381;
            foreach (object o in seq)
            {
                h = ((h << 5) + h) ^ (o == null ? 0 : o.GetHashCode());
            }
            return h;
        }
    }
}
